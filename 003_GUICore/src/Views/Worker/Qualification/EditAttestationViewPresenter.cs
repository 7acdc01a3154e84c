/*
 * Edits an attestation record through its view. Loading copies a DtoAttestation's fields and three
 * dictionary lists into the view. Validation builds a new DtoAttestation from the current view
 * values and runs the assigned validator on it. Saving writes the view values back into the loaded
 * object and returns that object. The isSettingData flag suppresses validation while loading fills
 * the view. Collaborators arrive through setter-only properties, so the validator and dictionary
 * service must be assigned before validating or loading.
 */
using System;
using Spring.Validation;
using Contracts.DTO.WorkerCard;
using Contracts.Services;
using Contracts.Utils;

namespace GUI.Core.Views.Worker.Qualification
{
    public class EditAttestationViewPresenter : Documents.EditableDocument
    {
        const string title = "Аттестация";

        private readonly IEditAttestationView view;

        private Contracts.Services.IDictionaryService dictionaryService;

        private Spring.Validation.IValidator validator;
		public IValidator DtoAttestationValidator
		{
			set { validator = value; }
		}

		public IDictionaryService DictionaryService
		{
			set { dictionaryService = value; }
		}

        /// <summary>
        /// True only inside ReallyLoadDocument, where DoValidation skips collecting and validating.
        /// </summary>
        private bool isSettingData;
    	private DtoAttestation attestation;
    	private IWorkerService workerService;
    	private IContextService contextService;
    	private Services.IViewService viewService;
		public Services.IViewService ViewService
		{
			get { return viewService; }
			set { viewService = value; }
		}

		public IWorkerService WorkerService
		{
			set { workerService = value; }
		}

		public IContextService ContextService
		{
			set { contextService = value; }
		}

    	public EditAttestationViewPresenter(IEditAttestationView view)
            : base(view)
        {
            this.view = view;
        }

        /// <summary>
        /// Calls Validate(true), then writes the trimmed view values into the object from
        /// ReallyLoadDocument and returns that same instance, so a load must come before a save.
        /// </summary>
        public override object ReallySaveDocument()
        {
            this.Validate(true);
            this.CollectInfo(this.attestation);
            return this.attestation;
        }

    	public override string Title
    	{
    		get { return title; }
    	}

    	protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                // A fresh object is validated, so the loaded attestation stays unchanged until
                // save.
                DtoAttestation attestation = new DtoAttestation();
                CollectInfo(attestation);
                validator.Validate(attestation, errors);
            }
            // While loading, no new errors are added, so the result reflects only errors already
            // present.
            return errors.IsEmpty;
        }

        private void CollectInfo(DtoAttestation att)
        {
            att.AttestationDate = view.AttestationDate;
            // All three text fields are trimmed, so "  12 " is stored as "12".
            att.AttestationDecision = view.AttestationDecision.Trim();
            att.Document.Date = view.DocumentDate;
            att.Document.Number = view.DocumentNumber.Trim();
            att.OrganType = view.OrganType;
            att.Rating = view.Rating;
            att.Reason.Date = view.ReasonDate;
            att.Reason.DocumentType = view.ReasonType;
            att.Reason.Number = view.ReasonNumber.Trim();
        }

        protected override void ReallyLoadDocument(object obj)
        {
            isSettingData = true;
            attestation = ((DtoAttestation)obj);
            KAssert.IsNotNull(attestation);
            KAssert.IsNotNull(attestation.Reason);
            KAssert.IsNotNull(attestation.Document);
            view.AttestationDate = attestation.AttestationDate;
            view.AttestationDecision = attestation.AttestationDecision;
            view.CreatedByOrder = attestation.CreatedByOrder;
            view.DocumentDate = attestation.Document.Date;
            view.DocumentNumber = attestation.Document.Number;
            // Each list is assigned before its selection, because a combo box can only select an
            // item that is in its data source.
            view.OrganTypes = dictionaryService.GetStrings<Contracts.DTO.Dictionaries.PrikazOrganType>();
            view.OrganType = attestation.OrganType;
            view.Ratings = dictionaryService.GetStrings<Contracts.DTO.Dictionaries.WorkerRating>();
            view.Rating = attestation.Rating;
            view.ReasonDate = attestation.Reason.Date;
            view.ReasonTypes = dictionaryService.GetStrings<Contracts.DTO.Dictionaries.AttestationReasonDocumentType>();
            view.ReasonType = attestation.Reason.DocumentType;
            view.ReasonNumber = attestation.Reason.Number;
            isSettingData = false;
        }
    }
}
