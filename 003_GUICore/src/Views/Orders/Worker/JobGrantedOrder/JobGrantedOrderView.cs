using Contracts.DTO.WorkerCard;
using GUI.Core.Documents;
using GUI.Core.Views.Orders.Other.ArbitraryOrder;
using GUI.Core.Views.Worker.Stavka;
using VelneLin;

namespace GUI.Core.Views.Orders.Worker.JobGrantedOrder
{
    /// <summary>
    /// The job granted order's data: the stavka the worker is granted, in the stavka editor.
    /// </summary>
    public class JobGrantedOrderView : EditableDocumentView, IJobGrantedOrderView
    {
        private readonly EditStavkaView editStavkaView = new EditStavkaView();
        private DtoStavka stavka;

        public JobGrantedOrderView()
        {
            Controls.Add(editStavkaView);
            Size = editStavkaView.Size;
            editStavkaView.Dock = System.Windows.Forms.DockStyle.Fill;
            Presenter = CreatePresenter();
        }

        protected virtual Document CreatePresenter()
        {
            return new JobGrantedOrderViewPresenter(this);
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            get { return ArbitraryOrderViewPresenter.WorkersListDisplayStyle; }
        }

        /// <summary>
        /// Setting it shows it in the editor; it is the stavka last shown.
        /// </summary>
        public DtoStavka Stavka
        {
            get { return stavka; }
            set
            {
                stavka = value;
                editStavkaView.Document.LoadDocument(value);
            }
        }

        public IEditStavkaView EditStavkaView
        {
            get { return editStavkaView; }
        }

        protected override void ReadOnlyChanged()
        {
            editStavkaView.ReadOnly = readOnly;
        }
    }
}
