/*
 * Presenter behind the lesson editor. ReallyLoadDocument takes a DtoLessonInStudyPlan and fills
 * every view field from it and from the dictionary, worker, school class and group services.
 * Meanwhile isSettingData is set, so the view's change events neither reset the subject nor run
 * validation. After loading, a change of hours reloads the subject list for the new subject area
 * and clears the subject, and switching advanced learning off disables and clears the profile.
 * Saving copies the view's fields back into the loaded lesson and returns it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudyPlan;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views.SchoolClass.Groups;
using Spring.Validation;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    /// <summary>
    /// Edits a lesson of a study plan: the subjects follow the chosen hours' subject area, the
    /// profile only counts with advanced learning, and a group made here (with the group editor)
    /// joins the lesson's CreatedGroups, so the plan creates it when saved.
    /// </summary>
    public class EditLessonViewPresenter : EditableDocument
    {
        private readonly IEditLessonView view;
        /// <summary>
        /// True only while ReallyLoadDocument fills the view; it silences the hours handler and
        /// DoValidation.
        /// </summary>
        private bool isSettingData;
        private DtoLessonInStudyPlan lesson;
        /// <summary>
        /// The groups offered in the selector: the parallel's groups plus the groups created in
        /// this editor; createGroup appends to it.
        /// </summary>
        private List<DtoStudentGroup> availableGroups;

        public IDictionaryService DictionaryService { private get; set; }
        public IWorkerService WorkerService { private get; set; }
        public IStudentGroupService StudentGroupService { private get; set; }
        public ISchoolClassService SchoolClassService { private get; set; }
        public IViewService ViewService { private get; set; }
        public IValidator DtoLessonInStudyPlanValidator { private get; set; }

        public EditLessonViewPresenter(IEditLessonView view) : base(view)
        {
            this.view = view;
            view.SubjectHoursChanged += (sender, e) =>
                {
                    if (isSettingData) return;
                    view.Subjects = subjects(e.Data);
                    // The old subject may not belong to the new area, so it is cleared.
                    view.Subject = null;
                };
            view.AdvLearningChanged += (sender, e) =>
                {
                    view.ProfileReadOnly = !e.Data;
                    // The profile is kept only with advanced learning, so turning it off drops the
                    // profile.
                    if (!e.Data) view.Profile = null;
                };
            view.CreateGroup += (sender, e) => createGroup();
        }

        public override string Title
        {
            get { return "Занятие"; }
        }

        private IList<DtoSubject> subjects(DtoSubjectHours hours)
        {
            // Null hours pass a null area to the service.
            return DictionaryService.GetSubjectList(hours == null ? null : hours.GroupSubject);
        }

        private void createGroup()
        {
            // The class type comes from the lesson's stored hours, else from the hours chosen in
            // the view, else it is null.
            var classType = lesson.SubjectHours != null ? lesson.SubjectHours.ClassType : view.SelectedSubjectHours == null ? null : view.SelectedSubjectHours.ClassType;
            var classes = SchoolClassService.GetSchoolClasses(classType);
            var data = new DtoEditStudentGroupWithStudents(new DtoStudentGroupWithStudents(), classes, new List<DtoStudentGroupWithStudents>());
            // The group dialog opens only when the parallel has at least one class; otherwise
            // nothing happens.
            if (classes.Count > 0 && ViewService.ShowModal("EditGroupView", data, "Создание группы") == DialogResult.OK)
            {
                // The new group gets -1 as its id, and its class and name are taken from the
                // dialog's data.
                var group = new DtoStudentGroup(-1, data.Group.SchoolClass.SchoolClassId, data.Group.GroupName, 0);
                lesson.CreatedGroups.Add(group);
                availableGroups.Add(group);
                // The current selection is read, extended and assigned back together with the
                // enlarged list, so the selector shows the new group already chosen.
                var groups = view.Groups;
                groups.Add(group);
                view.AvailableGroups = availableGroups;
                view.Groups = groups;
            }
        }

        private void collectInfo(DtoLessonInStudyPlan target)
        {
            target.SubjectHours = view.SelectedSubjectHours;
            target.Subject = view.Subject;
            target.Teacher = view.Teacher;
            target.LessonType = view.LessonType;
            target.Tariff = view.Tariff;
            target.AdvancedLearning = view.AdvLearning;
            // The profile is stored only with advanced learning, even if the combo still holds a
            // value.
            target.Profile = view.AdvLearning ? view.Profile : null;
            target.Groups = view.Groups;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                // A fresh DTO is validated, so the loaded lesson isn't changed before saving.
                var checkedLesson = new DtoLessonInStudyPlan();
                collectInfo(checkedLesson);
                DtoLessonInStudyPlanValidator.Validate(checkedLesson, errors);
            }
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            collectInfo(lesson);
            return lesson;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            isSettingData = true;
            lesson = (DtoLessonInStudyPlan) obj;
            // Id -1 marks a new lesson; for an existing lesson the hours can't be changed.
            view.SubjectHoursReadOnly = lesson.Id != -1;
            view.SubjectHours = lesson.AvailableSubjectHours;
            // Setting the hours fires SubjectHoursChanged, but isSettingData makes the handler do
            // nothing, so the subjects for the lesson's hours are loaded explicitly on the next
            // line.
            view.SelectedSubjectHours = lesson.SubjectHours;
            view.Subjects = subjects(lesson.SubjectHours);
            view.Subject = lesson.Subject;
            view.Teachers = WorkerService.GetWorkers();
            view.Teacher = lesson.Teacher;
            // Extern lessons are left out of the choice, and an unset lesson type defaults to
            // Lesson.
            view.LessonTypes = DictionaryService.GetEnum<LessonType, LessonTypeEx>().Where(t => t.Key != LessonType.Extern).ToList();
            view.LessonType = lesson.LessonType ?? LessonType.Lesson;
            view.Profiles = DictionaryService.GetEnum<AdvancedLearningType, AdvancedLearningTypeEx>();
            // AdvLearning is set before Profile because the AdvLearningChanged handler clears the
            // profile when advanced learning is off; setting the profile last keeps the lesson's
            // value.
            view.AdvLearning = lesson.AdvancedLearning;
            view.ProfileReadOnly = !lesson.AdvancedLearning;
            view.Profile = lesson.Profile;
            view.Tariff = lesson.Tariff;
            // A lesson without hours falls back to the first available hours to find the
            // parallel's groups; with no hours at all, null is passed.
            var hours = lesson.SubjectHours ?? (lesson.AvailableSubjectHours.Count > 0 ? lesson.AvailableSubjectHours[0] : null);
            availableGroups = new List<DtoStudentGroup>(StudentGroupService.GetForClassType(hours == null ? null : hours.ClassType));
            // Groups already created for this lesson are added unless present, so they stay
            // selectable when the same lesson is loaded again.
            availableGroups.AddRange(lesson.CreatedGroups.Where(g => !availableGroups.Contains(g)));
            view.AvailableGroups = availableGroups;
            view.Groups = lesson.Groups;
            isSettingData = false;
        }
    }
}
