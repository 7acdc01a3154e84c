/*
 * Fills the document dialog from one DtoDocument and, on save, writes the trimmed field values
 * back onto that same object. Validation runs on a scratch copy gathered the same way, so the
 * loaded document stays unchanged until the save.
 */
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Lkarta.GeneralData
{
    /// <summary>
    /// Edits one identity document in place. Only a document of the kind "Other" has a name of its
    /// own; the name of any other kind is its type's text.
    /// </summary>
    public class EditDocumentViewPresenter : EditableDocument
    {
        private readonly IEditDocumentView view;
        private DtoDocument document;
        private bool isSettingData;

        public EditDocumentViewPresenter(IEditDocumentView view) : base(view)
        {
            this.view = view;
        }

        public IDictionaryService DictionaryService { private get; set; }

        public IValidator DocumentValidator { private get; set; }

        public override string Title
        {
            get { return "Документ"; }
        }

        /// <summary>
        /// Takes the type from the loaded document, since the dialog cannot change it. Surrounding
        /// spaces are trimmed, so ' 1234 ' is stored as '1234'. A typed name is taken only for
        /// Other.
        /// </summary>
        private void CollectInfo(DtoDocument result)
        {
            result.DocumentType = document.DocumentType;
            result.Number = view.Number.Trim();
            result.Seria = view.Seria.Trim();
            result.GivenBy = view.GivenBy.Trim();
            result.GivenDate = view.GivenDate;
            if (document.DocumentType == DocumentType.Other)
            {
                result.OtherDocumentName = view.DocumentName.Trim();
            }
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            // While a load is filling the view, no validator runs, and the result depends only on
            // errors already in the collection.
            if (!isSettingData)
            {
                var dummy = new DtoDocument();
                CollectInfo(dummy);
                DocumentValidator.Validate(dummy, errors);
            }
            return errors.IsEmpty;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            isSettingData = true;
            document = (DtoDocument)obj;
            // The type list is set on the document itself, each time it is loaded.
            document.DocTypes = DictionaryService.GetEnum<DocumentType, DocumentTypeEx>();
            view.ReadOnly = document.ReadOnly;
            // The name can be typed only for an editable document of kind Other. For any other
            // kind, the box shows the type's text and stays locked.
            view.DocumentNameReadOnly = document.ReadOnly || document.DocumentType != DocumentType.Other;
            view.DocumentName = document.DocumentType == DocumentType.Other ? document.OtherDocumentName : document.DocumentTypeName;
            view.Seria = document.Seria;
            view.Number = document.Number;
            view.GivenBy = document.GivenBy;
            view.GivenDate = document.GivenDate;
            isSettingData = false;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            // Validation comes first. The values are then copied onto the loaded document, which
            // is returned as the result.
            CollectInfo(document);
            return document;
        }
    }
}
