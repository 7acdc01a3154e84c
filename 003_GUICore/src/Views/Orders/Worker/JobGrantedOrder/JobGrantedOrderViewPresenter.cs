using System;
using Contracts.DTO.Orders;
using Contracts.DTO.WorkerCard;
using GUI.Core.Documents;
using GUI.Core.Views.Worker.Stavka;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Worker.JobGrantedOrder
{
    /// <summary>
    /// The order's stavka is edited in the stavka editor: the order data is as valid and as dirty as
    /// the editor, and saving takes the stavka the editor hands back.
    /// </summary>
    public class JobGrantedOrderViewPresenter : EditableDocument
    {
        protected readonly IEditStavkaView editStavkaView;
        private readonly Action<DtoStavka> showStavka;
        private DtoJobSuggestedOrder dto;

        public JobGrantedOrderViewPresenter(IJobGrantedOrderView view)
            : this(view, view.EditStavkaView, stavka => view.Stavka = stavka)
        {
        }

        /// <summary>
        /// For an order view of the same shape: its editor, and how it shows a stavka there.
        /// </summary>
        protected JobGrantedOrderViewPresenter(IOrderDataView view, IEditStavkaView editStavkaView, Action<DtoStavka> showStavka)
            : base(view)
        {
            this.editStavkaView = editStavkaView;
            this.showStavka = showStavka;
            editStavkaView.Document.IsValidChanged += delegate { Validate(false); };
            editStavkaView.Document.IsDirtyChanged += delegate { IsDirty = editStavkaView.Document.IsDirty; };
        }

        public override string Title
        {
            get { return "Приказ о приёме на работу"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            dto = (DtoJobSuggestedOrder) obj;
            showStavka(dto.Stavka);
            Validate(false);
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            return editStavkaView.Document.IsValid;
        }

        public override object ReallySaveDocument()
        {
            dto.Stavka = (DtoStavka) editStavkaView.Document.SaveDocument();
            IsDirty = false;
            return dto;
        }
    }
}
