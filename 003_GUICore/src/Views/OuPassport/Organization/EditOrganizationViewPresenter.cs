/*
 * Loads a DtoOrganizationInOu into the edit view, validates what the user types, and writes the
 * values back on save. ReallyLoadDocument keeps the passed object and fills the view from it.
 * ReallySaveDocument copies the trimmed view values into that same object, so the caller sees the
 * edits in the object it passed in. The validator and the dictionary service are set through
 * properties, so they must be assigned before load and validation run.
 */
using System;
using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;
using Spring.WinForms.Events;

namespace GUI.Core.Views.OuPassport.Organization
{
    public class EditOrganizationViewPresenter : EditableDocument
    {
        private readonly IEditOrganizationView view;
        private IDictionaryService dictionaryService;
        private DtoOrganizationInOu dtoOrg;
        /// <summary>
        /// Starts true so that validation requests arriving before the first load do nothing. It is
        /// also true while the view is being filled, when every text change fires validation.
        /// </summary>
        private bool isSettingData = true;
        private readonly string title = "Редактирование Организации ОУ";
        private IValidator validator;

        public EditOrganizationViewPresenter(IEditOrganizationView view)
            : base(view)
        {
            this.view = view;
        }

        public IValidator OrganizationOuValidator
        {
            set { validator = value; }
        }

        public IDictionaryService DictionaryService
        {
            get { return dictionaryService; }
            set { dictionaryService = value; }
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                var dto = new DtoOrganizationInOu();
                CollectInfo(dto);
                // The validator must already have been set through OrganizationOuValidator.
                validator.Validate(dto, errors);
            }
            return errors.IsEmpty;
        }

        private void CollectInfo(DtoOrganizationInOu dto)
        {
            // Every text value is trimmed, so " Ivanov " is stored as "Ivanov".
            dto.BossFio = new Fio { Family = view.BossFamily.Trim(), Name = view.BossName.Trim(), Surname = view.BossSurName.Trim() };
            dto.ControlOrgan = view.Organ.Trim();
            dto.Notes = view.Comment.Trim();
            dto.OrganizationName = view.NameOrganization.Trim();
            dto.JuridicalFormType = view.SelectedJuridicType;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            // dtoOrg is the object received at load; it is updated in place and also returned.
            CollectInfo(dtoOrg);
            return dtoOrg;
        }

        public override string Title
        {
            get { return title; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            dtoOrg = (DtoOrganizationInOu) obj;
            isSettingData = true;
            if(dtoOrg.BossFio==null)
            {
                // Empty name parts let the lines below read Family, Name and Surname when the
                // organization has no head.
                dtoOrg.BossFio = new Fio("","","");
            }
            // The list is loaded before the selected type is set, so the selection can be found in
            // it.
            view.JuridicTypeList = DictionaryService.GetStrings<JuridicalFormType>();
            view.BossFamily = dtoOrg.BossFio.Family;
            view.BossName = dtoOrg.BossFio.Name;
            view.BossSurName = dtoOrg.BossFio.Surname;
            view.Comment = dtoOrg.Notes;
            view.NameOrganization = dtoOrg.OrganizationName;
            view.Organ = dtoOrg.ControlOrgan;
            view.SelectedJuridicType = dtoOrg.JuridicalFormType;
            // Cleared only after every field is filled, so later edits by the user trigger
            // validation.
            isSettingData = false;
        }
    }
}
