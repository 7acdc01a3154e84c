/*
 * Form for copying study plans: a study year combo, a grid of that year's plans with check boxes,
 * and a read-only grid of the hours of the plan under the cursor. Picking a year raises
 * StudyYearChanged, and moving the cursor in the plan grid raises StudyPlanChanged. Both events go
 * to the presenter created in the constructor, and the lists reach the view only through the
 * write-only properties. The row under the cursor (StudyPlan) and the ticked rows
 * (CheckedStudyPlans) are independent, so a plan can be ticked without being the current one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudyPlan;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Views.StudyPlan.CopyStudyPlan
{
    /// <summary>
    /// Copying study plans: the plans of a chosen study year, ticked to be copied, and the hours of
    /// the plan the cursor is on.
    /// </summary>
    public class CopyStudyPlanView : CopyStudyPlanViewPrototype, ICopyStudyPlanView
    {
        private readonly ComboBox yearComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 140, Top = 8, Width = 200, DisplayMember = "YearText" };
        private readonly BODataGridView plansGrid = new BODataGridView { Left = 8, Top = 40, Width = 584, Height = 150, CheckBoxes = true, AllowUserToAddRows = false,
            MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        private readonly BODataGridView hoursGrid = new BODataGridView { Left = 8, Top = 198, Width = 584, Height = 150, ReadOnly = true, AllowUserToAddRows = false };
        private readonly ClassDisplayStyle plansStyle = new ClassDisplayStyle("Name:caption=Учебный план;r=true", "ClassNumber:caption=Параллель;r=true");
        /// <summary>
        /// Holds the subject-area dictionary for the hours grid's GroupSubject column. The column
        /// reads it through a lambda, so it sees the field's value when the lambda is called, not
        /// when the style was built.
        /// </summary>
        private IList<GroupSubjectEx> groupSubjects;

        public CopyStudyPlanView()
        {
            Size = new System.Drawing.Size(600, 356);
            Controls.AddRange(new Control[] { new Label { Text = "Учебный год", Left = 8, Top = 11, AutoSize = true }, yearComboBox, plansGrid, hoursGrid });
            yearComboBox.SelectedIndexChanged += delegate { if (StudyYearChanged != null) StudyYearChanged(this, EventArgs.Empty); };
            plansGrid.SelectionChanged += delegate { if (StudyPlanChanged != null) StudyPlanChanged(this, EventArgs.Empty); };
            Presenter = new CopyStudyPlanPresenter(this);
        }

        public DtoStudyYear StudyYear
        {
            get { return (DtoStudyYear) yearComboBox.SelectedItem; }
            set { yearComboBox.SelectedItem = value; }
        }

        public IList<DtoStudyYear> StudyYearList
        {
            set { yearComboBox.DataSource = value; }
        }

        public IList<DtoStudyPlanForClassPad> StudyPlanList
        {
            // A null list unbinds the grid; otherwise the plans are wrapped in a data source that
            // shows only the name and the parallel, both read-only.
            set { plansGrid.DataSource = value == null ? null : new BODataSource<DtoStudyPlanForClassPad>(value, plansStyle); }
        }

        public DtoStudyPlanForClassPad StudyPlan
        {
            get { return plansGrid.SelectedItem<DtoStudyPlanForClassPad>(); }
        }

        public IList<DtoSubjectHours> SubjectHoursList
        {
            set
            {
                // The style is rebuilt on each assignment; GroupSubject is shown as a dictionary
                // cell whose items come from groupSubjects, using Key as the value and Text as the
                // shown name.
                var style = new ClassDisplayStyle(new FieldDefinition("GroupSubject", "Предметная область", true, CellStyle.Dictionary, () => groupSubjects, "Key", "Text"),
                    "HoursFederal:caption=Федеральные часы;r=true", "HoursRegional:caption=Региональные часы;r=true", "HoursOu:caption=Школьные часы;r=true");
                hoursGrid.DataSource = value == null ? null : new BODataSource<DtoSubjectHours>(value, style);
            }
        }

        public IList<GroupSubjectEx> GroupSubjectList
        {
            set { groupSubjects = value; }
        }

        public IList<DtoStudyPlanForClassPad> CheckedStudyPlans
        {
            // Returns the plans whose check box is ticked, whatever row the cursor is on.
            get { return plansGrid.GetCheckedObjects<DtoStudyPlanForClassPad>(); }
        }

        public event EventHandler StudyPlanChanged;
        public event EventHandler StudyYearChanged;
    }
}
