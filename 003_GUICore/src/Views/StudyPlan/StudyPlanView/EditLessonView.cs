/*
 * Form for editing a regular lesson of a study plan. It lays out a column of labelled combos
 * (hours, subject, teacher, lesson type, profile), two check boxes, a Selector of student groups
 * and a button for creating a group. Hours and subject changes raise their events before
 * revalidating, teacher and lesson type only revalidate, advanced learning raises
 * AdvLearningChanged without validating, and the button raises CreateGroup. Selections are
 * restored through FormFields.Select with a matching rule per list, and the presenter built last
 * in the constructor does the loading and saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudyPlan;
using GUI.Core.Controls;
using GUI.Core.Documents;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    /// <summary>
    /// A lesson of a study plan: its hours, subject, teacher, kind, tariffication, advanced
    /// learning with its profile, and the groups that take it.
    /// </summary>
    public class EditLessonView : EditableDocumentView, IEditLessonView
    {
        /// <summary>
        /// All combos come from combo() at x=140 with the given top; the rows are 28 pixels apart,
        /// starting at 8.
        /// </summary>
        private readonly ComboBox hoursComboBox = combo(8, "GroupSubjectText");
        private readonly ComboBox subjectComboBox = combo(36, "Subject");
        private readonly ComboBox teacherComboBox = combo(64, "LongFio");
        private readonly ComboBox lessonTypeComboBox = combo(92, "Text");
        private readonly ComboBox profileComboBox = combo(120, "Text");
        /// <summary>
        /// Both check boxes share the row below the profile combo.
        /// </summary>
        private readonly CheckBox tariffCheckBox = new CheckBox { Text = "Тарифицируется", Left = 140, Top = 148, AutoSize = true };
        private readonly CheckBox advLearningCheckBox = new CheckBox { Text = "Углубленно", Left = 280, Top = 148, AutoSize = true };
        private readonly Selector<DtoStudentGroup> groupSelector = new Selector<DtoStudentGroup>
            {
                Left = 8, Top = 176, Width = 584, Height = 200, AllObjectsTitle = "Группы параллели", SelectedObjectsTitle = "Группы занятия",
                AllObjectsDisplayStyle = new ClassDisplayStyle("Text:Caption=Группа;r"), SelectedObjectsDisplayStyle = new ClassDisplayStyle("Text:Caption=Группа;r")
            };

        public EditLessonView()
        {
            Size = new System.Drawing.Size(600, 420);
            // The button sits below the group selector, which ends at 176+200=376.
            var createGroupButton = new Button { Text = "Создать группу", Left = 8, Top = 384, Width = 140 };
            Controls.AddRange(new Control[]
                {
                    label("Часы", 8), hoursComboBox, label("Предмет", 36), subjectComboBox, label("Учитель", 64), teacherComboBox,
                    label("Тип занятия", 92), lessonTypeComboBox, label("Профиль", 120), profileComboBox, tariffCheckBox, advLearningCheckBox,
                    groupSelector, createGroupButton
                });
            // Error keys for validation messages; the profile and the two check boxes have none.
            errorProvider.BindControl("SubjectHours", hoursComboBox);
            errorProvider.BindControl("Subject", subjectComboBox);
            errorProvider.BindControl("Teacher", teacherComboBox);
            errorProvider.BindControl("LessonType", lessonTypeComboBox);
            errorProvider.BindControl("Groups", groupSelector);
            hoursComboBox.SelectedIndexChanged += delegate
                {
                    if (SubjectHoursChanged != null) SubjectHoursChanged(this, new EventArgs<DtoSubjectHours>(SelectedSubjectHours));
                    FireValidate();
                };
            subjectComboBox.SelectedIndexChanged += delegate
                {
                    if (SubjectChanged != null) SubjectChanged(this, new EventArgs<DtoSubject>(Subject));
                    FireValidate();
                };
            // No validation here: the presenter answers by enabling or clearing the profile.
            advLearningCheckBox.CheckedChanged += delegate { if (AdvLearningChanged != null) AdvLearningChanged(this, new EventArgs<bool>(AdvLearning)); };
            teacherComboBox.SelectedIndexChanged += delegate { FireValidate(); };
            lessonTypeComboBox.SelectedIndexChanged += delegate { FireValidate(); };
            createGroupButton.Click += delegate { if (CreateGroup != null) CreateGroup(this, EventArgs.Empty); };
            Presenter = new EditLessonViewPresenter(this);
        }

        private static ComboBox combo(int top, string displayMember)
        {
            // The drop-down list style lets the user pick only items from the bound list, never
            // type free text.
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 140, Top = top, Width = 300, DisplayMember = displayMember };
        }

        private static Label label(string text, int top)
        {
            // Labels are moved 3 pixels down to line up with the combo beside them; for example,
            // the hours label for top 8 sits at 11.
            return new Label { Text = text, Left = 8, Top = top + 3, AutoSize = true };
        }

        public bool SubjectHoursReadOnly { set { hoursComboBox.Enabled = !value; } }

        /// <summary>
        /// Binds a copy of the list, so later changes to the caller's list are not seen; null
        /// unbinds the combo.
        /// </summary>
        public IList<DtoSubjectHours> SubjectHours { set { hoursComboBox.DataSource = value == null ? null : new List<DtoSubjectHours>(value); } }

        public DtoSubjectHours SelectedSubjectHours
        {
            get { return (DtoSubjectHours) hoursComboBox.SelectedItem; }
            // Hours are matched by reference, so the value must be an item of the list given to
            // SubjectHours.
            set { FormFields.Select(hoursComboBox, o => ReferenceEquals(o, value)); }
        }

        public IList<DtoSubject> Subjects { set { subjectComboBox.DataSource = value; } }

        public DtoSubject Subject
        {
            get { return (DtoSubject) subjectComboBox.SelectedItem; }
            set { FormFields.Select(subjectComboBox, o => value != null && ((DtoSubject) o).Id == value.Id); }
        }

        public bool Tariff
        {
            get { return tariffCheckBox.Checked; }
            set { tariffCheckBox.Checked = value; }
        }

        public bool AdvLearning
        {
            get { return advLearningCheckBox.Checked; }
            set { advLearningCheckBox.Checked = value; }
        }

        public AdvancedLearningType? Profile
        {
            // Null while nothing is selected.
            get { return profileComboBox.SelectedItem == null ? (AdvancedLearningType?) null : ((AdvancedLearningTypeEx) profileComboBox.SelectedItem).Key; }
            // The key is lifted to nullable for the comparison, so a null value matches no item.
            set { FormFields.Select(profileComboBox, o => (AdvancedLearningType?) ((AdvancedLearningTypeEx) o).Key == value); }
        }

        public IList<AdvancedLearningTypeEx> Profiles { set { profileComboBox.DataSource = value; } }

        /// <summary>
        /// True disables the profile combo; the presenter sets it whenever advanced learning is
        /// off.
        /// </summary>
        public bool ProfileReadOnly { set { profileComboBox.Enabled = !value; } }

        public IList<DtoWorker> Teachers { set { teacherComboBox.DataSource = value; } }

        public DtoWorker Teacher
        {
            get { return (DtoWorker) teacherComboBox.SelectedItem; }
            // Teachers are matched by WorkerId rather than by reference.
            set { FormFields.Select(teacherComboBox, o => value != null && ((DtoWorker) o).WorkerId == value.WorkerId); }
        }

        public IList<LessonTypeEx> LessonTypes { set { lessonTypeComboBox.DataSource = value; } }

        public LessonType? LessonType
        {
            get { return lessonTypeComboBox.SelectedItem == null ? (LessonType?) null : ((LessonTypeEx) lessonTypeComboBox.SelectedItem).Key; }
            set { FormFields.Select(lessonTypeComboBox, o => (LessonType?) ((LessonTypeEx) o).Key == value); }
        }

        public event EventHandler CreateGroup;
        public event EventHandler<EventArgs<bool>> AdvLearningChanged;
        public event EventHandler<EventArgs<DtoSubject>> SubjectChanged;
        public event EventHandler<EventArgs<DtoSubjectHours>> SubjectHoursChanged;

        /// <summary>
        /// The groups offered in the selector; Groups is the subset chosen for the lesson.
        /// </summary>
        public IList<DtoStudentGroup> AvailableGroups { set { groupSelector.AllObjects = value; } }

        public IList<DtoStudentGroup> Groups
        {
            get { return groupSelector.SelectedObjects; }
            set { groupSelector.SelectedObjects = value; }
        }
    }
}
