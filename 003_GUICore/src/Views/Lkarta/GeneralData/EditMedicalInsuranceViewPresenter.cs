/*
 * Edits a medical insurance policy: loading copies a DtoMedicalInsurance into the view, validation
 * runs the injected validator on a temporary object built from the current view values, and saving
 * validates, writes the trimmed view values back into the loaded object and returns it.
 */
using System;
using GUI.Core.Documents;
using Spring.Validation;
using Contracts.DTO;

namespace GUI.Core.Views.Lkarta.GeneralData
{
    public class EditMedicalInsuranceViewPresenter : EditableDocument
    {
        private readonly IEditMedicalInsuranceView view;
        public const string MedicalInsuranceEditTitle = "Полис медицинского страхования";

        private IValidator validator;

        private DtoMedicalInsurance medicalInsurance;

        /// <summary>
        /// True only while ReallyLoadDocument fills the view, so DoValidation skips the validator
        /// for changes made during loading.
        /// </summary>
        private bool isSettingData;


        public EditMedicalInsuranceViewPresenter(IEditMedicalInsuranceView view)
            : base(view)
        {
            this.view = view;
        }

        public IValidator DtoMedicalInsuranceValidator { set { validator = value; } }

        /// <summary>
        /// Trims the three text fields; a null value from the view would throw here.
        /// </summary>
        private void CollectInfo(DtoMedicalInsurance insurance)
        {
            insurance.Company = view.Company.Trim();
            insurance.Number = view.Number.Trim();
            insurance.Seria = view.Seria.Trim();
            insurance.DateOfIssue = view.DateOfIssue;
            insurance.ExpiryDate = view.ExpiryDate;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                // A fresh object keeps the loaded one unchanged until save.
                DtoMedicalInsurance dummy = new DtoMedicalInsurance();
                CollectInfo(dummy);
                validator.Validate(dummy, errors);
            }
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);

            // Needs a prior ReallyLoadDocument, which sets this field; the same instance is
            // returned.
            CollectInfo(medicalInsurance);
            return medicalInsurance;
        }

        public override string Title
        {
            get
            {
                return MedicalInsuranceEditTitle;
            }
        }


        protected override void ReallyLoadDocument(object obj)
        {
            isSettingData = true;
            medicalInsurance = (DtoMedicalInsurance)obj;
            view.ReadOnly = medicalInsurance.ReadOnly;
            view.Company = medicalInsurance.Company;
            view.Number = medicalInsurance.Number;
            view.Seria = medicalInsurance.Seria;
            view.DateOfIssue = medicalInsurance.DateOfIssue;
            view.ExpiryDate = medicalInsurance.ExpiryDate;
            isSettingData = false;
        }
    }
}
