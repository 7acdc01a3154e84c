/*
 * Loads an extern lesson DTO into an editing view, keeps the view's subject list in step with the
 * chosen subject hours, checks a scratch copy built from the view, and on save writes the view's
 * values back into the loaded lesson. ReallyLoadDocument has to run before saving or validating,
 * because CollectInfo reads the stored lesson's Id. While the view is being filled, the
 * isSettingData flag makes the hours-change handler and validation do nothing.
 */
using System;
using System.Linq;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolClass;
using Contracts.DTO.StudyPlan;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using Spring.Validation;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    public class EditExternLessonViewPresenter : EditableDocument
    {
        #region Static fields

        private const String title = "Занятие";

        #endregion Static fields

        #region Fields

        private readonly IEditExternLessonView view;
        /// <summary>
        /// Set to true only while ReallyLoadDocument fills the view.
        /// </summary>
        private Boolean isSettingData;
        private DtoExternLesson lesson;

        #endregion Fields

        #region Constructors

        public EditExternLessonViewPresenter(IEditExternLessonView view)
            : base(view)
        {
            this.view = view;
            this.view.SubjectHoursChanged += this.view_SubjectHoursChanged;
        }

        private void view_SubjectHoursChanged(
            object sender,
            Spring.WinForms.Events.EventArgs<DtoSubjectHours> e)
        {
            if (!this.isSettingData)
            {
                // When the user picks other hours, the subjects are reloaded for that choice's
                // group subject, or with null when nothing is selected. The subject is then
                // cleared so a choice from the old list cannot remain.
                view.Subjects = DictionaryService.GetSubjectList(view.SelectedSubjectHours == null ? null : (GroupSubject?)view.SelectedSubjectHours.GroupSubject);
                view.Subject = null;
            }
        }

        #endregion Constructors

        #region Properties

        public ISchoolClassService SchoolClassService { private get; set; }
        public IStudentGroupService StudentGroupService { private get; set; }
        public IViewService ViewService { private get; set; }
        public IWorkerService WorkerService { private get; set; }
        public IDictionaryService DictionaryService { private get; set; }
        public IValidator DtoExternLessonValidator { private get; set; }
        public IStudentService StudentService { private get; set; }

        #endregion Properties

        #region Other methods

        public override Object ReallySaveDocument()
        {
            this.Validate(true);
            // Writes into the loaded lesson itself, so the returned object is the same instance
            // that was passed to ReallyLoadDocument.
            this.CollectInfo(this.lesson);
            return lesson;
        }

        #endregion Other methods

        private void CollectInfo(DtoExternLesson ls)
        {
            // A new lesson (Id -1) takes the hours picked in the view. An existing lesson keeps
            // its stored hours, which matches the read-only hours picker set at load.
            ls.SubjectHours = this.lesson.Id == -1 ? this.view.SelectedSubjectHours : this.lesson.SubjectHours;
            ls.StudyPeriodType = view.StudyPeriodType;
            ls.Subject = view.Subject;
            ls.Students = this.view.SelectedStudents;
        }

        #region Overrides of EditableDocument

        public override String Title
        {
            get { return title; }
        }

        #endregion Overrides of EditableDocument

        protected override Boolean DoValidation(ValidationErrors errors)
        {
            if (!this.isSettingData)
            {
                // Checks a fresh DTO, so the loaded lesson is left unchanged until save.
                var i = new DtoExternLesson();
                this.CollectInfo(i);
                this.DtoExternLessonValidator.Validate(i, errors);
            }

            // During loading nothing is checked, so the result depends only on errors already in
            // the collection.
            return errors.IsEmpty;
        }

        protected override void ReallyLoadDocument(Object obj)
        {
            this.isSettingData = true;
            this.lesson = (DtoExternLesson)obj;
            // Only a lesson with Id -1 lets its subject hours be changed.
            this.view.SubjectHoursReadOnly = this.lesson.Id != -1;

            this.view.SubjectHours = this.lesson.AvailableSubjectHours;
            this.view.SelectedSubjectHours = this.lesson.SubjectHours;
            this.view.Subjects = this.DictionaryService.GetSubjectList(this.lesson.SubjectHours == null ? null : (GroupSubject?)this.lesson.SubjectHours.GroupSubject.Value);
            this.view.Subject = this.lesson.Subject;
            // Students already on the lesson are left out of the available list, so a student
            // shows in only one of the two lists.
            this.view.AllStudents = this.StudentService.GetExterns(this.lesson.ClassType)
                .Except(this.lesson.Students).ToList();
            this.view.SelectedStudents = this.lesson.Students;

            this.view.StudyPeriodTypes = DictionaryService.GetEnum<StudyPeriodType, StudyPeriodTypeEx>();
            this.view.StudyPeriodType = this.lesson.StudyPeriodType;

            this.isSettingData = false;
        }
    }
}
