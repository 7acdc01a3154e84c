using System;
using System.Drawing;
using System.Windows.Forms;

namespace GUI.Core.Views.Worker
{
    /// <summary>
    /// Lays out the worker card's pages that hold several grids (each grid under its caption, in
    /// rows of equal height) and the card's editing dialogs (a caption beside each field, placed
    /// by hand so that the error marks stay beside their fields).
    /// </summary>
    internal static class WorkerPages
    {
        /// <summary>
        /// Places the fields one under another, each after its caption, and sizes the dialog.
        /// </summary>
        public static void Rows(Control dialog, params object[] captionsAndFields)
        {
            int top = 10;
            for (int i = 0; i < captionsAndFields.Length; i += 2)
            {
                var field = (Control) captionsAndFields[i + 1];
                dialog.Controls.Add(new Label { Text = (string) captionsAndFields[i], AutoSize = true, Location = new Point(5, top + 3) });
                field.Location = new Point(180, top);
                dialog.Controls.Add(field);
                top += 28;
            }
            dialog.Size = new Size(440, top + 5);
        }

        public static ComboBox Combo()
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220, DisplayMember = "Text" };
        }

        public static DateTimePicker Date()
        {
            return new DateTimePicker { ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short, Width = 220 };
        }

        public static TextBox Text()
        {
            return new TextBox { Width = 220 };
        }

        public static DateTime? GetDate(DateTimePicker picker)
        {
            return picker.Checked ? picker.Value.Date : (DateTime?) null;
        }

        public static void SetDate(DateTimePicker picker, DateTime? value)
        {
            picker.Checked = value != null;
            if (value != null) picker.Value = value.Value;
        }

        /// <summary>
        /// Every change of the dialog's fields asks for its check.
        /// </summary>
        public static void OnChange(Action validate, params Control[] fields)
        {
            foreach (var field in fields)
            {
                field.TextChanged += (sender, e) => validate();
                var picker = field as DateTimePicker;
                if (picker != null) picker.ValueChanged += (sender, e) => validate();
            }
        }

        public static Control Stack(Control[] grids, string[] captions)
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = grids.Length };
            for (int i = 0; i < grids.Length; i++)
            {
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / grids.Length));
                var box = new GroupBox { Text = captions[i], Dock = DockStyle.Fill };
                grids[i].Dock = DockStyle.Fill;
                box.Controls.Add(grids[i]);
                table.Controls.Add(box, 0, i);
            }
            return table;
        }
    }
}
