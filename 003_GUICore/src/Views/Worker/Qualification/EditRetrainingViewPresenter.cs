/*
 * Backs the dialog that edits one retraining record, copying a DtoRetraining into the view's
 * fields and back. The host loads a record through ReallyLoadDocument, which fills the view and
 * both option lists. DoValidation checks a scratch copy built from the current field values.
 * ReallySaveDocument writes the fields into the loaded record and returns it. The validator and
 * dictionary service are assigned through write-only properties and must be set before validation
 * or loading.
 */
namespace GUI.Core.Views.Worker.Qualification
{
    using Contracts.DTO.Dictionaries;
    using Contracts.DTO.WorkerCard;
    using Contracts.Services;
    using Documents;
    using Spring.Validation;

    public class EditRetrainingViewPresenter : EditableDocument
    {
        private readonly IEditRetrainingView view;
        /// <summary>
        /// Supplies the option lists for the two document-type fields during loading.
        /// </summary>
        private IDictionaryService dictionaryService;
        private IValidator validator;
        /// <summary>
        /// True only while ReallyLoadDocument is filling the view; DoValidation skips the validator
        /// while it is set.
        /// </summary>
        private bool isSettingData;
        /// <summary>
        /// The record given to ReallyLoadDocument; ReallySaveDocument writes into this same object
        /// rather than creating a new one.
        /// </summary>
        private DtoRetraining retraining;
        private readonly string title = "Переподготовка";

        public EditRetrainingViewPresenter(IEditRetrainingView view)
            : base(view)
        {
            this.view = view;
        }

        public IValidator DtoRetrainingValidator
        {
            set { validator = value; }
        }

        public IDictionaryService DictionaryService
        {
            set { dictionaryService = value; }
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            // Copies the view into the loaded record itself, so the caller receives the object it
            // passed in with its fields updated.
            CollectInfo(retraining);

            return retraining;
        }

        public override string Title
        {
            get { return title; }
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                // A throwaway object is validated so that checking never changes the loaded
                // record.
                DtoRetraining ret = new DtoRetraining();
                CollectInfo(ret);
                validator.Validate(ret, errors);
            }

            return errors.IsEmpty;
        }

        /// <summary>
        /// Trims the three text fields before storing them, so the view's string properties must
        /// not be null.
        /// </summary>
        private void CollectInfo(DtoRetraining ret)
        {
            ret.Document.Date = view.DocumentDate;
            ret.Document.Number = view.DocumentNumber.Trim();
            ret.Document.Seria = view.DocumentSeria.Trim();
            ret.RetrainingDocumentType = view.RetrainingDocumentType;
            ret.Specialization = view.Specialization.Trim();
            ret.Period.BeginDate = view.PeriodBeginDate;
            ret.Period.EndDate = view.PeriodEndDate;
            ret.Reason.Date = view.ReasonDate;
            ret.Reason.DocumentType = view.ReasonDocumentType;
            ret.Reason.Number = view.ReasonNumber.Trim();
        }

        protected override void ReallyLoadDocument(object obj)
        {
            isSettingData = true;
            retraining = (DtoRetraining)obj;

            // The lines below dereference Period, Reason and Document, so each must already exist.
            Contracts.Utils.KAssert.IsNotNull(retraining);
            Contracts.Utils.KAssert.IsNotNull(retraining.Period);
            Contracts.Utils.KAssert.IsNotNull(retraining.Reason);
            Contracts.Utils.KAssert.IsNotNull(retraining.Document);

            view.DocumentDate = retraining.Document.Date;
            view.DocumentNumber = retraining.Document.Number;
            view.DocumentSeria = retraining.Document.Seria;
            // Each list of choices is assigned before its selected value is set.
            view.RetrainingDocumentTypes = dictionaryService.GetStrings<RetrainingDocumentType>();
            view.RetrainingDocumentType = retraining.RetrainingDocumentType;
            view.Specialization = retraining.Specialization;
            view.PeriodBeginDate = retraining.Period.BeginDate;
            view.PeriodEndDate = retraining.Period.EndDate;
            view.ReasonDate = retraining.Reason.Date;
            view.ReasonDocumentTypes = dictionaryService.GetStrings<ReasonDocumentType>();
            view.ReasonDocumentType = retraining.Reason.DocumentType;
            view.ReasonNumber = retraining.Reason.Number;

            isSettingData = false;
        }
    }
}
