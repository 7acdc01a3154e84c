/*
 * Moves an OU document between a DtoOuDocument and the edit form. Load stores the object and
 * copies its five fields into the view. Save copies the view's values back into the stored object.
 * A load must come before any save, because save writes into the object that load kept.
 */
using Contracts.DTO;
using GUI.Core.Documents;

namespace GUI.Core.Views.OuPassport.OuDocument
{
    /// <summary>
    /// Edits the DtoOuDocument it is given and returns that same object from save, so the caller's
    /// object holds the changes.
    /// </summary>
    public class EditOuDocumentViewPresenter : EditableDocument
    {
        private readonly IEditOuDocumentView view;
        private DtoOuDocument document;

        public EditOuDocumentViewPresenter(IEditOuDocumentView view) : base(view)
        {
            this.view = view;
        }

        public override string Title
        {
            get { return "Документ ОУ"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Any argument other than a DtoOuDocument fails this cast. A null passes the cast and
            // then fails on the next line.
            document = (DtoOuDocument) obj;
            view.GivenBy = document.WhoGaveIt;
            view.SeriaDoc = document.Seria;
            view.NumberDoc = document.Number;
            view.BeginDate = document.BeginDate;
            view.EndDate = document.EndDate;
        }

        public override object ReallySaveDocument()
        {
            // Every field is overwritten at save, so a blank text box stores an empty string.
            document.WhoGaveIt = view.GivenBy;
            document.Seria = view.SeriaDoc;
            document.Number = view.NumberDoc;
            document.BeginDate = view.BeginDate;
            document.EndDate = view.EndDate;
            return document;
        }
    }
}
