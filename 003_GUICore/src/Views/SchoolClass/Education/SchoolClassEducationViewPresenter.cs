/*
 * Presenter for a class's education-load document: loading copies the minimum load, maximum load
 * and education-load rows into the view, and validation and saving copy the edited minimum and
 * maximum back into that DTO. The isSettingData flag stops validation from running while the view
 * is being filled. A show-student event from the view is passed to ViewService.ShowLKarta with the
 * student's id.
 */
using System;
using Client;
using Contracts;
using Contracts.DTO.SchoolClass;
using GUI.Core.Documents;
using GUI.Core.Services;
using Spring.Validation;
using Spring.Validation.Actions;
using Spring.WinForms.Events;

namespace GUI.Core.Views.SchoolClass.Education
{
    public class SchoolClassEducationViewPresenter : EditableDocument
    {
        private readonly ISchoolClassEducationView view;
        private DtoSchoolClassEducationLoad dtoLoad;
        /// <summary>
        /// True only while ReallyLoadDocument fills the view, so validation raised by setting the
        /// view's values is skipped.
        /// </summary>
        private bool isSettingData;
        private readonly string title = "Обучение";
        public IViewService ViewService { private get; set; }
        public IValidator DtoSchoolClassEducationLoadValidator { private get; set; }

        public SchoolClassEducationViewPresenter(ISchoolClassEducationView view)
            : base(view)
        {
            this.view = view;
            view.OnShowStudent += view_OnShowStudent;
        }

        private void view_OnShowStudent(object sender, EventArgs<DtoStudentEducationLoad> e)
        {
            // ViewService must be injected before the user triggers this event.
            ViewService.ShowLKarta(e.Data.StudentId);
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            CollectInfo(dtoLoad);
            return dtoLoad;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {            
            if(!isSettingData)
            {
                // View values are copied in before the validator runs, so it checks what the user
                // typed rather than the loaded values.
                CollectInfo(dtoLoad);
                DtoSchoolClassEducationLoadValidator.Validate(dtoLoad, errors);     
                view.InvalidateGrid();
                // Any validation outside loading marks the document changed, even when the values
                // are unchanged.
                IsDirty = true;
            }
            return errors.IsEmpty;
        }

        private void CollectInfo(DtoSchoolClassEducationLoad dto)
        {
            dto.MinLoad = view.MinLoad;
            dto.MaxLoad = view.MaxLoad;
        }

        public override string Title
        {
            get { return title; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            isSettingData = true;
            dtoLoad = (DtoSchoolClassEducationLoad)obj;
            view.MinLoad = dtoLoad.MinLoad;
            view.MaxLoad = dtoLoad.MaxLoad;
            view.EducationLoads = dtoLoad.EducationLoads;
            // Editing is allowed with the GROUP_JOURNAL privilege or when the DTO is in
            // class-master mode; otherwise the view is read-only.
            view.ReadOnly = !(RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.GROUP_JOURNAL) || dtoLoad.IsClassMasterMode);//правки только у завучей и классных
            isSettingData = false;
        }
    }
}
