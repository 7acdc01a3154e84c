/*
 * Edits a date comparison in a modal filter dialog. ShowFilter fills the controls from the given
 * expression, or from a default of "=" and today's date, and shows them in a BaseFilterForm. Only
 * when the dialog returns OK does it write the chosen date and comparison back, adopting the
 * default as the expression when none was given. The left operand is shown in a disabled text box
 * and cannot be changed.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GUI.Core.QueryDesigner.Filter.Expressions;

namespace GUI.Core.QueryDesigner.Filter
{
    /// <summary>
    /// A condition on a date: the property, a comparison and the date.
    /// </summary>
    public class DateFilter : UserControl, IFilter, IFilterControl
    {
        private readonly TextBox oneTextBox = new TextBox { Location = new Point(8, 0), Width = 104, Enabled = false };
        private readonly ComboBox expComboBox = new ComboBox { Location = new Point(120, 0), Width = 64, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly DateTimePicker twoPicker = new DateTimePicker { Location = new Point(192, 0), Width = 104, Format = DateTimePickerFormat.Short };
        /// <summary>
        /// Null until a TwoOperandExpression is passed in or the dialog is confirmed; the
        /// Expression setter's cast throws for any other expression kind.
        /// </summary>
        private TwoOperandExpression expression;

        public DateFilter()
        {
            expComboBox.Items.AddRange(new object[] {"=", "<>", "<=", ">=", "<", ">"});
            Controls.AddRange(new Control[] {oneTextBox, expComboBox, twoPicker});
            Size = new Size(304, 24);
        }

        public event EventHandler FilterChanged;

        public IFilterExpression Expression
        {
            get { return expression; }
            set { expression = (TwoOperandExpression)value; }
        }

        public void ShowFilter(string propName, string alias, IFilterExpression exp)
        {
            // "as" yields null for any other expression kind, so such input is treated like no
            // expression at all.
            expression = exp as TwoOperandExpression;
            var shown = expression ?? new TwoOperandExpression("=", new OperandField(propName, alias), new OperandDateConstant(DateTime.Today));
            oneTextBox.Text = shown.One.AsString;
            expComboBox.SelectedItem = shown.ExpressionCondition;
            // The right operand's text must be dd.MM.yyyy, as OperandDateConstant writes it; any
            // other text makes ParseExact throw FormatException.
            twoPicker.Value = DateTime.ParseExact(shown.Two.AsString, "dd.MM.yyyy", CultureInfo.InvariantCulture);
            if (new BaseFilterForm { FilterControl = this }.ShowDialog() == DialogResult.OK)
            {
                if (expression == null)
                    expression = shown;
                // An expression that was passed in is changed in place, so the caller's object
                // sees the new date.
                expression.Two.AsString = twoPicker.Value.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
                expression.ExpressionCondition = expComboBox.Text;
            }
        }

        public bool AllCorrect()
        {
            return true;
        }
    }
}
