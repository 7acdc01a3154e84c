/*
 * Presenter for cancel-order details. ReallyLoadDocument copies the cancelled order's date, type
 * text and number, and the responsible person's name parts, into the view. DoValidation builds a
 * separate DTO from the trimmed fields, checks it with the injected validator and sets IsDirty.
 * ReallySaveDocument writes the trimmed fields into the loaded DTO and returns it.
 */
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Orders;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders
{
    public class OrderCancelOrderViewPresenter : EditableDocument
    {
        private IValidator orderCancelOrderValidator;
        private IOrderCancelOrderView view;
        private DtoOrderCancelOrder dto;

        /// <summary>
        /// Setter-only; DoValidation calls it without a null check, so it must be set before
        /// validation runs.
        /// </summary>
        public IValidator DtoOrderCancelOrderValidator { set { this.orderCancelOrderValidator = value; } }

        /// <summary>
        /// Leaves view and dto unset.
        /// </summary>
        public OrderCancelOrderViewPresenter() { }

        public OrderCancelOrderViewPresenter(IOrderCancelOrderView view) : base(view)
        {
            this.view = view;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            this.dto = (DtoOrderCancelOrder)obj;
            // The date is formatted with the current culture's short date pattern.
            view.OrderDate = dto.CancelledOrderInfo.Date.ToShortDateString();
            view.OrderName = dto.CancelledOrderInfo.OrderType.Text;
            view.OrderNumber = dto.CancelledOrderInfo.Number;
            view.CancellorFamily = dto.CancellorFio.Family;
            view.CancellorName = dto.CancellorFio.Name;
            view.CancellorSurname = dto.CancellorFio.Surname;
        }

        public override string Title
        {
            get { return "Отмена приказа"; }
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            var toValidate = new DtoOrderCancelOrder();
            CollectInfo(toValidate);
            orderCancelOrderValidator.Validate(toValidate, errors);
            // Only the person's name is compared, since the order fields cannot be edited in this
            // view.
            IsDirty = !dto.CancellorFio.Equals(toValidate.CancellorFio);
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            CollectInfo(this.dto);
            return this.dto;
        }

        /// <summary>
        /// Trims every field and writes into the given DTO's existing CancellorFio object. As a
        /// result, spaces added at either end count as no change in DoValidation.
        /// </summary>
        private void CollectInfo(DtoOrderCancelOrder dto)
        {
            dto.CancellorFio.Surname = view.CancellorSurname.Trim();
            dto.CancellorFio.Name = view.CancellorName.Trim();
            dto.CancellorFio.Family = view.CancellorFamily.Trim();
        }
    }
}
