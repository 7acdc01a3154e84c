/*
 * Edits a pedagogical council decision's optional date and its number, for embedding in other
 * order views, with CouncilDecisionViewPresenter created in the constructor. The settingData flag
 * is raised around each setter so that filling the fields from code does not ask for validation.
 * The date picker's check box carries whether there is a date at all.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;
using VelneLin;

namespace GUI.Core.Views.Orders.Student
{
    /// <summary>
    /// The pedagogical council's decision (date and number), embedded in the move orders' views.
    /// </summary>
    public class CouncilDecisionView : EditableDocumentView, ICouncilDecisionView
    {
        private readonly DateTimePicker dateTimePicker = new DateTimePicker();
        private readonly TextBox numberTextBox = new TextBox();
        /// <summary>
        /// True only while the DecisionDate or DecisionNumber setter runs.
        /// </summary>
        private bool settingData;

        public CouncilDecisionView()
        {
            Controls.Add(new Label { Text = "Решение педсовета от", Location = new Point(3, 6), AutoSize = true });
            dateTimePicker.SetBounds(3, 26, 100, 20);
            dateTimePicker.Format = DateTimePickerFormat.Short;
            dateTimePicker.ShowCheckBox = true;
            Controls.Add(new Label { Text = "№", Location = new Point(128, 29), AutoSize = true });
            numberTextBox.SetBounds(145, 26, 70, 20);
            Controls.Add(dateTimePicker);
            Controls.Add(numberTextBox);
            Size = new Size(240, 50);
            Presenter = new CouncilDecisionViewPresenter(this);
            errorProvider.BindControl("DecisionDate", dateTimePicker);
            errorProvider.BindControl("DecisionNumber", numberTextBox);
            // Only the user's edits ask for validation; the setters run before a decision is loaded.
            dateTimePicker.ValueChanged += delegate { if (!settingData) FireValidate(); };
            numberTextBox.TextChanged += delegate { if (!settingData) FireValidate(); };
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            // No grid of its own, so no display style.
            get { return null; }
        }

        public DateTime? DecisionDate
        {
            // Unchecked means no date; a checked value is cut to its date part.
            get { return dateTimePicker.Checked ? dateTimePicker.Value.Date : (DateTime?)null; }
            set
            {
                settingData = true;
                // Checked is set first; for null the old Value is kept but hidden behind the
                // cleared check box, and the getter returns null.
                dateTimePicker.Checked = value.HasValue;
                if (value.HasValue) dateTimePicker.Value = value.Value;
                settingData = false;
            }
        }

        public string DecisionNumber
        {
            get { return numberTextBox.Text; }
            set
            {
                settingData = true;
                numberTextBox.Text = value;
                settingData = false;
            }
        }

        protected override void ReadOnlyChanged()
        {
            // Both controls are disabled, not made read-only.
            dateTimePicker.Enabled = numberTextBox.Enabled = !readOnly;
        }
    }
}
