/*
 * A WinForms input form for the movement report, with a begin and end date, three boxes for the
 * kinds of classes, a checked list of institutions and a generate button. The constructor lays out
 * the controls and creates a MovementReportViewPresenter. That presenter sets the defaults through
 * these properties and reads them back when GeneratePressed fires. Every property passes straight
 * through to one control, and the view holds no other state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO;
using GUI.Core.Documents;

namespace GUI.Core.Views.Reports
{
    /// <summary>The movement report's inputs and its generate button.</summary>
    public class MovementReportView : DocumentViewBase, IMovementReportView
    {
        private readonly OuCheckList ous = new OuCheckList { Dock = DockStyle.Fill };
        private readonly DateTimePicker beginDate = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
        private readonly DateTimePicker endDate = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
        private readonly CheckBox corClass = new CheckBox { Text = "Коррекционные", AutoSize = true };
        private readonly CheckBox dayClass = new CheckBox { Text = "Дневные", AutoSize = true };
        private readonly CheckBox evnClass = new CheckBox { Text = "Вечерние", AutoSize = true };

        public MovementReportView()
        {
            Size = new Size(700, 400);
            // The button lives only in this local; nothing but its Click handler refers to it
            // afterwards.
            var generate = new Button { Text = "Сформировать", AutoSize = true };
            // GeneratePressed is raised only when a handler is attached.
            generate.Click += (sender, e) => { if (GeneratePressed != null) GeneratePressed(); };
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[]
                {
                    new Label { Text = "Период с", AutoSize = true, Anchor = AnchorStyles.Left }, beginDate,
                    new Label { Text = "по", AutoSize = true, Anchor = AnchorStyles.Left }, endDate,
                    corClass, dayClass, evnClass, generate
                });
            // Added first, the list fills what remains after the label and the button row, which
            // are added later and so are docked first, at the top.
            Controls.Add(ous);
            Controls.Add(new Label { Text = "Образовательные учреждения", Dock = DockStyle.Top });
            Controls.Add(top);
            Presenter = new MovementReportViewPresenter(this);
        }

        public IList<DtoOu> OuAllList { set { ous.All = value; } }
        public IList<DtoOu> OuSelectedList { get { return ous.Selected; } set { ous.Selected = value; } }
        /// <summary>
        /// Both date getters drop the time of day, so the period is handed on as whole days from
        /// midnight to midnight.
        /// </summary>
        public DateTime BeginDate { get { return beginDate.Value.Date; } set { beginDate.Value = value; } }
        public DateTime EndDate { get { return endDate.Value.Date; } set { endDate.Value = value; } }
        /// <summary>
        /// Each class-kind box maps one-to-one to a flag, and any mix of them may be checked.
        /// </summary>
        public bool CorClass { get { return corClass.Checked; } set { corClass.Checked = value; } }
        public bool DayClass { get { return dayClass.Checked; } set { dayClass.Checked = value; } }
        public bool EvnClass { get { return evnClass.Checked; } set { evnClass.Checked = value; } }
        public event Action GeneratePressed;
    }
}
