using Contracts.DTO.Orders;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Worker.DirectorCancelledOrder
{
    /// <summary>
    /// The end of the director's contract: its date and reasons and the higher organ's order, kept
    /// in the job cancelled order's DTO (the post ended is the director's, which the server puts in
    /// the order).
    /// </summary>
    public class DirectorCancelledOrderViewPresenter : EditableDocument
    {
        private readonly IDirectorCancelledOrderView view;
        protected DtoJobCancelledOrder dto;
        public IValidator DtoJobCancelledOrderValidator { private get; set; }

        public DirectorCancelledOrderViewPresenter(IDirectorCancelledOrderView view) : base(view)
        {
            this.view = view;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            dto = (DtoJobCancelledOrder)obj;
            view.CancelledDate = dto.CancelledDate;
            view.OrganDate = dto.OrganDate;
            view.CancelledReason = dto.CancelledReason;
            view.Reason = dto.Reason;
            view.OrganNumber = dto.OrganNumber;
        }

        public override string Title
        {
            get { return "Приказ о прекращении трудового договора директора"; }
        }

        /// <summary>
        /// Checks a fresh copy, so the loaded order keeps its values until it is saved.
        /// </summary>
        protected override bool DoValidation(ValidationErrors errors)
        {
            var order = new DtoJobCancelledOrder { Workers = dto.Workers };
            CollectData(order);
            DtoJobCancelledOrderValidator.Validate(order, errors);
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            CollectData(dto);
            return dto;
        }

        protected virtual void CollectData(DtoJobCancelledOrder order)
        {
            order.Stavka = dto.Stavka;
            order.CancelledDate = view.CancelledDate;
            order.OrganDate = view.OrganDate;
            order.CancelledReason = view.CancelledReason.Trim();
            order.Reason = view.Reason.Trim();
            order.OrganNumber = view.OrganNumber.Trim();
        }
    }
}
