/*
 * Shows the audit log and turns the user's actions into events for AuditLogViewPresenter, which
 * the constructor creates last, after every control and handler exists. The apply button packs the
 * filter controls into a DtoAuditFilter through CollectFilter. The export buttons pass either the
 * grid's selected rows or nothing, so the handler chooses the rows for the other two exports. Data
 * comes in through the write-only properties: Users and AuditEventTypes fill the filter lists,
 * Style and then Log rebuild the grid, and ClearLogEnabled turns the clear button on or off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using GUI.Core.Documents;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Views.AuditLogView
{
    /// <summary>
    /// The audit log: a filter (dates, user, event types, text, code), the log grid, and the
    /// export and clear buttons.
    /// </summary>
    public class AuditLogView : DocumentViewBase, IAuditLogView
    {
        private readonly BODataGridView grid = new BODataGridView { Dock = DockStyle.Fill, ReadOnly = true };
        /// <summary>
        /// Both date bounds start unticked, and an unticked picker gives no bound in CollectFilter,
        /// whatever date it shows.
        /// </summary>
        private readonly DateTimePicker dateFrom = new DateTimePicker { ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short, Width = 120 };
        private readonly DateTimePicker dateTo = new DateTimePicker { ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short, Width = 120 };
        private readonly ComboBox userComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
        private readonly CheckedListBox eventTypesListBox = new CheckedListBox { DisplayMember = "Text", Width = 200, Height = 60, CheckOnClick = true };
        private readonly TextBox textTextBox = new TextBox { Width = 150 };
        private readonly TextBox codeTextBox = new TextBox { Width = 100 };
        /// <summary>
        /// Kept as a field, unlike the other buttons, because ClearLogEnabled has to reach it after
        /// construction.
        /// </summary>
        private readonly Button clearButton = new Button { Text = "Очистить журнал", AutoSize = true };
        private ClassDisplayStyle style;

        public AuditLogView()
        {
            Size = new Size(800, 500);
            var filter = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            var applyButton = new Button { Text = "Применить", AutoSize = true };
            filter.Controls.AddRange(new Control[]
                                     {
                                         new Label { Text = "С", AutoSize = true }, dateFrom,
                                         new Label { Text = "По", AutoSize = true }, dateTo,
                                         new Label { Text = "Пользователь", AutoSize = true }, userComboBox,
                                         new Label { Text = "События", AutoSize = true }, eventTypesListBox,
                                         new Label { Text = "Текст", AutoSize = true }, textTextBox,
                                         new Label { Text = "Код", AutoSize = true }, codeTextBox,
                                         applyButton
                                     });
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            var exportSelectedButton = new Button { Text = "Экспорт выбранных", AutoSize = true };
            var exportFilteredButton = new Button { Text = "Экспорт по фильтру", AutoSize = true };
            var exportAllButton = new Button { Text = "Экспорт всех", AutoSize = true };
            buttons.Controls.AddRange(new Control[] { exportSelectedButton, exportFilteredButton, exportAllButton, clearButton });
            // The grid is added before the two panels, so it is docked last and fills only the
            // space left between the filter panel at the top and the button row at the bottom.
            Controls.Add(grid);
            Controls.Add(filter);
            Controls.Add(buttons);

            // Each handler raises its event only when something is subscribed, so a click that
            // comes before the presenter attaches does nothing.
            applyButton.Click += (sender, e) => { if (ApplyFilter != null) ApplyFilter(CollectFilter()); };
            exportSelectedButton.Click += (sender, e) => { if (ExportSelectedLog != null) ExportSelectedLog(grid.SelectedItems<DtoAuditLog>()); };
            exportFilteredButton.Click += (sender, e) => { if (ExportFilteredLog != null) ExportFilteredLog(); };
            exportAllButton.Click += (sender, e) => { if (ExportAllLog != null) ExportAllLog(); };
            clearButton.Click += (sender, e) => { if (ClearLog != null) ClearLog(); };
            Presenter = new AuditLogViewPresenter(this);
        }

        private DtoAuditFilter CollectFilter()
        {
            // A ticked picker gives its calendar day at midnight and an unticked one gives null;
            // for example, a picker showing 14:30 on some day gives that day at 00:00. The user is
            // null while nothing is picked. The event types are the AuditEventType values of the
            // checked entries, an empty list when none is ticked. The text and code are passed as
            // typed.
            return new DtoAuditFilter
                   {
                       DateFrom = dateFrom.Checked ? dateFrom.Value.Date : (DateTime?) null,
                       DateTo = dateTo.Checked ? dateTo.Value.Date : (DateTime?) null,
                       Username = userComboBox.SelectedItem as string,
                       AuditEventTypes = eventTypesListBox.CheckedItems.Cast<DtoAuditEventType>().Select(t => t.AuditEventType).ToList(),
                       ContainedText = textTextBox.Text,
                       IxmenexCode = codeTextBox.Text
                   };
        }

        public IList<DtoAuditLog> Log
        {
            set
            {
                // Each assignment replaces the data source, so the grid shows only the last list
                // given; the columns are then sized to their cells.
                grid.DataSource = new BODataSource<DtoAuditLog>(value, style);
                grid.AutoResizeColumnsLastColumnFill(DataGridViewAutoSizeColumnsMode.AllCells);
            }
        }

        /// <summary>
        /// Set before Log: the grid is built with it.
        /// </summary>
        public ClassDisplayStyle Style
        {
            set { style = value; }
        }

        /// <summary>
        /// The empty first entry means any user.
        /// </summary>
        public IList<string> Users
        {
            set
            {
                // Each assignment rebuilds the list from scratch, with the blank entry always at
                // index 0, ahead of the given names.
                userComboBox.Items.Clear();
                userComboBox.Items.Add(string.Empty);
                userComboBox.Items.AddRange(value.Cast<object>().ToArray());
            }
        }

        public IList<DtoAuditEventType> AuditEventTypes
        {
            set
            {
                // The list is replaced and every entry starts unticked, so no event type goes into
                // the filter until the user ticks it.
                eventTypesListBox.Items.Clear();
                eventTypesListBox.Items.AddRange(value.Cast<object>().ToArray());
            }
        }

        public bool ClearLogEnabled
        {
            set { clearButton.Enabled = value; }
        }

        public event Action<DtoAuditFilter> ApplyFilter;
        public event Action<IList<DtoAuditLog>> ExportSelectedLog;
        public event Action ExportFilteredLog;
        public event Action ExportAllLog;
        public event Action ClearLog;

        /// <summary>
        /// Null when the user cancels.
        /// </summary>
        public string GetFileName()
        {
            // The dialog is disposed on return. AddExtension with DefaultExt appends .txt when the
            // typed name has no extension.
            using (var dialog = new SaveFileDialog { Filter = "Текстовый файл|*.txt", DefaultExt = "txt", AddExtension = true })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        public void ShowMessage(string msg)
        {
            // The box is modal: the call returns only after the user closes it.
            MessageBox.Show(msg, "КИАСУО");
        }
    }
}
