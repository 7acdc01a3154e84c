using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Controls
{
    /// <summary>
    /// Builds the plain views' forms: pages that hold several grids (each grid under its caption, in
    /// rows of equal height) and editing forms (a caption beside each field, placed by hand so that
    /// the error marks stay beside their fields), their fields, nullable dates and events.
    /// </summary>
    internal static class FormFields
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

        /// <summary>
        /// Adds a caption at the left given and the field (if any) beside it at the row's top.
        /// </summary>
        public static void Field(Control form, int top, int captionLeft, string caption, int fieldLeft, Control field)
        {
            form.Controls.Add(new Label { Text = caption, AutoSize = true, Location = new Point(captionLeft, top + 3) });
            if (field == null) return;
            field.Location = new Point(fieldLeft, top);
            form.Controls.Add(field);
        }

        /// <summary>
        /// Places the fields one under another, each after its caption, from the form's top.
        /// </summary>
        public static void Column(Control form, int fieldLeft, params object[] captionsAndFields)
        {
            for (int i = 0; i < captionsAndFields.Length; i += 2)
            {
                Field(form, 10 + i / 2 * 30, 10, (string) captionsAndFields[i], fieldLeft, (Control) captionsAndFields[i + 1]);
            }
        }

        public static ComboBox Combo()
        {
            return Combo(220);
        }

        public static ComboBox Combo(int width)
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = width, DisplayMember = "Text" };
        }

        /// <summary>
        /// The sexes as items of the combo, shown as the parent editor names them.
        /// </summary>
        public static void SexItems(ComboBox comboBox)
        {
            comboBox.Items.AddRange(Enum.GetValues(typeof(Sex)).Cast<object>().ToArray());
            comboBox.FormattingEnabled = true;
            comboBox.Format += (sender, e) => e.Value = (Sex)e.ListItem == Sex.Male ? "муж" : "жен";
        }

        /// <summary>
        /// Selects the item of the combo box's list equal to the value, or nothing.
        /// </summary>
        public static void Select(ComboBox comboBox, Func<object, bool> isValue)
        {
            var list = comboBox.DataSource as System.Collections.IList;
            comboBox.SelectedIndex = list == null ? -1 : list.Cast<object>().ToList().FindIndex(o => isValue(o));
        }

        public static DateTimePicker Date()
        {
            return Date(220);
        }

        public static DateTimePicker Date(int width)
        {
            return new DateTimePicker { ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short, Width = width };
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

        public static void Raise(object sender, EventHandler handler)
        {
            if (handler != null) handler(sender, EventArgs.Empty);
        }

        public static void Raise(object sender, EventHandler<EventArgs> handler)
        {
            if (handler != null) handler(sender, EventArgs.Empty);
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
                if (picker == null) continue;
                picker.ValueChanged += (sender, e) => validate();
                // Mono's picker raises no event when its check box is ticked or cleared.
                picker.MouseUp += (sender, e) => validate();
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
