/*
 * Editor control for a yes/no filter condition: a text box shows the field operand and a drop-down
 * chooses "Да" or "Нет". ShowFilter places the control in a BaseFilterForm and fills it from the
 * given expression, or from a default "field = Да". On OK it writes the chosen text into the
 * second operand of the stored expression, creating the default expression first if none is
 * stored. Selecting an item updates the ErrorProvider and raises FilterChanged, which the host
 * form uses to call AllCorrect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.QueryDesigner.Filter.Expressions;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.QueryDesigner.Filter
{
	/// <summary>
	/// Summary description for BooleanFilter.
	/// </summary>
    public class BooleanFilter : System.Windows.Forms.UserControl, IFilter, IFilterControl
	{
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Stored result; it is null until an expression is passed in or one is created when the
        /// dialog is accepted.
        /// </summary>
        private TwoOperandExpression expression;
		private NullableTextBox oneTextBox;
        private ComboBox expComboBox;
        private string propertyName;
        private string shapeAlias;

        private readonly ErrorProvider provider = new ErrorProvider();

		public BooleanFilter()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.oneTextBox = new NullableTextBox();
            this.expComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // oneTextBox
            // 
            this.oneTextBox.Location = new System.Drawing.Point(8, 0);
            this.oneTextBox.Name = "oneTextBox";
            this.oneTextBox.Size = new System.Drawing.Size(128, 20);
            this.oneTextBox.TabIndex = 0;
            this.oneTextBox.Text = "";
            // 
            // expComboBox
            // 
            this.expComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.expComboBox.Items.AddRange(new object[] {
                                                             "Да",
                                                             "Нет"});
            this.expComboBox.Location = new System.Drawing.Point(144, 0);
            this.expComboBox.Name = "expComboBox";
            this.expComboBox.Size = new System.Drawing.Size(72, 21);
            this.expComboBox.TabIndex = 2;
            this.expComboBox.SelectedIndexChanged += new System.EventHandler(this.expComboBox_SelectedIndexChanged);
            // 
            // BooleanFilter
            // 
            this.Controls.Add(this.expComboBox);
            this.Controls.Add(this.oneTextBox);
            this.Name = "BooleanFilter";
            this.Size = new System.Drawing.Size(248, 24);
            this.ResumeLayout(false);
        }
		#endregion

	    public event EventHandler FilterChanged;

        public void ShowFilter(string propName,string alias, IFilterExpression exp)
        {
            // Keeps the caller's expression apart from the one displayed, so a null input stays
            // null if the dialog is cancelled.
            expression = exp as TwoOperandExpression;
            propertyName = propName;
            shapeAlias = alias;
            TwoOperandExpression newexp = (exp as TwoOperandExpression == null ?
                                 makeDefaultExpression(propName, alias) : exp) as TwoOperandExpression;
            ShowFilter(newexp);
        }

        public void ShowFilter(IFilterExpression exp)
        {
            TwoOperandExpression oexp = (TwoOperandExpression)exp;
            BaseFilterForm form = new BaseFilterForm();
            form.FilterControl = this;
            oneTextBox.Text = oexp.One.AsString;
            oneTextBox.Enabled = oexp.One.IsEditable;
            // Done after FilterControl is assigned, so any SelectedIndexChanged raised here
            // already reaches the form and sets its save button state.
            expComboBox.SelectedItem = oexp.Two.AsString;
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (expression == null)
                    expression =
                        makeDefaultExpression
                            (propertyName, shapeAlias) as TwoOperandExpression;
                expression.Two.AsString = expComboBox.Text;
            }
		}

	    /// <summary>
	    /// The default condition tests for equality between the field, built from the property name
	    /// and shape alias, and the boolean constant "Да".
	    /// </summary>
	    private static IFilterExpression makeDefaultExpression(string propertyName, string shapeAlias)
	    {
	        return
	            new TwoOperandExpression("=",
	                                     new OperandField(propertyName, shapeAlias),
	                                     new OperandBooleanConstant("Да"));
	    }


	    /// <summary>
        /// Изменилось значение в контроле
        /// </summary>
        /// <param name="sender">Отправитель сообщения</param>
        /// <param name="args">Аргументы</param>
        private void OnFilterChanged(object sender, EventArgs args)
        {
            if (FilterChanged != null)
                FilterChanged(sender, args);
        }


        //Свойство: Выражение
        public IFilterExpression Expression
        {
            get { return expression; }
            set { expression = (TwoOperandExpression)value; }
        }

        public bool AllCorrect()//проверка правильности введения всех полей формы
        {
            bool flag = true;
            // Over a copy: Mono's GetError adds an icon control beside the control it is asked about.
            foreach (Control control in new System.Collections.ArrayList(Controls))
            {
                // Any control with a non-empty error message fails the check; when no errors are
                // set, the result stays true.
                if (provider.GetError(control) != string.Empty)
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }


        private void expComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The list holds only "Да" and "Нет", so the error appears only when nothing is
            // selected.
            if (string.IsNullOrEmpty(expComboBox.Text))
                provider.SetError(expComboBox, "Необходимо ввести значение");
            else
                provider.SetError(expComboBox, null);
            
            OnFilterChanged(this, EventArgs.Empty);
        }
    }
}
