/*
 * Lets the user edit a two-operand comparison whose right operand is a decimal number. ShowFilter
 * fills two text boxes and an operator list from an expression, then hosts this control in a
 * BaseFilterForm dialog. On OK, it writes the second operand's text and the chosen operator into
 * the held expression. Each edit of the second box re-validates it, records any error in an
 * ErrorProvider and then raises FilterChanged. AllCorrect reports whether any child control still
 * carries an error.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using GUI.Core.QueryDesigner.Filter.Expressions;
using System.Collections.Generic;

namespace GUI.Core.QueryDesigner.Filter
{
	/// <summary>
	/// Class that represents control for executing
	/// two operand expression on numeric type.
	/// </summary>
	public class FloatFilter : UserControl, IFilter, IFilterControl
	{
		#region Controls
		private System.ComponentModel.Container components = null;
		private VelneLin.NullableControls.Windows.NullableTextBox oneTextBox;
		private VelneLin.NullableControls.Windows.NullableTextBox twoTextBox;
		private System.Windows.Forms.ComboBox expComboBox;
		#endregion

        /// <summary>
        /// Digits with at most one '.' or ',' separator and no sign; it also matches an empty
        /// string, so "12,5" and "" pass while "1.2.3" and "-1" fail.
        /// </summary>
        readonly Regex doubleRegex = new Regex("^\\d*[\\.,]?\\d*$");
        readonly System.Windows.Forms.ErrorProvider provider = new System.Windows.Forms.ErrorProvider();
		/// <summary>
		/// The expression that OK writes into; it stays null until it is set through Expression or
		/// a TwoOperandExpression is passed to ShowFilter.
		/// </summary>
		TwoOperandExpression expression;
		EventHandler eb;
		string propertyName;
        string shapeAlias;

		/// <summary>
		/// Constructor for float filter.
		/// </summary>
		public FloatFilter()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Cleaning up of resources.
		/// </summary>
		/// <param name="disposing"> Is needed clean of resources. </param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code

		/// <summary>
		/// Method for initialization of the controls.
		/// </summary>
		private void InitializeComponent()
		{
            oneTextBox = new VelneLin.NullableControls.Windows.NullableTextBox();
            twoTextBox = new VelneLin.NullableControls.Windows.NullableTextBox();
            expComboBox = new System.Windows.Forms.ComboBox();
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
		#endregion

        public event EventHandler FilterChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { eb += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { eb -= value; }
        }

        /// <summary>
        /// The fields are stored before the default is built because makeDefaultExpression reads
        /// propertyName and shapeAlias; when exp is not a TwoOperandExpression, expression becomes
        /// null and the dialog shows a separate default object.
        /// </summary>
        public void ShowFilter(string propName, string alias, IFilterExpression exp)
		{
            expression = exp as TwoOperandExpression;
            propertyName = propName;
            shapeAlias = alias;
            TwoOperandExpression dex = (exp is TwoOperandExpression ? exp : makeDefaultExpression()) as TwoOperandExpression;
			ShowFilter(dex);
		}

		/// <summary>
		/// Method tha shows control for executing filter.
		/// </summary>
		/// <param name="exp"> Two operand expression. </param>
		public void ShowFilter(AbstractFilterExpression exp)
		{
            // A direct cast, so any other expression type throws InvalidCastException before the
            // dialog opens.
            TwoOperandExpression filter = (TwoOperandExpression)exp;
			BaseFilterForm form = new BaseFilterForm();
			form.FilterControl = this;
			oneTextBox.Text = filter.One.AsString;
			oneTextBox.Enabled = filter.One.IsEditable;
			twoTextBox.Text = filter.Two.AsString;
			twoTextBox.Enabled = filter.Two.IsEditable;

			expComboBox.SelectedItem = filter.ExpressionCondition;

            if (form.ShowDialog() == DialogResult.OK)
            {
                if (expression == null)
                    expression = makeDefaultExpression() as TwoOperandExpression;
                // Only the second operand and the operator are written back; the first box's text
                // is never read. Dots become commas, so "3.5" is stored as "3,5".
                expression.Two.AsString = twoTextBox.Text.Replace('.', ',');
                expression.ExpressionCondition = expComboBox.Text;
            }
        }

        private AbstractFilterExpression makeDefaultExpression()
        {
            return new TwoOperandExpression("=", new OperandField(propertyName, shapeAlias), new OperandNumberConstant(0));
        }

		private void twoTextBox_TextChanged(object sender, System.EventArgs e)
		{
            if (twoTextBox.Text == null)
                provider.SetError(twoTextBox, "Необходимо ввести число");
            else if (!doubleRegex.Match(twoTextBox.Text).Success)
				provider.SetError(twoTextBox, "Допускаются только числа");
			else 
				provider.SetError(twoTextBox, null);
            // Raised after the error state is updated, so a handler that calls AllCorrect sees the
            // result for the current text.
            OnFilterChanged(this, EventArgs.Empty);
		}

		private void OnFilterChanged(object sender, EventArgs args)
		{
			if(eb != null)
				eb( sender, args); 
		}

        public IFilterExpression Expression
        {
            get { return expression; }
            set { expression = (TwoOperandExpression)value; }
        }
        #region IFilter Members

        public bool AllCorrect()
        {
            bool result = true;
            // Over a copy: Mono's GetError adds an icon control beside the control it is asked about.
            foreach (Control cntrl in new System.Collections.ArrayList(Controls))
            {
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
