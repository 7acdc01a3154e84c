/*
 * Form for editing an extern lesson of a study plan: which hours it counts against, its subject,
 * its study period type and which externs of the parallel take it. The Selector shows the
 * available externs on one side and the chosen ones on the other, both by full name. Changing the
 * hours raises SubjectHoursChanged with the new selection and revalidates, and changing the
 * subject revalidates. Errors are keyed SubjectHours, Subject and Students; the study period combo
 * has no error key and starts no validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolClass;
using Contracts.DTO.StudyPlan;
using GUI.Core.Controls;
using GUI.Core.Documents;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    /// <summary>
    /// An extern lesson of a study plan: its hours, subject, study periods and the externs who
    /// take it.
    /// </summary>
    public class EditExternLessonView : EditableDocumentView, IEditExternLessonView
    {
        private readonly ComboBox hoursComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 140, Top = 8, Width = 300, DisplayMember = "GroupSubjectText" };
        private readonly ComboBox subjectComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 140, Top = 36, Width = 300, DisplayMember = "Subject" };
        private readonly ComboBox periodComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 140, Top = 64, Width = 300, DisplayMember = "Text" };
        private readonly Selector<DtoStudentInLesson> studentSelector = new Selector<DtoStudentInLesson>
            {
                Left = 8, Top = 92, Width = 584, Height = 220, AllObjectsTitle = "Экстернатники параллели", SelectedObjectsTitle = "Ученики занятия",
                AllObjectsDisplayStyle = new ClassDisplayStyle("StudentFio.LongFio:Caption=ФИО;r"),
                SelectedObjectsDisplayStyle = new ClassDisplayStyle("StudentFio.LongFio:Caption=ФИО;r")
            };

        public EditExternLessonView()
        {
            Size = new System.Drawing.Size(600, 320);
            Controls.AddRange(new Control[]
                {
                    new Label { Text = "Часы", Left = 8, Top = 11, AutoSize = true }, hoursComboBox,
                    new Label { Text = "Предмет", Left = 8, Top = 39, AutoSize = true }, subjectComboBox,
                    new Label { Text = "Периоды обучения", Left = 8, Top = 67, AutoSize = true }, periodComboBox, studentSelector
                });
            errorProvider.BindControl("SubjectHours", hoursComboBox);
            errorProvider.BindControl("Subject", subjectComboBox);
            errorProvider.BindControl("Students", studentSelector);
            hoursComboBox.SelectedIndexChanged += delegate
                {
                    // The event carries SelectedSubjectHours as read right after the change.
                    if (SubjectHoursChanged != null) SubjectHoursChanged(this, new EventArgs<DtoSubjectHours>(SelectedSubjectHours));
                    FireValidate();
                };
            subjectComboBox.SelectedIndexChanged += delegate { FireValidate(); };
            Presenter = new EditExternLessonViewPresenter(this);
        }

        /// <summary>
        /// True disables the hours combo, so the hours can't be changed.
        /// </summary>
        public bool SubjectHoursReadOnly { set { hoursComboBox.Enabled = !value; } }

        /// <summary>
        /// The combo is bound to a copy of the list, so later changes to the caller's list do not
        /// reach it; null unbinds it.
        /// </summary>
        public IList<DtoSubjectHours> SubjectHours { set { hoursComboBox.DataSource = value == null ? null : new List<DtoSubjectHours>(value); } }

        public DtoSubjectHours SelectedSubjectHours
        {
            get { return (DtoSubjectHours) hoursComboBox.SelectedItem; }
            // Hours are matched by reference, so the value must be one of the objects in the bound
            // list, not an equal copy.
            set { FormFields.Select(hoursComboBox, o => ReferenceEquals(o, value)); }
        }

        public IList<StudyPeriodTypeEx> StudyPeriodTypes { set { periodComboBox.DataSource = value; } }

        public StudyPeriodType StudyPeriodType
        {
            // With nothing selected this returns the enum's default value rather than null, so an
            // unset period can't be told from that value.
            get { return periodComboBox.SelectedItem == null ? default(StudyPeriodType) : ((StudyPeriodTypeEx) periodComboBox.SelectedItem).Key; }
            set { FormFields.Select(periodComboBox, o => ((StudyPeriodTypeEx) o).Key == value); }
        }

        public IList<DtoSubject> Subjects { set { subjectComboBox.DataSource = value; } }

        public DtoSubject Subject
        {
            get { return (DtoSubject) subjectComboBox.SelectedItem; }
            // Subjects are matched by Id, so an equal subject from another source is still found;
            // with null the predicate matches no item.
            set { FormFields.Select(subjectComboBox, o => value != null && ((DtoSubject) o).Id == value.Id); }
        }

        public IList<DtoStudentInLesson> AllStudents { set { studentSelector.AllObjects = value; } }

        public IList<DtoStudentInLesson> SelectedStudents
        {
            get { return studentSelector.SelectedObjects; }
            set { studentSelector.SelectedObjects = value; }
        }

        public event EventHandler<EventArgs<DtoSubjectHours>> SubjectHoursChanged;
    }
}
