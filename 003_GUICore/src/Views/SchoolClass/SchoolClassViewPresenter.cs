/*
 * Loads a school class by its id through the service and titles the card with the class's number,
 * letter and id. On the first load it builds five tab views, then loads each tab from its part of
 * the same dto. The dirty flags of the four editable tabs are followed through
 * childIsDirtyChanged, so the card is dirty while any of them is. Saving takes the properties,
 * education and groups tabs back into that dto, stores it through the service and keeps the
 * version the service returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO;
using Contracts.DTO.SchoolClass;
using Contracts.DTO.StudersPad;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using GUI.Core.Views.SchoolClass.Education;
using GUI.Core.Views.SchoolClass.Groups;
using GUI.Core.Views.SchoolClass.Lesson;

namespace GUI.Core.Views.SchoolClass
{
    /// <summary>
    /// Presenter of the school class card, loaded by the class's id: one tab each for the
    /// properties, pupils, education, groups and lessons. The tabs are built on the first load and
    /// refilled on reload; saving collects the editable tabs and stores the class.
    /// </summary>
    public class SchoolClassViewPresenter : EditableDocument
    {
        private readonly ISchoolClassView view;
        /// <summary>
        /// Kept from load to save; saving writes the tabs into this same object, so the parts not
        /// collected from tabs are sent back as loaded.
        /// </summary>
        private DtoSchoolClassView dto;
        private string title = "Класс";
        private IEditableDocument properties;
        private IDocument students;
        private IEditableDocument education;
        private IEditableDocument groups;
        private IEditableDocument lessons;

        public ISchoolClassService SchoolClassService { private get; set; }

        public SchoolClassViewPresenter(ISchoolClassView view) : base(view)
        {
            this.view = view;
        }

        public override string Title
        {
            get { return title; }
        }

        /// <summary>
        /// A new array on every read; the pupils tab is left out because it is a plain IDocument.
        /// All entries are null before the first load.
        /// </summary>
        private IEnumerable<IEditableDocument> editableTabs
        {
            get { return new[] { properties, education, groups, lessons }; }
        }

        private void childIsDirtyChanged(object sender, EventArgs e)
        {
            // The card is dirty when at least one editable tab is dirty.
            IsDirty = editableTabs.Any(d => d.IsDirty);
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The load argument must be a boxed long; any other type makes the cast throw.
            var id = (long) obj;
            dto = SchoolClassService.GetDtoSchoolClassView(id);
            if (dto == null)
                throw new IxmenexException("Класс не найден");
            // For number 5, letter "Б" and id 123 the title is "5 Б" followed by Utils.IdSeparator
            // and "123".
            title = dto.Number + " " + dto.Letter + Utils.IdSeparator + dto.SchoolClassId;

            view.SuspendLayout();
            // properties is null only before the first load, so the tabs are built once and reused
            // on every reload.
            if (properties == null)
            {
                var tabs = (ITabbedView) view;
                var propertiesView = new SchoolClassPropertiesView();
                properties = propertiesView.Document;
                tabs.AddTab("Свойства", propertiesView);
                var studentsView = new SchoolClassStudentListView();
                students = studentsView.Document;
                tabs.AddTab("Ученики", studentsView);
                var educationView = new SchoolClassEducationView();
                education = educationView.Document;
                tabs.AddTab("Обучение", educationView);
                var groupsView = new GroupsView();
                groups = groupsView.Document;
                tabs.AddTab("Группы", groupsView);
                var lessonView = new LessonView();
                lessons = lessonView.Document;
                tabs.AddTab("Занятия", lessonView);
            }
            // Unsubscribing before the tabs are loaded keeps their load-time changes from marking
            // the card dirty, and keeps a reload from subscribing twice.
            foreach (var tab in editableTabs)
                tab.IsDirtyChanged -= childIsDirtyChanged;

            properties.LoadDocument(dto.Properties);
            // The pupils tab gets a factory that builds the StudentList from the dto's grid rows,
            // not the list itself.
            students.LoadDocument(new Func<StudentList>(() => new StudentList(dto.StudentsBaseGrid, StudentType.NotChecked)));
            education.LoadDocument(dto.Education);
            groups.LoadDocument(dto.Groups);
            lessons.LoadDocument(dto.Lessons);

            foreach (var tab in editableTabs)
            {
                // Each tab is reset to clean and then subscribed exactly once, so later edits
                // reach childIsDirtyChanged.
                tab.IsDirty = false;
                tab.IsDirtyChanged += childIsDirtyChanged;
            }
            IsDirty = false;
            view.ResumeLayout();
        }

        /// <summary>
        /// A tab whose data is not valid stops the save with the tab's name; nothing is stored.
        /// </summary>
        public override object ReallySaveDocument()
        {
            // Tracks which tab is being saved so the message names it; the tabs are saved in the
            // order properties, education, groups.
            string tab = "Свойства";
            try
            {
                dto.Properties = (DtoSchoolClassProperties) properties.SaveDocument();
                tab = "Обучение";
                dto.Education = (DtoSchoolClassEducationLoad) education.SaveDocument();
                tab = "Группы";
                dto.Groups = (DtoSchoolClassGroups) groups.SaveDocument();
            }
            catch (IxmenexValidationException)
            {
                var msg = string.Format("Сохранение невозможно. Ошибки во вкладке : {0}", tab);
                view.ShowMessage(msg);
                // The new exception carries the message with the tab name and stops the save for
                // the caller.
                throw new IxmenexValidationException(msg);
            }
            // The service returns the stored version, which is kept in dto for the next save.
            dto.Version = SchoolClassService.SaveSchoolClass(dto);
            foreach (var editable in editableTabs)
                editable.IsDirty = false;
            IsDirty = false;
            return dto;
        }
    }
}
