/*
 * Edits a text comparison: ShowFilter shows the left operand read-only, the comparison and the
 * text in a BaseFilterForm, starting from the given expression or from "=" with an empty text. On
 * OK it writes the typed text and the comparison back, adopting the default when no expression was
 * given; any other dialog result leaves the expression as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.QueryDesigner.Filter.Expressions;

namespace GUI.Core.QueryDesigner.Filter
{
    /// <summary>
    /// A condition on a text: the property, "=" or "&lt;&gt;", and the text.
    /// </summary>
    public class StringFilter : UserControl, IFilter, IFilterControl
    {
        private readonly TextBox oneTextBox = new TextBox { Location = new Point(8, 0), Width = 104, Enabled = false };
        private readonly ComboBox expComboBox = new ComboBox { Location = new Point(120, 0), Width = 64, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox twoTextBox = new TextBox { Location = new Point(192, 0), Width = 104 };
        private TwoOperandExpression expression;

        public StringFilter()
        {
            expComboBox.Items.AddRange(new object[] {"=", "<>"});
            Controls.AddRange(new Control[] {oneTextBox, expComboBox, twoTextBox});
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
            expression = exp as TwoOperandExpression;
            // The default's right operand is an OperandStringConstant, so the query gets the text
            // in quotes, as 'abc'.
            var shown = expression ?? new TwoOperandExpression("=", new OperandField(propName, alias), new OperandStringConstant(""));
            oneTextBox.Text = shown.One.AsString;
            expComboBox.SelectedItem = shown.ExpressionCondition;
            twoTextBox.Text = shown.Two.AsString;
            if (new BaseFilterForm { FilterControl = this }.ShowDialog() == DialogResult.OK)
            {
                if (expression == null)
                    expression = shown;
                // AsString sets a constant's Value, and the quotes are added only when the query
                // text is built; an operand that is not a constant ignores the set and stays
                // unchanged.
                expression.Two.AsString = twoTextBox.Text;
                expression.ExpressionCondition = expComboBox.Text;
            }
        }

        public bool AllCorrect()
        {
            return true;
        }
    }
}
