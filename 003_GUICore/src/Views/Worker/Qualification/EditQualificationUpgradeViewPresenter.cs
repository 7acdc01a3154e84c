/*
 * Binds a qualification-upgrade record to its edit view. Loading copies the record's fields into
 * the view and fills the choice lists from the dictionary service. Saving runs validation, then
 * copies the view's values back into the same record and returns it. The validator and dictionary
 * service are set through write-only properties and must be assigned before a document is loaded
 * or validated.
 */
using System;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Worker.Qualification
{
    public class EditQualificationUpgradeViewPresenter : EditableDocument
    {
        private readonly IEditQualificationUpgradeView view;
        private IDictionaryService dictionaryService;
        private IValidator validator;
        /// <summary>
        /// While true, DoValidation skips the validator and reports only errors already in the
        /// collection.
        /// </summary>
        private bool isSettingData;
        /// <summary>
        /// The loaded record; ReallySaveDocument writes into and returns this instance, so a
        /// document must be loaded first.
        /// </summary>
        private DtoQualificationUpgrade upgrade;
        private readonly string title = @"Повышение квалификации";

        public IValidator DtoQualificationUpgradeValidator
        {
            set { validator = value; }
        }

        public IDictionaryService DictionaryService
        {
            set { dictionaryService = value; }
        }

        public EditQualificationUpgradeViewPresenter(IEditQualificationUpgradeView view) : base(view)
        {
            this.view = view;
        }

        public override object ReallySaveDocument()
        {
            // Validation runs before the view's values are copied, so the record is only changed
            // after validation has been invoked.
            Validate(true);
            CollectInfo(upgrade);
            return upgrade;
        }

        public override string Title
        {
            get { return title; }
        }

        protected override bool DoValidation(Spring.Validation.ValidationErrors errors)
        {
            if (!isSettingData)
            {
                // A separate object is filled and validated, so checking the input never changes
                // the loaded record.
                DtoQualificationUpgrade upg = new DtoQualificationUpgrade();
                CollectInfo(upg);
                validator.Validate(upg, errors);
            }
            return errors.IsEmpty;
        }
        
        /// <summary>
        /// Document, Period and Reason are used without null checks, so the target must already
        /// have them. Text fields are trimmed, so " 12 " is stored as "12".
        /// </summary>
        private void CollectInfo(DtoQualificationUpgrade upg)
        {
            upg.Document.Date = view.DocumentDate;
            upg.Document.Number = view.DocumentNumber.Trim();
            upg.Document.Seria = view.DocumentSeria.Trim();
            upg.DocumentType = view.DocumentType;
            upg.Institution = view.Institution;
            upg.Period.BeginDate = view.PeriodBeginDate;
            upg.Period.EndDate = view.PeriodEndDate;
            upg.Reason.Date = view.ReasonDate;
            upg.Reason.DocumentType = view.ReasonDocumentType;
            upg.Reason.Number = view.ReasonNumber.Trim();
            upg.UpgradeType = view.UpgradeType;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            isSettingData = true;
            upgrade = (DtoQualificationUpgrade)obj;
            // These checks cover the nested objects that the view assignments below read from.
            KAssert.IsNotNull(upgrade);
            KAssert.IsNotNull(upgrade.Period);
            KAssert.IsNotNull(upgrade.Reason);
            KAssert.IsNotNull(upgrade.Document);
            view.DocumentDate = upgrade.Document.Date;
            view.DocumentNumber = upgrade.Document.Number;
            view.DocumentSeria = upgrade.Document.Seria;
            // Each list of choices is filled before its selected value is set.
            view.DocumentTypes = dictionaryService.GetStrings<EducationDocumentType>();
            view.DocumentType = upgrade.DocumentType;
            view.Institutions = dictionaryService.GetStrings<UpgOrganisationType>();
            view.Institution = upgrade.Institution;
            view.PeriodBeginDate = upgrade.Period.BeginDate;
            view.PeriodEndDate = upgrade.Period.EndDate;
            view.ReasonDate = upgrade.Reason.Date;
            view.ReasonDocumentTypes = dictionaryService.GetStrings<ReasonDocumentType>();
            view.ReasonDocumentType = upgrade.Reason.DocumentType;
            view.ReasonNumber = upgrade.Reason.Number;
            view.UpgradeTypes = dictionaryService.GetStrings<UpgradeType>();
            view.UpgradeType = upgrade.UpgradeType;
            isSettingData = false;
        }
    }
}
