/*
 * A presenter that edits a DtoParent through IEditParentView. Loading copies the parent into the
 * view, and saving copies the view back into the same object and returns it. Validation builds a
 * fresh DtoParent from the view and checks it with the injected Spring validator.
 * DictionaryService and ParentDataValidator must be set before loading or validating, since both
 * are used without a null check.
 */
using System;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudentCard;
using Contracts.Services;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.Family
{
    public class EditParentPresenter : EditableDocument
    {
        private readonly IEditParentView view;
        private IDictionaryService dictionaryService;
        /// <summary>
        /// True only while ReallyLoadDocument is filling the view, so validation triggered in that
        /// window is skipped.
        /// </summary>
        private bool isSettingData;
        private string title = "Родитель";
        private Spring.Validation.IValidator validator;
        private DtoParent parent;


        public EditParentPresenter(IEditParentView view) :base(view)
        {
            this.view = view;
        }
        
        public IDictionaryService DictionaryService
        {
            set { dictionaryService = value; }
        }

        public Spring.Validation.IValidator ParentDataValidator
        {
            set { validator = value; }
        }

        private void CollectInfo(DtoParent par)
        {
            par.BirthDate = view.BirthDate;
            par.EducationType = view.SelectedEducation;
            par.Sex = view.Sex;
            // Each name part is trimmed. The view's Patronymic goes into the Fio's third slot,
            // which loading reads back as Fio.Surname.
            par.Fio = new Contracts.DTO.Components.Fio(view.Family.Trim(), view.Name.Trim(),
                                                        view.Patronymic.Trim());
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            // The loaded instance itself is updated, so the caller gets back the same object
            // passed to ReallyLoadDocument.
            CollectInfo(parent);
            return parent;
        }

        public override string Title
        {
            get { return title; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            isSettingData = true;
            parent = (DtoParent) obj;
            // The education list is filled before SelectedEducation is set, so the selection can
            // match an item in it.
            view.EducationList = dictionaryService.GetEnum<EducationType, EducationTypeEx>();
            view.BirthDate = parent.BirthDate;
            view.Family = parent.Fio.Family;
            view.Name = parent.Fio.Name;
            view.Patronymic = parent.Fio.Surname;
            view.SelectedEducation = parent.EducationType;
            view.Sex = parent.Sex;
            isSettingData = false;
        }

        protected override bool DoValidation(Spring.Validation.ValidationErrors errors)
        {
            if (!isSettingData)
            {
                // A throwaway DtoParent is validated, so checking never changes the loaded object.
                // While isSettingData is true, the result reflects only errors already in the
                // collection.
                DtoParent par = new DtoParent();
                CollectInfo(par);
                validator.Validate(par, errors);
            }
            return errors.IsEmpty;
        }

    }
}
