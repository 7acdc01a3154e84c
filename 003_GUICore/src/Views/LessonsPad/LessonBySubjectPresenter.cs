/*
 * Grid of the lessons taught in one subject, loaded by subject id, with the title taken from the
 * first lesson. Double-clicking a row fetches that lesson's study plan, gives its subject hours
 * the GroupSubject dictionary, and opens the extern or the regular edit dialog. On OK the lesson
 * is saved and the grid reloaded. Two dictionary columns get their items from DictionaryService
 * through delegates, so that service must be set before the grid needs them.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.LessonsPad;
using Contracts.DTO.StudyPlan;
using Contracts.Services;
using GUI.Core.Services;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.LessonsPad
{
    public class LessonBySubjectPresenter : BaseGridViewPresenter<DtoLessonBySubject>
    {
        public IStudyPlanService StudyPlanService { private get; set; }

        public IOuService OuService { private get; set; }

        public IDictionaryService DictionaryService { private get; set; }

        public override IBaseGridView<DtoLessonBySubject> View
        {
            set
            {
                // The base setter runs first; then the toolbar is hidden and the double-click
                // handler attached.
                base.View = value;
                value.ToolbarVisible = false;
                value.DoubleClickReactionNeeded += OnDoubleClick;
            }
        }

        private void OnDoubleClick(object sender, EventArgs<DtoLessonBySubject> e)
        {
            DtoLessonInStudyPlan studyPlan = StudyPlanService.GetLessonInStudyPlan(e.Data.LessonId);
            // The hours come without the subject areas' dictionary, which their text needs.
            var groupSubjects = DictionaryService.GetEnum<GroupSubject, GroupSubjectEx>();
            foreach (DtoSubjectHours subjectHours in studyPlan.AvailableSubjectHours)
                subjectHours.GroupSubjects = groupSubjects;
            string viewName;
            // Extern lessons have their own edit view; every other LessonType uses the regular
            // one.
            if (studyPlan.LessonType == Contracts.DTO.Dictionaries.LessonType.Extern)
                viewName = "EditExternLessonView";
            else
                viewName = "EditLessonView";
            // Only OK saves. After any other result, the dialog's edits remain only in the locally
            // fetched studyPlan and are dropped.
            if (ViewService.ShowModal(viewName, studyPlan, "Редактирование занятия") == System.Windows.Forms.DialogResult.OK)
            {
                StudyPlanService.SaveLesson(studyPlan);
                // Reloading refetches the lessons so the grid shows the saved values.
                ReloadDocument();
            }
        }

        public LessonBySubjectPresenter()
        {
            // Used until a load finds at least one lesson.
            title = "Занятия";
            // Dotted paths read nested properties of each row. The two dictionary columns show
            // each item's Text for the row's value matched by Key.
            Style = new ClassDisplayStyle(
                new FieldDefinition("Subject.Subject", "Предмет", true),
                new FieldDefinition("Teacher.Fio.ShortFio", "Учитель", true),
                new FieldDefinition("Lesson.GroupToDisplay", "Группы", true),
                new FieldDefinition("Subject.GroupSubject", "Базовый предмет", true, CellStyle.Dictionary, DictionarySourceDelegateForGroupSubject, "Key", "Text"),
                new FieldDefinition("Lesson.HoursToDisplay", Contracts.DTO.WorkerCard.DtoLesson.HoursLegend, true),
                new FieldDefinition("DeepStudy", "Углубленно", true),
                new FieldDefinition("DeepStudyType", "Профиль", true, CellStyle.Dictionary, DictionarySourceDelegate, "Key", "Text"));
        }

        /// <summary>
        /// Supplies the items for the base-subject column.
        /// </summary>
        private System.Collections.IEnumerable DictionarySourceDelegateForGroupSubject()
        {
            return DictionaryService.GetEnum<GroupSubject, GroupSubjectEx>();
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The argument must be a boxed long subject id.
            long subjectId = (long) obj;
            IList<DtoLessonBySubject> lessons = OuService.GetLessonsForSubject(subjectId);
            // An empty list keeps the default title.
            if (lessons.Count > 0)
                title = lessons[0].Subject.Subject;
            // The base load is given the fetched list rather than the id.
            base.ReallyLoadDocument(lessons);
        }

        private System.Collections.IEnumerable DictionarySourceDelegate()
        {
            // Supplies the items for the profile column.
            return DictionaryService.GetEnum<AdvancedLearningType, AdvancedLearningTypeEx>();
        }
    }
}
