/*
 * Builds the form for a new school class: four drop-down lists in a top panel, with the nested
 * class-properties view filling the rest. Validation errors appear beside each list under its
 * property name. The presenter fills the lists through the write-only properties and reads the
 * choices back through the nullable getters, which return null for an empty selection. Changing
 * the parallel raises ClassTypeChanged with the new value and then revalidates, while changing the
 * letter or the schedule only revalidates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using GUI.Core.Views.SchoolClass;
using Spring.WinForms.Events;

namespace GUI.Core.Views.NewSchoolClass
{
    /// <summary>
    /// A new school class: its parallel, a letter still free in it, the study schedule, the UKP it
    /// belongs to and its properties.
    /// </summary>
    public class NewSchoolClassView : EditableDocumentView, INewSchoolClassView
    {
        private readonly ComboBox classTypeComboBox = newComboBox();
        private readonly ComboBox letterComboBox = newComboBox();
        private readonly ComboBox scheduleComboBox = newComboBox();
        private readonly ComboBox ukpComboBox = newComboBox();
        private readonly SchoolClassPropertiesView propertiesView = new SchoolClassPropertiesView { Dock = DockStyle.Fill };

        public NewSchoolClassView()
        {
            var table = new Panel { Dock = DockStyle.Top, Height = 125 };
            addRow(table, "Параллель", classTypeComboBox);
            addRow(table, "Буква", letterComboBox);
            addRow(table, "Срок обучения", scheduleComboBox);
            addRow(table, "УКП", ukpComboBox);
            // Added before the top-docked table because docking lays out the last-added control
            // first: the table takes the top 125 pixels and the properties view fills what
            // remains.
            Controls.Add(propertiesView);
            Controls.Add(table);
            Size = new System.Drawing.Size(700, 520);
            errorProvider.BindControl("ClassType", classTypeComboBox);
            errorProvider.BindControl("Letter", letterComboBox);
            errorProvider.BindControl("Schedule", scheduleComboBox);
            errorProvider.BindControl("Ukp", ukpComboBox);
            classTypeComboBox.SelectedIndexChanged += classTypeChanged;
            letterComboBox.SelectedIndexChanged += delegate { FireValidate(); };
            scheduleComboBox.SelectedIndexChanged += delegate { FireValidate(); };
            Presenter = new NewSchoolClassViewPresenter(this);
        }

        private static ComboBox newComboBox()
        {
            // DropDownList allows only listed values, so each getter below sees either a list item
            // or null.
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
        }

        private static void addRow(Panel panel, string caption, Control control)
        {
            // Each row adds two controls, a label and the field, so Count / 2 is the index of the
            // row being added; the third row starts with 4 controls and lands at 8 + 2 * 28 = 64.
            int top = 8 + panel.Controls.Count / 2 * 28;
            panel.Controls.Add(new Label { Text = caption, AutoSize = true, Left = 8, Top = top + 3 });
            control.Left = 140;
            control.Top = top;
            panel.Controls.Add(control);
        }

        private void classTypeChanged(object sender, EventArgs e)
        {
            if (ClassTypeChanged != null)
                ClassTypeChanged(this, new EventArgs<ClassType?>(ClassType));
            FireValidate();
        }

        public IList<ClassTypeEx> ClassTypes
        {
            set
            {
                classTypeComboBox.DisplayMember = "Text";
                classTypeComboBox.DataSource = value;
                // Binding a non-empty list selects its first item; resetting to -1 leaves the
                // parallel unchosen, so ClassType reads null until the user picks one.
                classTypeComboBox.SelectedIndex = -1;
            }
        }

        public IList<string> Letters
        {
            // No DisplayMember is set, so the letters show as they are and Letter returns the
            // selected string or null.
            set { letterComboBox.DataSource = value; }
        }

        public IList<StudyingScheduleEx> Schedules
        {
            set
            {
                scheduleComboBox.DisplayMember = "Text";
                scheduleComboBox.DataSource = value;
            }
        }

        public IList<DtoUkp> Ukps
        {
            set
            {
                // Copies into a new list headed by an entry with Id 0, so the caller's list is
                // left unchanged; value must not be null, because AddRange rejects it.
                var ukps = new List<DtoUkp> { new DtoUkp(0, "нет") };
                ukps.AddRange(value);
                ukpComboBox.DisplayMember = "Text";
                ukpComboBox.DataSource = ukps;
            }
        }

        public event EventHandler<EventArgs<ClassType?>> ClassTypeChanged;

        public IEditableDocument SchoolClassPropertiesView
        {
            get { return propertiesView.Document; }
        }

        public ClassType? ClassType
        {
            get { return classTypeComboBox.SelectedItem == null ? (ClassType?) null : ((ClassTypeEx) classTypeComboBox.SelectedItem).Key; }
        }

        public string Letter
        {
            get { return (string) letterComboBox.SelectedItem; }
        }

        public StudyingSchedule? Schedule
        {
            get { return scheduleComboBox.SelectedItem == null ? (StudyingSchedule?) null : ((StudyingScheduleEx) scheduleComboBox.SelectedItem).Key; }
        }

        /// <summary>
        /// Null when the class belongs to no UKP.
        /// </summary>
        public DtoUkp Ukp
        {
            get
            {
                var ukp = (DtoUkp) ukpComboBox.SelectedItem;
                // Maps the Id 0 entry back to null, as it does an empty selection.
                return ukp == null || ukp.Id == 0 ? null : ukp;
            }
        }
    }
}
