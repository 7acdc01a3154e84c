/*
 * Runs an order form that hosts a data view specific to the order type and publishes or edits the
 * order through OrderService. ReallyLoadDocument takes a DtoBaseOrder, fetches the data view once,
 * loads the order into it, and fills the number, prefix and signer fields. Validation first pushes
 * the inner view's data with OrderDataValid, then checks OrderInfo with DtoOrderInfoValidator. The
 * result, the user's privileges and Mode decide whether Publish and Save-edited are enabled. The
 * publish and save handlers check OrderService for blocking errors, ask for confirmation through a
 * report form, then call the service and close the view.
 */
using System;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using Contracts.Validation;
using GUI.Core.Services;
using GUI.Core.Services.RefreshFilters;
using Spring.Validation;
using IViewService = GUI.Core.Services.IViewService;

namespace GUI.Core.Views.Orders
{
    public class BaseOrderViewPresenter : OrderViewPresenter
    {
        /// <summary>
        /// Kept protected so subclasses can read the view; CancelOrderViewPresenter uses it to get
        /// the data view's title.
        /// </summary>
        protected readonly IOrderInfoView view;
        /// <summary>
        /// Assigned in ReallyLoadDocument; the handlers and SetMode dereference it, so a document
        /// must be loaded before they run.
        /// </summary>
        protected DtoBaseOrder dtoBaseOrder;

        /// <summary>
        /// These are set from outside through property setters, and only this class reads them
        /// through the private getters.
        /// </summary>
        public IWorkerService WorkerService { private get; set; }
        public IValidator DtoOrderInfoValidator { private get; set; }

        public IOrderService OrderService { private get; set; }
        public IViewService ViewService { private get; set; }
        public IOrderViewService OrderViewService { private get; set; }

        /// <summary>
        /// True for the whole of ReallyLoadDocument, so DoValidation does nothing while fields are
        /// being written into the view.
        /// </summary>
        private bool isSettingData = false;
        /// <summary>
        /// Created on the first load and kept afterwards, so its event handlers are subscribed only
        /// once.
        /// </summary>
        private IOrderDataView orderDataView;
        /// <summary>
        /// Holds a default until SetOrderInfoData replaces it with the order type's text.
        /// </summary>
        private string title = "Базовый приказ";

        public BaseOrderViewPresenter(IOrderInfoView view)
            : base(view)
        {
            this.view = view;

            view.PreviewOrderEvent += view_PreviewOrderEvent;
            view.SaveEditedOrderEvent += view_SaveEditedOrderEvent;
            view.PublishOrderEvent += view_PublishOrderEvent;
        }

        /// <summary>
        /// Raised by inner presenters that can change order info; re-reads number, prefix, signer
        /// and title from the DTO.
        /// </summary>
        private void OnOrderInfoChanged()
        {
            SetOrderInfoData();
        }

        private void OnOrderDataChanged()
        {
            view.RefreshGrid();
        }

        /// <summary>
        /// Uses only the inner document's validity; DtoOrderInfoValidator is not consulted on this
        /// path.
        /// </summary>
        private void orderView_IsValidChanged(object sender, EventArgs e)
        {
            SetAllowPublish(view.OrderDataView.Document.IsValid);
            SetAllowEdit(view.OrderDataView.Document.IsValid);
        }

        /// <summary>
        /// Inner data is saved first; CanEdit errors are shown and stop the flow. Cancelling the
        /// confirmation leaves the form open and still dirty.
        /// </summary>
        void view_SaveEditedOrderEvent(object sender, EventArgs e)
        {
            if (OrderDataValid())
            {
                var errorList = OrderService.CanEdit(dtoBaseOrder);
                if (errorList.HasErrors)
                {
                    view.ErrorList = errorList;
                    return;
                }
                if (ViewService.ShowOrderReportForm(dtoBaseOrder, OrderViewMode.Edit) == DialogResult.OK)
                {
                    OrderService.SaveEditedOrder(dtoBaseOrder);
                    IsDirty = false;
                    view.Close();
                }
            }
        }

        /// <summary>
        /// Same shape as save-edited, but CanDo is checked and the confirmation opens in Create
        /// mode.
        /// </summary>
        private void view_PublishOrderEvent(object sender, EventArgs e)
        {
            if (OrderDataValid())
            {
                var errorList = OrderService.CanDo(dtoBaseOrder);
                if (errorList.HasErrors)
                {
                    view.ErrorList = errorList;
                    return;
                }
                if (ViewService.ShowOrderReportForm(dtoBaseOrder, OrderViewMode.Create) == DialogResult.OK)
                {
                    try
                    {
                        OrderService.PublishOrder(dtoBaseOrder);
                    }
                    catch (ServerValidationException)
                    {
                        // When the server rejects the order, CanDo is queried again so the view
                        // shows the current reasons, and the form stays open.
                        errorList = OrderService.CanDo(dtoBaseOrder);
                        view.ErrorList = errorList;
                        view.ShowMessage("Издание приказа невозможно", "Ошибка при издании приказа");
                        return;
                    }
                    IsDirty = false;
                    view.Close();
                    // Other open views are refreshed using the filters tied to this order type.
                    ViewService.RefreshByFilters(
                        dtoBaseOrder.OrderInfo.OrderType.Key.GetRefreshFilters());
                }
            }
        }

        /// <summary>
        /// Pushes current edits into the DTO before the preview; the preview opens whether or not
        /// that succeeds.
        /// </summary>
        private void view_PreviewOrderEvent(object sender, EventArgs e)
        {
            OrderDataValid();
            ViewService.ShowOrderReportForm(dtoBaseOrder, OrderViewMode.Show);
        }

        /// <summary>
        /// Returns nothing; the order is only persisted through the publish and save-edited
        /// handlers.
        /// </summary>
        public override object ReallySaveDocument()
        {
            return null;
        }

        public override string Title
        {
            get { return title; }
        }

        /// <summary>
        /// Skipped while loading and in Show mode; in those cases it only reports whatever errors
        /// were passed in. For example, in Create mode with valid inner data, no info errors and
        /// the publish privilege, Publish is enabled.
        /// </summary>
        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData && (Mode == OrderViewMode.Create || Mode == OrderViewMode.Edit))
            {
                var valid = OrderDataValid();

                CollectInfo(dtoBaseOrder.OrderInfo);
                DtoOrderInfoValidator.Validate(dtoBaseOrder.OrderInfo, errors);

                // Dirty if the inner document is dirty or the DTO differs from the base class's
                // savedObj.
                IsDirty = view.OrderDataView.Document.IsDirty || !dtoBaseOrder.Equals(savedObj);
                SetAllowPublish(valid && errors.IsEmpty);
                SetAllowEdit(valid && errors.IsEmpty);
            }
            return errors.IsEmpty;
        }

        /// <summary>
        /// SaveDocument reports invalid data as IxmenexValidationException. Any other exception
        /// passes through.
        /// </summary>
        private bool OrderDataValid()
        {
            try
            {
                view.OrderDataView.Document.SaveDocument();
                return true;
            }
            catch (IxmenexValidationException)
            {
                return false;
            }
        }

        private void SetAllowEdit(bool valid)
        {
            // Enabled only in Edit mode, with valid data and the order type's edit privilege.
            view.AllowSaveEdited =
                valid &&
                RemoteHostInfo.Instance.User.HasAnyPrivilege(dtoBaseOrder.OrderInfo.OrderType.Key.GetEditPrivilege()) &&
                Mode == OrderViewMode.Edit;
        }

        private void SetAllowPublish(bool valid)
        {
            // Enabled only in Create mode, with valid data and the order type's publish privilege.
            view.AllowPublish = valid && RemoteHostInfo.Instance.User.HasAnyPrivilege(dtoBaseOrder.OrderInfo.OrderType.Key.GetPublishPrivilege()) && Mode == OrderViewMode.Create;
        }

        /// <summary>
        /// Copies only signer and number; the prefix is never taken back from the view.
        /// </summary>
        private void CollectInfo(DtoOrderInfo info)
        {
            info.Signer = view.Signer;
            info.NumberWithoutPrefix = view.Number;
        }

        /// <summary>
        /// Reads the order type, so it must run after dtoBaseOrder is assigned.
        /// </summary>
        protected override void SetMode()
        {
            if (Mode == null)
                throw new ArgumentException("Set Mode before LoadDocument");

            // Read-only only when the user has neither privilege and the mode is Create or Edit;
            // in any other mode this line sets it to false.
            view.ReadOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege(dtoBaseOrder.OrderInfo.OrderType.Key.GetPublishPrivilege())
                        && !RemoteHostInfo.Instance.User.HasAnyPrivilege(dtoBaseOrder.OrderInfo.OrderType.Key.GetEditPrivilege())
                        && (Mode == OrderViewMode.Create || Mode == OrderViewMode.Edit);

            // In Edit mode the number and signer are locked; EditOrderNumberViewPresenter changes
            // them instead.
            view.NumberAndSignerReadOnly = Mode == OrderViewMode.Edit;
        }

        /// <summary>
        /// Hook for subclasses, called on every load before the signers list is filled.
        /// </summary>
        protected virtual void SetObjectsList()
        {
        }

        private void SetOrderInfoData()
        {
            view.Number = dtoBaseOrder.OrderInfo.NumberWithoutPrefix;
            view.Prefix = dtoBaseOrder.OrderInfo.Prefix;
            view.Signer = dtoBaseOrder.OrderInfo.Signer;
            title = dtoBaseOrder.OrderInfo.OrderType.Text;
        }

        /// <summary>
        /// Order matters: the flag goes up first, the data view is attached to the view before the
        /// order is loaded into it, and the grid style is read afterwards. The signers list is
        /// filled before the signer value is set. The closing Validate(false) runs one pass once
        /// the flag is cleared.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {
            KAssert.IsNotNull(obj);
            KAssert.IsNotNull(obj as DtoBaseOrder);
            isSettingData = true;
            dtoBaseOrder = (DtoBaseOrder)obj;
            if (orderDataView == null)
            {
                // On later loads this block is skipped, so the existing data view is neither
                // replaced nor given the new DTO.
                orderDataView = OrderViewService.GetOrderView(dtoBaseOrder.OrderInfo.OrderType.Key);
                orderDataView.Document.IsValidChanged += orderView_IsValidChanged;
                if (orderDataView.Document is ICanChangeOrderInfoOrderDataViewPresenter)
                {
                    ((ICanChangeOrderInfoOrderDataViewPresenter)orderDataView.Document).OnOrderInfoChanged += OnOrderInfoChanged;
                }
                if (orderDataView.Document is ICanChangeOrderDataOrderDataViewPresenter)
                {
                    ((ICanChangeOrderDataOrderDataViewPresenter)orderDataView.Document).OnOrderDataChanged += OnOrderDataChanged;
                }
                view.OrderDataView = orderDataView;
                orderDataView.Document.LoadDocument(dtoBaseOrder);
                view.GridStyle = orderDataView.ListDisplayStyle;
            }

            SetObjectsList();
            view.Signers = WorkerService.GetSigners();
            SetOrderInfoData();
            SetMode();
            view.ErrorList = new ErrorList();
            isSettingData = false;
            Validate(false);
        }
    }
}
