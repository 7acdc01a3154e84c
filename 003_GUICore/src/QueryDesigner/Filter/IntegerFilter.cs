/*
 * Lets the user edit a two-operand comparison whose right operand is a non-negative whole number.
 * ShowFilter fills two text boxes and an operator list from an expression and opens them in a
 * BaseFilterForm dialog. On OK, it writes the second operand's text and the operator into the held
 * expression. Typing in the second box re-validates it against a digits-only pattern, records the
 * outcome in an ErrorProvider and raises FilterChanged, after which AllCorrect reports whether any
 * child control carries an error.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using GUI.Core.QueryDesigner.Filter.Expressions;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.QueryDesigner.Filter
{
	/// <summary>
	/// Class that represents control for executing
	/// two operand expression on numeric type.
	/// </summary>
	[Serializable]
	public class IntegerFilter : UserControl, IFilter, IFilterControl
	{
		#region Controls
		private NullableTextBox oneTextBox;
		private NullableTextBox twoTextBox;
		private System.Windows.Forms.ComboBox expComboBox;
		#endregion

		private TwoOperandExpression expression;
		private string propertyName;
        private string shapeAlias;
        private EventHandler ec;
		

		/// <summary>
		/// One or more digits with no sign or separator: "42" passes, while "", "-5" and "4.2"
		/// fail.
		/// </summary>
		private readonly Regex numRegex = new Regex("^\\d+$");
        private readonly ErrorProvider provider = new ErrorProvider();

		/// <summary>
		/// Constructor for integer filter.
		/// </summary>
		public IntegerFilter()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Method for initialization of the controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.oneTextBox = new NullableTextBox();
			this.twoTextBox = new NullableTextBox();
			this.expComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// oneTextBox
			// 
			this.oneTextBox.Location = new System.Drawing.Point(8, 0);
			this.oneTextBox.Name = "oneTextBox";
			this.oneTextBox.Size = new System.Drawing.Size(104, 20);
			this.oneTextBox.TabIndex = 0;
			this.oneTextBox.Text = "";
			// 
			// twoTextBox
			// 
			this.twoTextBox.Location = new System.Drawing.Point(192, 0);
			this.twoTextBox.Name = "twoTextBox";
			this.twoTextBox.Size = new System.Drawing.Size(88, 20);
			this.twoTextBox.TabIndex = 1;
			this.twoTextBox.Text = "";
			this.twoTextBox.TextChanged += new System.EventHandler(this.twoTextBox_TextChanged);
			// 
			// expComboBox
			// 
			this.expComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.expComboBox.Items.AddRange(new object[] {
            "=",
            "<>",
            "<=",
            ">=",
            "<",
            ">"});
			this.expComboBox.Location = new System.Drawing.Point(120, 0);
			this.expComboBox.Name = "expComboBox";
			this.expComboBox.Size = new System.Drawing.Size(64, 21);
			this.expComboBox.TabIndex = 2;
			// 
			// IntegerFilter
			// 
			this.Controls.Add(this.expComboBox);
			this.Controls.Add(this.twoTextBox);
			this.Controls.Add(this.oneTextBox);
			this.Name = "IntegerFilter";
			this.Size = new System.Drawing.Size(304, 24);
			this.ResumeLayout(false);

		}

        public void ShowFilter(string propName, string alias, IFilterExpression exp)
		{
			// Any other expression type leaves this null, so a default is built on OK; meanwhile
			// the dialog shows dex, a separate default built from the given name and alias.
			expression = exp as TwoOperandExpression;
			propertyName = propName;
            shapeAlias = alias;
            TwoOperandExpression dex = (exp is TwoOperandExpression ? exp : makeDefaultExpression(propName, alias)) as TwoOperandExpression;
			ShowFilter((IFilterExpression)dex);
		}

        /// <summary>
        /// Method that shows control for executing filter.
        /// </summary>
        /// <param name="exp"> Two operand expression. </param>
        public void ShowFilter(IFilterExpression exp)
		{
            // A value that is not a TwoOperandExpression makes this null, and the method returns
            // without opening the dialog.
            TwoOperandExpression filter = exp as TwoOperandExpression;
                if (filter != null)
                {
                    BaseFilterForm form = new BaseFilterForm();
                    form.FilterControl = this;
                    oneTextBox.Text = filter.One.AsString;
                    oneTextBox.Enabled = filter.One.IsEditable;
                    twoTextBox.Text = filter.Two.AsString;
                    twoTextBox.Enabled = filter.Two.IsEditable;

                    expComboBox.SelectedItem = filter.ExpressionCondition;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        if(expression == null)
                            expression = makeDefaultExpression(propertyName, shapeAlias) as TwoOperandExpression;
                        // The text is stored unchanged; the first operand box is shown but never
                        // read back.
                        expression.Two.AsString = twoTextBox.Text;
                        expression.ExpressionCondition = expComboBox.Text;
                    }
                }
        }

        /// <summary>
        /// Static and fed from the caller's arguments: the comparison is "=" between the named
        /// field and the constant 0.
        /// </summary>
        private static IFilterExpression makeDefaultExpression(string propertyName, string shapeAlias)
        {
            return new TwoOperandExpression("=", new OperandField(propertyName, shapeAlias), new OperandNumberConstant(0));
        }

		private void twoTextBox_TextChanged(object sender, System.EventArgs e)
		{
            if (twoTextBox.Text == null)
                provider.SetError(twoTextBox, "Необходимо ввести число");
			else if (!numRegex.Match(twoTextBox.Text).Success)
				provider.SetError(twoTextBox, "Допускаются только целые числа");
			else 
				provider.SetError(twoTextBox, null);
            OnFilterChanged(this, EventArgs.Empty);
		}

		private void OnFilterChanged( IntegerFilter filter, EventArgs args)
		{
			if(ec != null)
				ec( filter, args); 
		}

        #region IFilterControl Members
        public IFilterExpression Expression
        {
            get { return expression; }
            // Null is accepted; any other value that is not a TwoOperandExpression throws
            // InvalidCastException.
            set { expression = (TwoOperandExpression)value; }
        }
        public event EventHandler FilterChanged
        {
            // Synchronized accessors lock on this instance while adding or removing handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { ec += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { ec -= value; }
        }
        #endregion
        #region IFilter Members

        public bool AllCorrect()
        {
            bool result = true;
            // Over a copy: Mono's GetError adds an icon control beside the control it is asked about.
            foreach (Control cntrl in new System.Collections.ArrayList(Controls))
            {
                // GetError returns an empty string for a control without an error, so a single
                // non-empty message makes the result false.
                if (provider.GetError(cntrl) != string.Empty)
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        #endregion
    }
}
