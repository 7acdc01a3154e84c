/*
 * A WinForms control for editing one achievement record: entry date, action type, subject, result
 * type and level. The constructor builds the controls, lets the action and result boxes accept
 * typed text, and binds each input to the error provider under its property name. Every edit event
 * raises FireValidate. The properties exchange values with the presenter, and ReadOnlyChanged
 * enables or disables all inputs together.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.Lkarta.Achievment
{
    public class EditAchievementView : EditableDocumentView, IEditAchievementView, ICanBeValidated
    {
        private IContainer components;
        private NullableComboBox levelTypeComboBox;
        private Label labelLevel;
        private TextBox subjectTextBox;
        private NullableComboBox resultTypeComboBox;
        private Label labelResult;
        private Label labelSubject;
        private NullableComboBox actionTypeComboBox;
        private Label labelAction;
        private NullableDateTimePicker actionDatePicker;
        private Label labelActionDate;

        public EditAchievementView()
        {
            InitializeComponent();
            // The designer sets DropDownList, and these two lines switch both boxes to DropDown,
            // so free text can be typed. Only the level box stays limited to its list items.
            actionTypeComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            resultTypeComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            // These keys match this view's property names. The bindings must come after
            // InitializeComponent, because before it these fields are still null.
            errorProvider.BindControl("ActionDate", actionDatePicker);
            errorProvider.BindControl("Subject", subjectTextBox);
            errorProvider.BindControl("LevelType", levelTypeComboBox);
            errorProvider.BindControl("ResultType", resultTypeComboBox);
            errorProvider.BindControl("ActionType", actionTypeComboBox);
            // The presenter is built last, once every control and binding exists.
            Presenter = new EditAchievementViewPresenter(this);
        }

        /// <summary>
        /// Inputs are disabled, not made read-only, so the user cannot change any value.
        /// </summary>
        protected override void ReadOnlyChanged()
        {
            actionDatePicker.Enabled = !readOnly;
            actionTypeComboBox.Enabled = !readOnly;
            subjectTextBox.Enabled = !readOnly;
            resultTypeComboBox.Enabled = !readOnly;
            levelTypeComboBox.Enabled = !readOnly;
        }

        #region IEditAchievementView Members
        
        public DateTime? ActionDate
		{
			set
            { actionDatePicker.Value = value;}
			get
            { return actionDatePicker.Value; }
		}

		public string Subject
		{
			set
            { subjectTextBox.Text = value;}
			get
            { return subjectTextBox.Text; }
		}

	    public ActionType SelectedActionType
		{
			// The value is converted to its base dictionary type and then to string. As a result,
			// the box holds text, not an item.
			set
            { actionTypeComboBox.Text = (string)(BaseDtoDictionaryItem)value; }
			// The current text, typed or chosen, is converted back to an ActionType by an explicit
			// conversion from string.
			get
            { return (ActionType)actionTypeComboBox.Text; }
		}

		public IList<ActionType> ActionTypeList
		{
			set
			{
			    actionTypeComboBox.DataSource = value;
			}
		}

		public AchievementResultType SelectedAchievementResultType
		{
			set
            { resultTypeComboBox.Text = (string)(BaseDtoDictionaryItem)value; }
			get
            { return (AchievementResultType)resultTypeComboBox.Text; }
		}

		public IList<AchievementResultType> AchievementResultTypeList
		{
			set
			{
                resultTypeComboBox.DataSource = value;
            }
		}

		public AchievementLevelType SelectedAchievementLevelType
		{
			// Unlike the action and result boxes, the level is exchanged as the list item itself.
			set
            { levelTypeComboBox.SelectedItem = value;}
			get
            { return (AchievementLevelType)levelTypeComboBox.SelectedItem; }
		}

		public IList<AchievementLevelType> AchievementLevelTypeList
		{
			set
			{
                levelTypeComboBox.DataSource = value;
            }
		}
		#endregion

        /// <summary>
        /// This method is wired to SelectedValueChanged for the level box, ValueChanged for the
        /// date, and TextChanged for the others. As a result, validation runs after each edit.
        /// </summary>
        private void Validate(object sender, EventArgs e)
        {
            FireValidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer sets a fixed date in the picker. The presenter is expected to replace it
        /// through ActionDate.
        /// </summary>
        private void InitializeComponent()
        {
            this.levelTypeComboBox = new NullableComboBox();
            this.labelLevel = new Label();
            this.subjectTextBox = new TextBox();
            this.resultTypeComboBox = new NullableComboBox();
            this.labelResult = new Label();
            this.labelSubject = new Label();
            this.actionTypeComboBox = new NullableComboBox();
            this.labelAction = new Label();
            this.actionDatePicker = new NullableDateTimePicker();
            this.labelActionDate = new Label();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // levelTypeComboBox
            // 
            this.levelTypeComboBox.AutoDropDownWidth = true;
            this.levelTypeComboBox.DisplayMember = "DisplayMember";
            this.levelTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.levelTypeComboBox.IsNullable = true;
            this.levelTypeComboBox.Location = new Point(152, 103);
            this.levelTypeComboBox.Name = "levelTypeComboBox";
            this.levelTypeComboBox.NullText = "не задан";
            this.levelTypeComboBox.ReadOnly = false;
            this.levelTypeComboBox.Size = new Size(152, 21);
            this.levelTypeComboBox.TabIndex = 4;
            this.levelTypeComboBox.ValueMember = "ValueMember";
            this.levelTypeComboBox.SelectedValueChanged += new EventHandler(this.Validate);
            // 
            // labelLevel
            // 
            this.labelLevel.Location = new Point(8, 103);
            this.labelLevel.Name = "labelLevel";
            this.labelLevel.Size = new Size(152, 24);
            this.labelLevel.TabIndex = 46;
            this.labelLevel.Text = "Уровень";
            // 
            // subjectTextBox
            // 
            this.subjectTextBox.Location = new Point(152, 55);
            this.subjectTextBox.Name = "subjectTextBox";
            this.subjectTextBox.Size = new Size(152, 20);
            this.subjectTextBox.TabIndex = 2;
            this.subjectTextBox.TextChanged += new EventHandler(this.Validate);
            // 
            // resultTypeComboBox
            // 
            this.resultTypeComboBox.AutoDropDownWidth = true;
            this.resultTypeComboBox.DisplayMember = "DisplayMember";
            this.resultTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.resultTypeComboBox.IsNullable = true;
            this.resultTypeComboBox.Location = new Point(152, 79);
            this.resultTypeComboBox.Name = "resultTypeComboBox";
            this.resultTypeComboBox.NullText = "не задан";
            this.resultTypeComboBox.ReadOnly = false;
            this.resultTypeComboBox.Size = new Size(152, 21);
            this.resultTypeComboBox.TabIndex = 3;
            this.resultTypeComboBox.ValueMember = "ValueMember";
            this.resultTypeComboBox.TextChanged += new EventHandler(this.Validate);
            // 
            // labelResult
            // 
            this.labelResult.Location = new Point(8, 79);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new Size(152, 24);
            this.labelResult.TabIndex = 45;
            this.labelResult.Text = "Результат";
            // 
            // labelSubject
            // 
            this.labelSubject.Location = new Point(8, 55);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new Size(152, 24);
            this.labelSubject.TabIndex = 44;
            this.labelSubject.Text = "Предметная область";
            // 
            // actionTypeComboBox
            // 
            this.actionTypeComboBox.AutoDropDownWidth = true;
            this.actionTypeComboBox.DisplayMember = "Text";
            this.actionTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.actionTypeComboBox.IsNullable = true;
            this.actionTypeComboBox.Location = new Point(152, 31);
            this.actionTypeComboBox.Name = "actionTypeComboBox";
            this.actionTypeComboBox.NullText = "не задан";
            this.actionTypeComboBox.ReadOnly = false;
            this.actionTypeComboBox.Size = new Size(152, 21);
            this.actionTypeComboBox.TabIndex = 1;
            this.actionTypeComboBox.ValueMember = "Text";
            this.actionTypeComboBox.TextChanged += new EventHandler(this.Validate);
            // 
            // labelAction
            // 
            this.labelAction.Location = new Point(8, 31);
            this.labelAction.Name = "labelAction";
            this.labelAction.Size = new Size(152, 24);
            this.labelAction.TabIndex = 43;
            this.labelAction.Text = "Вид мероприятия";
            // 
            // actionDatePicker
            // 
            this.actionDatePicker.Location = new Point(152, 7);
            this.actionDatePicker.Name = "actionDatePicker";
            this.actionDatePicker.Size = new Size(152, 20);
            this.actionDatePicker.TabIndex = 0;
            this.actionDatePicker.Value = new DateTime(2005, 9, 12, 20, 43, 41, 374);
            this.actionDatePicker.ValueChanged += new EventHandler(this.Validate);
            // 
            // labelActionDate
            // 
            this.labelActionDate.Location = new Point(8, 7);
            this.labelActionDate.Name = "labelActionDate";
            this.labelActionDate.Size = new Size(152, 24);
            this.labelActionDate.TabIndex = 42;
            this.labelActionDate.Text = "Дата записи";
            // 
            // EditAchievementView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.levelTypeComboBox);
            this.Controls.Add(this.labelLevel);
            this.Controls.Add(this.subjectTextBox);
            this.Controls.Add(this.resultTypeComboBox);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.labelSubject);
            this.Controls.Add(this.actionTypeComboBox);
            this.Controls.Add(this.labelAction);
            this.Controls.Add(this.actionDatePicker);
            this.Controls.Add(this.labelActionDate);
            this.Name = "EditAchievementView";
            this.Size = new Size(327, 134);
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
