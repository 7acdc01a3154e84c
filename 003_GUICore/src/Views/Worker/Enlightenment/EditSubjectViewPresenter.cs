/*
 * Binds an editor view to one DtoSubject, where the subject is picked from a list filtered by
 * subject group. ReallyLoadDocument fills the view from the loaded subject while isSettingData is
 * raised. DoValidation checks a fresh copy of the view's current selection. ReallySaveDocument
 * writes that selection back into the loaded object and returns it. The dictionary service and
 * validator come in through setters and are needed before load and validation.
 */
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Worker.Enlightenment
{
    public class EditSubjectViewPresenter : EditableDocument
    {
        private readonly IEditSubjectView view;
		private IDictionaryService dictionaryService;
		private IValidator validator;

        /// <summary>
        /// While true, a group change from the view does not reset the subject list, and
        /// DoValidation adds no errors.
        /// </summary>
        private bool isSettingData;
        private DtoSubject subject;

        public IDictionaryService DictionaryService
        {
            set { dictionaryService = value; }
        }

		public IValidator DtoSubjectValidator
		{
			set { validator = value; }
    }

        public EditSubjectViewPresenter(IEditSubjectView view):base(view)
        {
            this.view = view;
            view.OnGroupSubjectSelected += view_OnGroupSubjectSelected;
        }

        /// <summary>
        /// A user group change reloads that group's subjects and clears the selection, since the
        /// old subject may not belong to the new group.
        /// </summary>
        void view_OnGroupSubjectSelected(object sender, System.EventArgs e)
        {
            if(!isSettingData)
            {
                view.Subjects = dictionaryService.GetSubjectList(view.GroupSubject);
                view.Subject = null;
            }
        }  
  
        private readonly string title = "Предмет";

        /// <summary>
        /// With no subject selected, this yields Id 0, the view's chosen group and a null Subject;
        /// otherwise it copies all three fields from the selected subject.
        /// </summary>
        private void CollectInfo(DtoSubject subj)
        { 
            if(view.Subject==null)
            {
                subj.Id=0;
                subj.GroupSubject=view.GroupSubject;
                subj.Subject=null;
                return;
            }
            subj.Id=view.Subject.Id;
            subj.GroupSubject=view.Subject.GroupSubject;
            subj.Subject=view.Subject.Subject; 
        }
                
        protected override bool DoValidation(Spring.Validation.ValidationErrors errors)
        {
            if (!isSettingData)
            {
                // A throwaway object is validated, so the loaded subject stays unchanged until
                // save.
                DtoSubject obj = new DtoSubject();
                CollectInfo(obj);

                validator.Validate(obj, errors);
            }

            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            // This overwrites the same instance given to ReallyLoadDocument rather than creating a
            // new one.
            CollectInfo(subject);
            return subject; 
        }

        public override string Title
        {
            get { return title; }
        }

        protected override void ReallyLoadDocument(object obj)
        {	
            // The group is set before its subject list and the subject, so the selection can match
            // an item in the list.
            isSettingData = true;
            subject = (DtoSubject) obj;
            view.GroupSubjects = dictionaryService.GetEnum<GroupSubject, GroupSubjectEx>();
            view.GroupSubject = subject.GroupSubject;
            view.Subjects = dictionaryService.GetSubjectList(subject.GroupSubject);
            view.Subject = subject;
            isSettingData = false;
        }
    }
}
