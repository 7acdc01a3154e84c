/*
 * Presenter that loads a DtoOuControlForm into the view, validates the edited values and copies
 * them back on save. Loading picks the dictionary lists for the record's SelfGovernmentType and
 * fills the view, with isSettingData set so the change events fired meanwhile do not validate
 * half-filled input. Validation and saving both read the view through CollectInfo: validation
 * writes into a throwaway DTO, saving into the loaded one. Spring sets the validator and
 * dictionary service through properties, and both must be in place before a document is loaded or
 * validated.
 */
using System;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.OuPassport;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.OuPassport.SelfGovernment
{
    public class EditOuControlFormViewPresenter : EditableDocument
    {
        readonly IEditOuControlFormView view;
        EnumDict<SelfGovernmentType, SelfGovernmentTypeEx> selfGovForms;
        IDictionaryService dictionaryService;
        IValidator validator;

        DtoOuControlForm dtoOuControlForm;
        /// <summary>
        /// True only during ReallyLoadDocument, while the view setters raise change events that
        /// reach DoValidation.
        /// </summary>
        bool isSettingData;

        readonly string title = "Управление";

        public EditOuControlFormViewPresenter(IEditOuControlFormView view)
            : base(view)
        {
            this.view = view;
        }

        #region Overrides of EditableDocument

        public override object ReallySaveDocument()
        {
            // Validation runs first; the loaded DTO is then overwritten with the view values and
            // returned as the saved object.
            Validate(true);
            
            CollectInfo(dtoOuControlForm);
            return dtoOuControlForm;
        }

        private void CollectInfo(DtoOuControlForm controlForm)
        {
            // Strings are trimmed, so "  Council " becomes "Council"; the date is copied
            // unchanged, null included.
            controlForm.Boss = view.Boss.Trim();
            
            controlForm.ControlOrgan = view.ControlOrgan.Trim();
            controlForm.ControlForm = view.ControlForm.Trim();

            controlForm.FoundationDate = view.FoundationDate;

            controlForm.Props = view.Props.Trim();
        }

        #endregion

        #region Overrides of ValidationDocument

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                // A fresh DTO carrying the loaded record's SelfGovernmentType, so checking input
                // never alters the record that save returns.
                var controlForm = new DtoOuControlForm(dtoOuControlForm.SelfGovernmentType);
                CollectInfo(controlForm);
                validator.Validate(controlForm, errors);
            }

            // While loading, nothing is added, so the result reflects only errors already in the
            // collection.
            return errors.IsEmpty;
        }

        #endregion

        public override string Title
        {
            get { return title; }
        }

        #region Spring properties

        public IValidator DtoOuControlFormValidator
        {
            set { validator = value; }
        }

        public IDictionaryService DictionaryService
        {
            set { dictionaryService = value; }
        }
        
        #endregion

        #region Overrides of EditableDocumentViewPresenter
        /// <summary>
        /// Врезка в место, где presenter знает о существовании данных, загруженных из бд в представление.
        /// В данном случае, для доступа к данным они приводятся к
        /// объекту класса DtoOuControlForm.
        /// </summary>
        /// <param name="obj">Объект с информацией о документе для загрузки.
        /// Для данного класса предполагается, что object obj == DtoOuControlForm.
        /// Для другого объекта будет выброшен InvalidCastException.
        /// </param>
        protected override void ReallyLoadDocument(object obj)
        {   
            isSettingData = true;

            dtoOuControlForm = (DtoOuControlForm) obj;

            // The enum dictionary maps the record's SelfGovernmentType to the keys of its
            // control-form and control-organ string lists.
            selfGovForms = dictionaryService.GetEnum<SelfGovernmentType, SelfGovernmentTypeEx>();
            view.ControlForms = dictionaryService.GetStrings(selfGovForms[dtoOuControlForm.SelfGovernmentType].ControlForm);
            // Lists are set before the values. An empty organ list here switches the view to its
            // text box before ControlOrgan is written.
            view.ControlOrgans = dictionaryService.GetStrings(selfGovForms[dtoOuControlForm.SelfGovernmentType].ControlOrgan);

            view.Boss = dtoOuControlForm.Boss;
            
            view.ControlOrgan = dtoOuControlForm.ControlOrgan;
            view.ControlForm = dtoOuControlForm.ControlForm;

            view.FoundationDate = dtoOuControlForm.FoundationDate;

            view.Props = dtoOuControlForm.Props;

            isSettingData = false;

        }
        #endregion
    }
}
