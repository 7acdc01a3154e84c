/*
 * Edits a comparison with one value of an enum. ShowFilter asks QueryDesignerService for the
 * values of PropertyType, lists them in a drop-down, and selects the one whose key matches the
 * expression's right operand. A confirmed dialog stores the chosen value's key and the comparison,
 * adopting a default expression when none was given. PropertyType and QueryDesignerService must be
 * set before ShowFilter is called.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.QueryDesigner;
using Contracts.Services;
using GUI.Core.QueryDesigner.Filter.Expressions;

namespace GUI.Core.QueryDesigner.Filter
{
    /// <summary>
    /// A condition on an enum: the property, "=" or "&lt;&gt;", and one of the values the server
    /// lists for the enum; the query holds the value's number.
    /// </summary>
    public class DictionaryFilter : UserControl, IFilter, IFilterControl
    {
        private readonly TextBox oneTextBox = new TextBox { Location = new Point(8, 0), Width = 104, Enabled = false };
        private readonly ComboBox expComboBox = new ComboBox { Location = new Point(120, 0), Width = 64, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox twoComboBox = new ComboBox { Location = new Point(192, 0), Width = 104, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text" };
        private TwoOperandExpression expression;

        public DictionaryFilter()
        {
            expComboBox.Items.AddRange(new object[] {"=", "<>"});
            Controls.AddRange(new Control[] {oneTextBox, expComboBox, twoComboBox});
            Size = new Size(304, 24);
        }

        public Type PropertyType { get; set; }

        public IQueryDesignerService QueryDesignerService { get; set; }

        public event EventHandler FilterChanged;

        public IFilterExpression Expression
        {
            get { return expression; }
            set { expression = (TwoOperandExpression)value; }
        }

        public void ShowFilter(string propName, string alias, IFilterExpression exp)
        {
            expression = exp as TwoOperandExpression;
            var values = QueryDesignerService.GetEnum(PropertyType);
            twoComboBox.Items.Clear();
            twoComboBox.Items.AddRange(values.ToArray());
            // With no expression, the default compares with the first listed value's key, or with
            // 0 when the server lists no values.
            var shown = expression ?? new TwoOperandExpression("=", new OperandField(propName, alias), new OperandNumberConstant(values.Count > 0 ? values[0].Key : 0));
            oneTextBox.Text = shown.One.AsString;
            expComboBox.SelectedItem = shown.ExpressionCondition;
            // Matches by key text: a stored "3" selects the value whose Key is 3; no match leaves
            // nothing selected.
            twoComboBox.SelectedItem = values.FirstOrDefault(v => v.Key.ToString() == shown.Two.AsString);
            // A confirmed dialog with no value selected, as when the list is empty, leaves the
            // expression untouched.
            if (new BaseFilterForm { FilterControl = this }.ShowDialog() == DialogResult.OK && twoComboBox.SelectedItem != null)
            {
                if (expression == null)
                    expression = shown;
                // The key, not the shown text, goes into the query: choosing the value with Key 2
                // sets the right operand to "2".
                expression.Two.AsString = ((DtoEnumDict)twoComboBox.SelectedItem).Key.ToString();
                expression.ExpressionCondition = expComboBox.Text;
            }
        }

        public bool AllCorrect()
        {
            return true;
        }
    }
}
