/*
 * A WinForms screen for state reports, with a report drop-down, a date picker, a checked list of
 * educational institutions, and generate and validate buttons. The constructor lays out the
 * controls and then creates a GosReportViewPresenter for itself. The presenter fills the lists
 * through the setters, reads the user's choices back through the getters, and listens to the two
 * button events. The view forwards clicks and stores values; it builds no report itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Reports
{
    /// <summary>State reports: the OUs, the report and its date; generate, and validate the 2009 ones.</summary>
    public class GosReportView : DocumentViewBase, IGosReportView
    {
        private readonly OuCheckList ous = new OuCheckList { Dock = DockStyle.Fill };
        /// <summary>
        /// DisplayMember "Key" shows the string half of each KeyValuePair that ReportList adds,
        /// while the ReportType travels along as its Value.
        /// </summary>
        private readonly ComboBox reports = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300, DisplayMember = "Key" };
        private readonly DateTimePicker date = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
        private readonly Button generate = new Button { Text = "Сформировать", AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText };
        private readonly Button validate = new Button { Text = "Проверить", AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText };

        public GosReportView()
        {
            Size = new Size(700, 450);
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[]
                {
                    new Label { Text = "Отчет", AutoSize = true, Anchor = AnchorStyles.Left }, reports,
                    new Label { Text = "Дата", AutoSize = true, Anchor = AnchorStyles.Left }, date, generate, validate
                });
            // The click is raised only when a handler is attached; with none, pressing the button
            // does nothing.
            generate.Click += (sender, e) => { if (GeneratePressed != null) GeneratePressed(); };
            validate.Click += (sender, e) => { if (ValidatePressed != null) ValidatePressed(); };
            // The control added last is docked first. So the button row goes to the very top, the
            // label sits under it, and the list fills the rest.
            Controls.Add(ous);
            Controls.Add(new Label { Text = "Образовательные учреждения", Dock = DockStyle.Top });
            Controls.Add(top);
            Presenter = new GosReportViewPresenter(this);
        }

        public bool Reports2009
        {
            // Only the validate button's visibility depends on this; the report list and the
            // generate button are unaffected.
            set { validate.Visible = value; }
        }

        public IList<DtoOu> OuAllList
        {
            set { ous.All = value; }
        }

        public IList<DtoOu> OuSelectedList
        {
            get { return ous.Selected; }
            set { ous.Selected = value; }
        }

        public IList<KeyValuePair<string, ReportType>> ReportList
        {
            set
            {
                // Setting the list replaces every entry and then selects the first, so
                // SelectedReport is non-null whenever the list has items; an empty list leaves
                // nothing selected.
                reports.Items.Clear();
                foreach (var pair in value) reports.Items.Add(pair);
                if (reports.Items.Count > 0) reports.SelectedIndex = 0;
            }
        }

        public ReportType? SelectedReport
        {
            // Unboxes the selected KeyValuePair and returns its ReportType, or null when no entry
            // is selected.
            get { return reports.SelectedItem == null ? (ReportType?)null : ((KeyValuePair<string, ReportType>)reports.SelectedItem).Value; }
        }

        public event Action GeneratePressed;
        public event Action ValidatePressed;

        public Bitmap GenerateButtonIcon
        {
            set { generate.Image = value; }
        }

        public Bitmap ValidateButtonIcon
        {
            set { validate.Image = value; }
        }

        public DateTime Date
        {
            // Only the calendar day is returned, so a picker holding 14:30 on some day reads back
            // as midnight of that day.
            get { return date.Value.Date; }
            set { date.Value = value; }
        }
    }
}
