/*
 * Loads a worker's general data record into an editing view, tracks whether it has changed, and
 * writes the edited fields back on save. ReallyLoadDocument checks privileges, stores the record
 * and fills the view and its dictionary lists. The six document boxes are wired in the constructor
 * to handlers that edit the stored record directly through modal dialogs and set innerIsDirty.
 * DoValidation copies the view's fields into a fresh DTO, compares that copy with the stored
 * record to set IsDirty, and validates the copy. ReallySaveDocument then copies the view into the
 * stored record and clears the inner flag.
 */
using System;
using GUI.Core.Documents;
using Contracts.DTO.WorkerCard;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Components;
using Contracts.Services;
using Client;
using Contracts.Exceptions;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts;
using Spring.Validation;
using GUI.Core.Services;

namespace GUI.Core.Views.Worker.GeneralData
{
    public class WorkerGeneralDataViewPresenter : EditableDocument
    {
        private const string title = "Общие сведения";

        /// <summary>
        /// Kept so the handlers can reach the document boxes and field values after construction.
        /// </summary>
        private readonly IWorkerGeneralDataView view;
        /// <summary>
        /// Null until ReallyLoadDocument runs, and every handler and DoValidation dereference it
        /// without a check, so no event may be handled before loading. The edit and remove handlers
        /// change this object in place.
        /// </summary>
        private DtoWorkerGeneralData workerGeneralData;
        /// <summary>
        /// Set only while ReallyLoadDocument fills the view; DoValidation skips the comparison and
        /// the validator while it is true.
        /// </summary>
        private bool isSettingData;

        /// <summary>
        /// The three services are injected through setters and used without null checks, so they
        /// must be assigned before loading, editing or validation.
        /// </summary>
        public IDictionaryService DictionaryService { private get; set; }
        public IViewService ViewService { private get; set; }
        public IValidator DtoWorkerCardGeneralDataValidator { private get; set; }

        #region .ctor

        /// <summary>
        /// Every document box starts with both editing and removal allowed; the remove handlers
        /// later turn removal off for their own box.
        /// </summary>
        public WorkerGeneralDataViewPresenter(IWorkerGeneralDataView view)
            : base(view)
        {
            this.view = view;
            view.OnShowLKarta += OnShowLKarta;
            view.BirthCertificateAdvancedTextBox.AllowEdit = true;
            view.BirthCertificateAdvancedTextBox.AllowRemove = true;
            view.BirthCertificateAdvancedTextBox.OnEdit += OnEditBirthCertificate;
            view.BirthCertificateAdvancedTextBox.OnRemove += OnRemoveBirthCertificate;
            view.MedicalInsuranceAdvancedTextBox.AllowEdit = true;
            view.MedicalInsuranceAdvancedTextBox.AllowRemove = true;
            view.MedicalInsuranceAdvancedTextBox.OnEdit += OnEditMedicalInsurance;
            view.MedicalInsuranceAdvancedTextBox.OnRemove += OnRemoveMedicalInsurance;
            view.OtherDocumentAdvancedTextBox.AllowEdit = true;
            view.OtherDocumentAdvancedTextBox.AllowRemove = true;
            view.OtherDocumentAdvancedTextBox.OnEdit += OnEditOtherDocument;
            view.OtherDocumentAdvancedTextBox.OnRemove += OnRemoveOtherDocument;
            view.PassportAdvancedTextBox.AllowEdit = true;
            view.PassportAdvancedTextBox.AllowRemove = true;
            view.PassportAdvancedTextBox.OnEdit += OnEditPassport;
            view.PassportAdvancedTextBox.OnRemove += OnRemovePassport;
            view.ResidencePermitAdvancedTextBox.AllowEdit = true;
            view.ResidencePermitAdvancedTextBox.AllowRemove = true;
            view.ResidencePermitAdvancedTextBox.OnEdit += OnEditResidencePermit;
            view.ResidencePermitAdvancedTextBox.OnRemove += OnRemoveResidencePermit;
            view.TempIdDocumentAdvancedTextBox.AllowEdit = true;
            view.TempIdDocumentAdvancedTextBox.AllowRemove = true;
            view.TempIdDocumentAdvancedTextBox.OnEdit += OnEditTempIdDocument;
            view.TempIdDocumentAdvancedTextBox.OnRemove += OnRemoveTempIdDocument;
        }

        #endregion

        #region handler editors etc.

        /// <summary>
        /// A new birth certificate stays null if its dialog is cancelled, because EditDocument
        /// returns null in that case.
        /// </summary>
        private void OnEditBirthCertificate(object sender, EventArgs e)
        {
            workerGeneralData.BirthCertificate = EditDocument(workerGeneralData.BirthCertificate,
                DocumentType.BirthCertificate, "Свидетельство о рождении");
            SetAdvTextBoxTextFromObject(view.BirthCertificateAdvancedTextBox, workerGeneralData.BirthCertificate);
        }

        /// <summary>
        /// Marking the inner flag is what makes the removal count as a change, since DoValidation's
        /// field comparison never looks at attached documents.
        /// </summary>
        private void OnRemoveBirthCertificate(object sender, EventArgs e)
        {
            workerGeneralData.BirthCertificate = null;
            view.BirthCertificateAdvancedTextBox.Text = String.Empty;
            view.BirthCertificateAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }

        /// <summary>
        /// A missing document is created with the given type before the dialog opens. OK marks the
        /// data dirty and returns the document. Cancel on a new document returns null, so nothing
        /// is attached. Cancel on an existing document returns that same object. Any other result
        /// returns the document, even a newly created one, without marking it dirty.
        /// </summary>
        private DtoDocument EditDocument(DtoDocument document, DocumentType documentType, string docTitle)
        {
            bool docIsNull = document == null;
            if (docIsNull)
                document = new DtoDocument { DocumentType = documentType };
            DialogResult dialogResult = ViewService.ShowModal("EditWorkerDocumentView", document, docTitle);
            if (dialogResult == DialogResult.OK)
                SetInnerIsDirty(true);
            if (dialogResult == DialogResult.Cancel)
                if (docIsNull)
                    return null;
            return document;
        }

        /// <summary>
        /// The inner flag holds changes to attached documents, which the field comparison cannot
        /// detect. IsDirty is set from it at once so the change shows before the next validation.
        /// </summary>
        private void SetInnerIsDirty(bool isDirty)
        {
            innerIsDirty = isDirty;
            IsDirty = innerIsDirty;
        }

        /// <summary>
        /// Unlike EditDocument, a new policy is attached only when the dialog returns OK; any other
        /// result leaves the field null.
        /// </summary>
        private void OnEditMedicalInsurance(object sender, EventArgs e)
        {
            bool isNew = workerGeneralData.MedicalInsurance == null;
            var ins = workerGeneralData.MedicalInsurance ?? new DtoMedicalInsurance();
            DialogResult dialogResult = ViewService.ShowModal("EditMedicalInsuranceView", ins, "Полис медицинского страхования");
            if (dialogResult == DialogResult.OK)
            {
                SetInnerIsDirty(true);
                if (isNew)
                    workerGeneralData.MedicalInsurance = ins;
            }
            SetAdvTextBoxTextFromObject(view.MedicalInsuranceAdvancedTextBox, workerGeneralData.MedicalInsurance);
        }

        private void OnRemoveMedicalInsurance(object sender, EventArgs e)
        {
            workerGeneralData.MedicalInsurance = null;
            view.MedicalInsuranceAdvancedTextBox.Text = String.Empty;
            view.MedicalInsuranceAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }

        private void OnEditOtherDocument(object sender, EventArgs e)
        {
            workerGeneralData.OtherDocument = EditDocument(workerGeneralData.OtherDocument,
                DocumentType.Other, "Другой документ");
            SetAdvTextBoxTextFromObject(view.OtherDocumentAdvancedTextBox, workerGeneralData.OtherDocument);
        }

        private void OnRemoveOtherDocument(object sender, EventArgs e)
        {
            workerGeneralData.OtherDocument = null;
            view.OtherDocumentAdvancedTextBox.Text = String.Empty;
            view.OtherDocumentAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }

        private void OnEditPassport(object sender, EventArgs e)
        {
            workerGeneralData.Passport = EditDocument(workerGeneralData.Passport,
                DocumentType.PassportRF, "Паспорт РФ");
            SetAdvTextBoxTextFromObject(view.PassportAdvancedTextBox, workerGeneralData.Passport);
        }

        private void OnRemovePassport(object sender, EventArgs e)
        {
            workerGeneralData.Passport = null;
            view.PassportAdvancedTextBox.Text = String.Empty;
            view.PassportAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }

        private void OnEditResidencePermit(object sender, EventArgs e)
        {
            workerGeneralData.ResidencePermit = EditDocument(workerGeneralData.ResidencePermit,
                DocumentType.RegistrationCertificate, "Вид на жительство");
            SetAdvTextBoxTextFromObject(view.ResidencePermitAdvancedTextBox, workerGeneralData.ResidencePermit);
        }

        private void OnRemoveResidencePermit(object sender, EventArgs e)
        {
            workerGeneralData.ResidencePermit = null;
            view.ResidencePermitAdvancedTextBox.Text = String.Empty;
            view.ResidencePermitAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }

        private void OnEditTempIdDocument(object sender, EventArgs e)
        {
            workerGeneralData.TempIdDocument = EditDocument(workerGeneralData.TempIdDocument,
                DocumentType.TempIdentityCard, "Временно удостоверение личности");
            SetAdvTextBoxTextFromObject(view.TempIdDocumentAdvancedTextBox, workerGeneralData.TempIdDocument);
        }

        private void OnRemoveTempIdDocument(object sender, EventArgs e)
        {
            workerGeneralData.TempIdDocument = null;
            view.TempIdDocumentAdvancedTextBox.Text = String.Empty;
            view.TempIdDocumentAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }

        /// <summary>
        /// Opens T2View for this worker only if the user has the view privilege; otherwise the
        /// request is silently ignored.
        /// </summary>
        private void OnShowLKarta(object sender, EventArgs e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Лицевая_карточка_просмотр))
                ViewService.ShowDocument("T2View", workerGeneralData.WorkerId);
        }

        #endregion


        /// <summary>
        /// String fields are trimmed, so "Ivanov " and "Ivanov" compare equal in DoValidation. The
        /// target's Fio must not be null and the view's strings must not be null, because both are
        /// dereferenced. IxmenexCode and the attached documents are not copied.
        /// </summary>
        private void CollectInfo(DtoWorkerGeneralData generalData)
        {
            generalData.BirthDate = view.BirthDate;
            generalData.BirthPlace = view.BirthPlace.Trim();
            generalData.LkNumber = view.LkNumber.Trim();
            generalData.Sex = view.Sex;
            generalData.Fio.Family = view.FioFamily.Trim();
            generalData.Fio.Name = view.FioName.Trim();
            generalData.Fio.Surname = view.FioSurname.Trim();
            generalData.Citizenship = view.Citizenship;
            generalData.MaritalStatus = view.MaritalStatus;
            generalData.Education = view.Education;
            generalData.InnNumber = view.InnNumber.Trim();
            generalData.Pensionnoe = view.Pensionnoe.Trim();
            generalData.LivingPlaceRegistrationDate = view.LivingPlaceRegistrationDate;
            generalData.YoungSpecialist = view.YoungSpecialist;
        }

        /// <summary>
        /// While the view is being filled, this returns only whether the passed errors are already
        /// empty.
        /// </summary>
        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                // Fio is created here because CollectInfo writes into it rather than replacing it.
                var dto = new DtoWorkerGeneralData { Fio = new Fio() };

                CollectInfo(dto);

                // The view counts as changed if any collected field differs from the stored
                // record, or if a document was edited or removed. For example, changing the birth
                // place from "A" to "A " trims back to "A", so the result is not dirty unless
                // innerIsDirty is set.
                IsDirty = !(dto.BirthDate == workerGeneralData.BirthDate
                    && dto.BirthPlace == workerGeneralData.BirthPlace
                    && dto.LkNumber == workerGeneralData.LkNumber
                    && dto.Sex == workerGeneralData.Sex
                    && dto.Fio.Family == workerGeneralData.Fio.Family
                    && dto.Fio.Name == workerGeneralData.Fio.Name
                    && dto.Fio.Surname == workerGeneralData.Fio.Surname
                    && dto.Citizenship == workerGeneralData.Citizenship
                    && dto.MaritalStatus == workerGeneralData.MaritalStatus
                    && dto.Education == workerGeneralData.Education
                    && dto.InnNumber == workerGeneralData.InnNumber
                    && dto.Pensionnoe == workerGeneralData.Pensionnoe
                    && dto.LivingPlaceRegistrationDate == workerGeneralData.LivingPlaceRegistrationDate
                    && dto.YoungSpecialist == workerGeneralData.YoungSpecialist)
                    || innerIsDirty;

                // The validator checks the copy built from the view, not the stored record, so its
                // errors describe what is currently on screen.
                DtoWorkerCardGeneralDataValidator.Validate(dto, errors);
            }

            return errors.IsEmpty;
        }

        #region reallySave, innerIsDirty, title, reallyLoad

        private bool innerIsDirty = false;

        /// <summary>
        /// Validates the current input, copies the view's fields into the same record object that
        /// was loaded, clears the inner flag, and returns that object.
        /// </summary>
        public override object ReallySaveDocument()
        {
            Validate(true);
            CollectInfo(workerGeneralData);
            SetInnerIsDirty(false);

            return workerGeneralData;
        }

        public override string Title
        {
            get { return title; }
        }

        /// <summary>
        /// Loading is allowed with the card-view privilege or when the record is flagged IsMaster;
        /// otherwise InsufficientPrivilegeException is thrown before the view is touched.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {
            workerGeneralData = (DtoWorkerGeneralData)obj;

            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Лицевая_карточка_просмотр)
                || workerGeneralData.IsMaster)
            {
                isSettingData = true;
                // Personal data is editable only with the processing privilege, or with the master
                // privilege on a record flagged IsMaster. A user with only the view privilege
                // therefore gets a read-only form.
                view.PersonalDataReadOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Лицевая_карточка_обработка)
                    && !(RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Мастер) && workerGeneralData.IsMaster);

                view.BirthDate = workerGeneralData.BirthDate;
                view.BirthPlace = workerGeneralData.BirthPlace;
                view.FioFamily = workerGeneralData.Fio.Family;
                view.IxmenexCode = workerGeneralData.IxmenexCode;
                view.LkNumber = workerGeneralData.LkNumber;
                view.FioName = workerGeneralData.Fio.Name;
                view.Sex = workerGeneralData.Sex;
                view.FioSurname = workerGeneralData.Fio.Surname;

                view.CitizenshipsList = DictionaryService.GetStrings<CitizenshipType>();
                view.Citizenship = workerGeneralData.Citizenship;
                view.MaritalStatusesList = DictionaryService.GetStrings<MaritalStatusType>();
                view.MaritalStatus = workerGeneralData.MaritalStatus;
                view.EducationsList = DictionaryService.GetEnum<EducationType, EducationTypeEx>();
                view.Education = workerGeneralData.Education;
                view.InnNumber = workerGeneralData.InnNumber;
                view.YoungSpecialist = workerGeneralData.YoungSpecialist;
                view.Pensionnoe = workerGeneralData.Pensionnoe;
                view.LivingPlaceRegistrationDate = workerGeneralData.LivingPlaceRegistrationDate;

                // Each document box gets its text from the stored document object, including null
                // ones.
                SetAdvTextBoxTextFromObject(view.BirthCertificateAdvancedTextBox, workerGeneralData.BirthCertificate);
                SetAdvTextBoxTextFromObject(view.MedicalInsuranceAdvancedTextBox, workerGeneralData.MedicalInsurance);
                SetAdvTextBoxTextFromObject(view.OtherDocumentAdvancedTextBox, workerGeneralData.OtherDocument);
                SetAdvTextBoxTextFromObject(view.PassportAdvancedTextBox, workerGeneralData.Passport);
                SetAdvTextBoxTextFromObject(view.ResidencePermitAdvancedTextBox, workerGeneralData.ResidencePermit);
                SetAdvTextBoxTextFromObject(view.TempIdDocumentAdvancedTextBox, workerGeneralData.TempIdDocument);
                isSettingData = false;
            }
            else
                throw new InsufficientPrivilegeException();
        }
        #endregion
    }
}
