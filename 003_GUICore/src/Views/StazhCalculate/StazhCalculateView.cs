/*
 * Lets the user recount workers' lengths of service to a date. A top row holds the date picker,
 * four checkboxes for the kinds of length and the calculate button, with a grid of workers below.
 * The properties map directly onto these controls for the presenter. The button raises Calculate
 * and then redraws the grid so recounted values appear. The picker's checkbox turns the date into
 * null, and validation errors named DateCalculate are shown on the picker.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.StazhCalculate;
using GUI.Core.Documents;

namespace GUI.Core.Views.StazhCalculate
{
    /// <summary>
    /// The length-of-service calculation: the date and the kinds of length to recount above, the
    /// workers with their lengths below. "Рассчитать" recounts the chosen kinds to the date.
    /// </summary>
    public class StazhCalculateView : EditableDocumentView, IStazhCalculateView
    {
        private readonly DateTimePicker datePicker = new DateTimePicker { ShowCheckBox = true, Format = DateTimePickerFormat.Short, Width = 150 };
        private readonly CheckBox totalCheckBox = new CheckBox { Text = "Общий", AutoSize = true, Checked = true };
        private readonly CheckBox uninterruptedCheckBox = new CheckBox { Text = "Непрерывный", AutoSize = true, Checked = true };
        private readonly CheckBox extraPaidCheckBox = new CheckBox { Text = "На надбавку", AutoSize = true, Checked = true };
        private readonly CheckBox pedagogCheckBox = new CheckBox { Text = "Педагогический", AutoSize = true, Checked = true };
        private readonly Button calculateButton = new Button { Text = "Рассчитать", AutoSize = true };
        /// <summary>
        /// The grid holds its own document; the worker list is loaded into it and read back from
        /// its DataList.
        /// </summary>
        private readonly BaseGridView<DtoStazhCalculate, StazhCalculateGridViewPresenter> grid = new BaseGridView<DtoStazhCalculate, StazhCalculateGridViewPresenter> { Dock = DockStyle.Fill };

        public StazhCalculateView()
        {
            Size = new Size(900, 600);
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[]
                {
                    new Label { Text = "Рассчитать на дату", AutoSize = true, Margin = new Padding(3, 8, 3, 3) }, datePicker,
                    totalCheckBox, uninterruptedCheckBox, extraPaidCheckBox, pedagogCheckBox, calculateButton
                });
            // The Fill grid is added before the Top panel, so the panel docks first and the grid
            // fills only the space below it.
            Controls.Add(grid);
            Controls.Add(top);
            errorProvider.BindControl("DateCalculate", datePicker);
            calculateButton.Click += (sender, e) =>
                {
                    if (Calculate != null) Calculate(this, EventArgs.Empty);
                    // Calculate handlers run synchronously, so the grid is redrawn after the
                    // recount has changed its rows.
                    grid.InvalidateGrid();
                };
            Presenter = new StazhCalculateViewPresenter(this);
        }

        public IList<DtoStazhCalculate> AllWorkerList
        {
            get { return grid.DataList; }
            // Setting loads the list through the grid's document rather than only replacing the
            // grid's data.
            set { grid.Document.LoadDocument(value); }
        }

        public DateTime? DateCalculate
        {
            // An unchecked picker gives null; Date drops the time of day.
            get { return datePicker.Checked ? datePicker.Value.Date : (DateTime?) null; }
            set
            {
                // A null value only unchecks the picker and leaves its Value as it was, since the
                // picker cannot hold null.
                datePicker.Checked = value != null;
                if (value != null) datePicker.Value = value.Value;
            }
        }

        public bool Pedagog
        {
            get { return pedagogCheckBox.Checked; }
            set { pedagogCheckBox.Checked = value; }
        }

        public bool Uninterrupted
        {
            get { return uninterruptedCheckBox.Checked; }
            set { uninterruptedCheckBox.Checked = value; }
        }

        public bool ExtraPaid
        {
            get { return extraPaidCheckBox.Checked; }
            set { extraPaidCheckBox.Checked = value; }
        }

        public bool Total
        {
            get { return totalCheckBox.Checked; }
            set { totalCheckBox.Checked = value; }
        }

        public event EventHandler Calculate;
    }
}
