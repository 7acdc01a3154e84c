/*
 * Edits the number and signer of an existing order. ReallyLoadDocument fills the signer list and
 * current values. DoValidation requires a non-empty number that OrderService reports as free for
 * the order's prefix and date. ReallySaveDocument writes the view values back into the same
 * DtoOrderInfo and sends it through ChangeOrderInfo.
 */
using Contracts.DTO;
using Contracts.Services;
using Contracts.Utils;
using Contracts.Validation;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders
{
    public class EditOrderNumberViewPresenter : EditableDocument
    {
        public IOrderService OrderService { private get; set; }
        public IWorkerService WorkerService { private get; set; }

        private readonly IEditOrderNumberView view;
        private DtoOrderInfo dto;
        /// <summary>
        /// Raised while ReallyLoadDocument writes into the view, so validation triggered by those
        /// writes is skipped.
        /// </summary>
        private bool isSettingData;

        public EditOrderNumberViewPresenter(IEditOrderNumberView view) 
            : base(view)
        {
            this.view = view;
        }

        public override string Title { get { return "Изменение номера приказа"; } }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                var number = view.Number;
                if (string.IsNullOrEmpty(number))
                {
                    errors.AddError(nameof(view.Number), new ErrorMessage("EmptyField"));
                }
                else
                {
                    // The service is called on each validation pass; only the first unbound error
                    // is passed to the FirstFreeOrderNumber message.
                    var result = OrderService.IsOrderNumberFree(dto.Prefix, number, dto.Date);
                    if (result.HasUnboundErrors)
                        errors.AddError(nameof(view.Number), new ErrorMessage("FirstFreeOrderNumber", result.GetUnboundErrors()[0]));
                }
            }
            return errors.IsEmpty;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            KAssert.IsNotNull(obj);
            KAssert.IsNotNull(obj as DtoOrderInfo);
            dto = (DtoOrderInfo)obj;

            isSettingData = true;
            // The signers list is filled before the signer is set.
            view.Signers = WorkerService.GetSigners();
            view.Number = dto.NumberWithoutPrefix;
            view.Signer = dto.Signer;
            isSettingData = false;
        }

        /// <summary>
        /// Changes and returns the DTO instance that was loaded, after sending it to the service.
        /// </summary>
        public override object ReallySaveDocument()
        {
            Validate(true);

            dto.NumberWithoutPrefix = view.Number;
            dto.Signer = view.Signer;
            OrderService.ChangeOrderInfo(dto);

            return dto;
        }
    }
}
