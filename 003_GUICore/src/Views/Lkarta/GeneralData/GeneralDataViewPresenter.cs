/*
 * Edits the general data of a student card: loading checks view privileges and copies the card
 * into the view, and the six document boxes attach, replace or clear documents on the card
 * directly. Validation builds a temporary card from the view, compares it field by field with the
 * loaded card to derive IsDirty, and validates the temporary card. Saving copies the view values
 * into the loaded card itself and returns that same object. The isSettingData flag stops
 * validation while the view is being filled, and innerIsDirty records document changes that the
 * field comparison cannot see.
 */
using System;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudentCard;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using Spring.Validation;
using System.Windows.Forms;

namespace GUI.Core.Views.Lkarta.GeneralData
{
    public class GeneralDataViewPresenter : EditableDocument
    {
        private const string title = "Общие сведения";
        private readonly IGeneralDataView view;
        
        /// <summary>
        /// The card passed to ReallyLoadDocument. Every edit and remove handler changes it in
        /// place, so a card must be loaded before any of those handlers runs.
        /// </summary>
        private DtoStudentCard studentCard;
        private IValidator validator;
        
        /// <summary>
        /// True only while ReallyLoadDocument fills the view. While it is set, DoValidation skips
        /// comparison and validation and just reports whether errors is empty.
        /// </summary>
        private bool isSettingData;
        /// <summary>
        /// Set by document edits and removals, which DoValidation's field comparison does not
        /// cover. Saving clears it. DoValidation ORs it into IsDirty, so a document change still
        /// counts when all fields match.
        /// </summary>
        private bool innerIsDirty;
        /// <summary>
        /// Both class-master flags are computed in ReallyLoadDocument. The privilege counts only
        /// when the current user is class master of this student.
        /// </summary>
        private bool canViewAsClassMaster;
        private bool canEditAsClassMaster;

        public IReportService ReportService { private get; set; }

        public IDictionaryService DictionaryService { private get; set; }

        public IStudentService StudentService { private get; set; }

        public IViewService ViewService { private get; set; }

        /// <summary>
        /// Enables edit and remove on each of the six document text boxes and binds each pair to
        /// handlers that replace or clear one property of the card.
        /// </summary>
        public GeneralDataViewPresenter(IGeneralDataView view)
            : base(view)
        {
            this.view = view;

            view.OnMarksView += OnMarkView;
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

        private void OnEditBirthCertificate(object sender, EventArgs e)
        {
            // EditDocument returns null when a new document is cancelled, which leaves the
            // property empty. The box is then refreshed from whatever the property now holds.
            studentCard.BirthCertificate = EditDocument(studentCard.BirthCertificate, DocumentType.BirthCertificate, "Свидетельство о рождении");
            Document.SetAdvTextBoxTextFromObject(view.BirthCertificateAdvancedTextBox, studentCard.BirthCertificate);
        }

        private void OnRemoveBirthCertificate(object sender, EventArgs e)
        {
            // Clearing a document also turns off Remove, because nothing is left to remove, and
            // marks the presenter dirty.
            studentCard.BirthCertificate = null;
            view.BirthCertificateAdvancedTextBox.Text = string.Empty;
            view.BirthCertificateAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }

        /// <summary>
        /// Shared by every DtoDocument property. A null document becomes a new one of the given
        /// type before the dialog opens. OK marks the presenter dirty. Cancel on a new document
        /// returns null, so nothing is attached. Any other result, or Cancel on an existing
        /// document, returns the same object that was passed to the dialog.
        /// </summary>
        private DtoDocument EditDocument(DtoDocument document, DocumentType documentType, string docTitle)
        {
            bool isNew = (document == null);
            if (isNew)
            {
                document = new DtoDocument { DocumentType = documentType };
            }
            DialogResult dialogResult = ViewService.ShowModal("EditStudentDocumentView", document, docTitle);
            if (dialogResult == DialogResult.OK)
            {
                SetInnerIsDirty(true);
            }
            else if (dialogResult == DialogResult.Cancel && isNew)
            {
                return null;
            }
            return document;
        }

        /// <summary>
        /// Keeps innerIsDirty and the base IsDirty in step, so a document change is reported at
        /// once and is not lost at the next validation.
        /// </summary>
        private void SetInnerIsDirty(bool isDirty)
        {
            innerIsDirty = isDirty;
            IsDirty = innerIsDirty;
        }

        private void OnEditMedicalInsurance(object sender, EventArgs e)
        {
            // Handled inline rather than through EditDocument because the insurance is not a
            // DtoDocument. A new object is attached to the card only after OK, so cancelling a new
            // policy leaves the property null.
            bool isNew = (studentCard.MedicalInsurance == null);
            DtoMedicalInsurance medicalInsurance = studentCard.MedicalInsurance
                                                   ?? new DtoMedicalInsurance();
            var result = ViewService.ShowModal("EditMedicalInsuranceView", medicalInsurance, "Полис медицинского страхования");
            if (result == DialogResult.OK)
            {
                SetInnerIsDirty(true);
                if (isNew)
                {
                    studentCard.MedicalInsurance = medicalInsurance;
                }
            }
            // Refreshes the box even after Cancel, so it always shows the card's current policy.
            Document.SetAdvTextBoxTextFromObject(view.MedicalInsuranceAdvancedTextBox, studentCard.MedicalInsurance);
        }

        private void OnRemoveMedicalInsurance(object sender, EventArgs e)
        {
            studentCard.MedicalInsurance = null;
            view.MedicalInsuranceAdvancedTextBox.Text = string.Empty;
            view.MedicalInsuranceAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }
        
        private void OnEditOtherDocument(object sender, EventArgs e)
        {
            studentCard.OtherDocument = EditDocument(studentCard.OtherDocument, DocumentType.Other, "Другой документ");
            Document.SetAdvTextBoxTextFromObject(view.OtherDocumentAdvancedTextBox, studentCard.OtherDocument);
        }
        
        private void OnRemoveOtherDocument(object sender, EventArgs e)
        {
            studentCard.OtherDocument = null;
            view.OtherDocumentAdvancedTextBox.Text = string.Empty;
            view.OtherDocumentAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }
        
        private void OnEditPassport(object sender, EventArgs e)
        {
            studentCard.Passport = EditDocument(studentCard.Passport, DocumentType.PassportRF, "Паспорт РФ");
            Document.SetAdvTextBoxTextFromObject(view.PassportAdvancedTextBox, studentCard.Passport);
        }
        
        private void OnRemovePassport(object sender, EventArgs e)
        {
            studentCard.Passport = null;
            view.PassportAdvancedTextBox.Text = string.Empty;
            view.PassportAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }
        
        private void OnEditResidencePermit(object sender, EventArgs e)
        {
            studentCard.ResidencePermit = EditDocument(studentCard.ResidencePermit, DocumentType.RegistrationCertificate, "Вид на жительство");
            Document.SetAdvTextBoxTextFromObject(view.ResidencePermitAdvancedTextBox, studentCard.ResidencePermit);
        }
        
        private void OnRemoveResidencePermit(object sender, EventArgs e)
        {
            studentCard.ResidencePermit = null;
            view.ResidencePermitAdvancedTextBox.Text = string.Empty;
            view.ResidencePermitAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }
        
        private void OnEditTempIdDocument(object sender, EventArgs e)
        {
            studentCard.TempIdDocument = EditDocument(studentCard.TempIdDocument, DocumentType.TempIdentityCard, "Временно удостоверение личности");
            Document.SetAdvTextBoxTextFromObject(view.TempIdDocumentAdvancedTextBox, studentCard.TempIdDocument);
        }
        
        private void OnRemoveTempIdDocument(object sender, EventArgs e)
        {
            studentCard.TempIdDocument = null;
            view.TempIdDocumentAdvancedTextBox.Text = string.Empty;
            view.TempIdDocumentAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }
        
        private void OnShowLKarta(object sender, EventArgs e)
        {
            // The privilege is checked again at click time, because the handler does not rely on
            // the button's visibility.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Student_Common_Data_view))
            {
                ViewService.ShowDocument("PrintStudentCardView", studentCard.StudentId);
            }
        }
        
        private void OnMarkView(object sender, EventArgs e)
        {
            // The same rights as show the button.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Student_Marks_View)
                || (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Student_Marks_ClassMaster_View) && StudentService.IsCurrentUserClassMaster(studentCard.StudentId)))
            {
                // The lambda lets the report form decide when to generate the report for this
                // student.
                ViewService.ShowReportForm(() => ReportService.GenerateStudentTabelReport(studentCard.StudentId));
            }
        }
        
        /// <summary>
        /// Copies the view's values into card, trimming the free-text fields. Name parts and the
        /// temporary class type are copied only for newbie cards; on any other card those values
        /// are left unchanged.
        /// </summary>
        private void CollectInfo(DtoStudentCard card)
        {
            card.BirthDate = view.BirthDate;
            card.BirthPlace = view.BirthPlace.Trim();
            card.LkNumber = view.LkNumber.Trim();
            card.NativeLanguage = view.NativeLanguage;
            card.Sex = view.Sex;
            card.Citizenship = view.Citizenship;
            card.TravellStudent = view.TravellStudent;
            card.IsFreeFood = view.IsFreeFood;
            
            // Анкета
            if (card.Newbie)
            {   
                card.Fio.Family = view.FioFamily.Trim();
                card.Fio.Name = view.FioName.Trim();
                card.Fio.Surname = view.FioSurname.Trim();
                card.TempClassType = view.ClassType;
            }
        }

        public IValidator DtoStudentCardGeneralDataValidator
        {
            set { validator = value; }
        }

        /// <summary>
        /// Works on a throwaway card that carries only the loaded card's Newbie flag, so the loaded
        /// card is not touched before saving. For example, if the view holds a birth place of "Town
        /// " and the card holds "Town", trimming makes the two equal and that field does not make
        /// the presenter dirty.
        /// </summary>
        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                var card = new DtoStudentCard() { Newbie = studentCard.Newbie };
                CollectInfo(card);
                // Name parts and class type are compared only for newbie cards, matching what
                // CollectInfo fills. Every other field is compared on every card.
                IsDirty = innerIsDirty || (studentCard.BirthDate != card.BirthDate)
                          || (studentCard.BirthPlace != card.BirthPlace)
                          || (studentCard.LkNumber != card.LkNumber)
                          || studentCard.Citizenship != card.Citizenship
                          || !studentCard.NativeLanguage.Equals(card.NativeLanguage)
                          || studentCard.TravellStudent != card.TravellStudent
                          || studentCard.Sex != card.Sex
                          || studentCard.IsFreeFood != card.IsFreeFood
                          || (studentCard.Newbie && ((studentCard.Fio.Family != card.Fio.Family)
                          || (studentCard.Fio.Name != card.Fio.Name)
                          || (studentCard.Fio.Surname != card.Fio.Surname)
                          || studentCard.TempClassType != card.TempClassType));
                // Errors from the validator are added to the caller's collection, and the result
                // reflects every error in it, not only those added here.
                validator.Validate(card, errors);
            }
            return errors.IsEmpty;
        }

        /// <summary>
        /// Runs validation first, then writes the view into the loaded card, clears both dirty
        /// flags, and hands back the same card instance.
        /// </summary>
        public override object ReallySaveDocument()
        {
            Validate(true);
            
            CollectInfo(studentCard);
            SetInnerIsDirty(false);
            return studentCard;
        }

        public override string Title
        {
            get { return title; }
        }

        /// <summary>
        /// Stores the card first, then requires either the general view privilege or the
        /// class-master view privilege. Without either, it throws InsufficientPrivilegeException
        /// and leaves the view unfilled.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {   
            studentCard = (DtoStudentCard)obj;
            
            bool isCurrentUserClassMaster = StudentService.IsCurrentUserClassMaster(studentCard.StudentId);
            canViewAsClassMaster = RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Student_Common_Data_ClassMaster_View) && isCurrentUserClassMaster;
            canEditAsClassMaster = RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Student_Common_Data_ClassMaster_Edit) && isCurrentUserClassMaster;
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Student_Common_Data_view) || canViewAsClassMaster)
            {
                // Set before the view is filled and cleared afterwards, so DoValidation ignores
                // the filling.
                isSettingData = true;
                view.NewbieCard = studentCard.Newbie;
                if (studentCard.Newbie)
                {
                    // Class type choices are loaded and selected only for newbie cards.
                    view.ClassTypes = DictionaryService.GetEnum<ClassType, ClassTypeEx>();
                    view.ClassType = studentCard.TempClassType;
                }
                // Fields are read-only unless the user has the general edit privilege or is this
                // student's class master with the class-master edit privilege.
                view.PersonalDataReadOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Student_Common_Data_Edit) && !canEditAsClassMaster;
                view.ShowLKartaVisible = !studentCard.Newbie;
                // The same rule that OnMarkView checks on click, with newbie cards always hiding
                // the marks button.
                view.ShowMarksVisible = !studentCard.Newbie 
                                        && (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Student_Marks_View) 
                                        || (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Student_Marks_ClassMaster_View) && isCurrentUserClassMaster));
                view.BirthDate = studentCard.BirthDate;
                view.BirthPlace = studentCard.BirthPlace;
                view.FioFamily = studentCard.Fio.Family;
                view.IxmenexCode = studentCard.IxmenexCode;
                view.LkNumber = studentCard.LkNumber;
                view.FioName = studentCard.Fio.Name;
                // Each choice list is assigned before the value chosen from it.
                view.NativeLanguagesList = DictionaryService.GetStrings<LanguageType>();
                view.NativeLanguage = studentCard.NativeLanguage;
                view.Sex = studentCard.Sex;
                view.FioSurname = studentCard.Fio.Surname;
                view.CitizenshipsList = DictionaryService.GetStrings<CitizenshipType>();
                view.Citizenship = studentCard.Citizenship;
                view.TravellStudent = studentCard.TravellStudent;
                view.IsFreeFood = studentCard.IsFreeFood;
                Document.SetAdvTextBoxTextFromObject(view.BirthCertificateAdvancedTextBox, studentCard.BirthCertificate);
                Document.SetAdvTextBoxTextFromObject(view.MedicalInsuranceAdvancedTextBox, studentCard.MedicalInsurance);
                Document.SetAdvTextBoxTextFromObject(view.OtherDocumentAdvancedTextBox, studentCard.OtherDocument);
                Document.SetAdvTextBoxTextFromObject(view.PassportAdvancedTextBox, studentCard.Passport);
                Document.SetAdvTextBoxTextFromObject(view.ResidencePermitAdvancedTextBox, studentCard.ResidencePermit);
                Document.SetAdvTextBoxTextFromObject(view.TempIdDocumentAdvancedTextBox, studentCard.TempIdDocument);
                isSettingData = false;
            }
            else
            {
                throw new InsufficientPrivilegeException();
            }
        }
    }
}
