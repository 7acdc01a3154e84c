/*
 * Edits one parent's or trustee's personal data (surname, name, patronymic, sex, birth date and
 * education) as a WinForms view whose properties read and write the controls directly. The
 * constructor builds the controls, ties each validated field to an error-provider key and then
 * creates the presenter, which works with the view through the interface properties. Edits in the
 * text boxes, the date picker and the education list all go to one handler that raises validation.
 * The sex radio buttons are not wired to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;
using VelneLin.NullableControls.Windows;

using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Lkarta.Family
{
    public class EditParentView : EditableDocumentView, IEditParentView
    {
        #region Const

        /// <summary>
        /// Also assigned as the control's own Name in InitializeComponent.
        /// </summary>
        public const string IdString = "EditParentView";
        
        public const string EditFatherTitle = "Данные об отце";
        public const string EditMotherTitle = "Данные о матери";
        public const string EditTrusteeTitle = "Данные об опекуне";

        #endregion

        #region Fields

        private IContainer components;
        private RadioButton MaleRadioButton;
        private GroupBox groupBox1;
        private RadioButton FemaleRadioButton;
        private NullableDateTimePicker BirthDatePicker;
        private Label label9;
        private Label label8;
        private TextBox PatronymictextBox;
        private Label label6;
        private TextBox NameTextBox;
        private Label label5;
        private TextBox FamilyTextBox;
        private Label label4;
        private NullableComboBox EducationComboBox;
        private Label label1;

        #endregion

        #region IEditParentView Members
        #region Name
        /// <summary>
        /// Implemented explicitly so the interface's Name stays apart from the control's inherited
        /// Name, which holds IdString.
        /// </summary>
        string IEditParentView.Name
        {
            get
            {
                return NameTextBox.Text;
            }
            set
            {
                NameTextBox.Text = value;
            }
        }
        #endregion

        #region Family
        public string Family
        {
            get
            {
                return FamilyTextBox.Text;
            }
            set
            {
                FamilyTextBox.Text = value;
            }
        }
        #endregion

        #region Patronymic
        public string Patronymic
        {
            get
            {
                return PatronymictextBox.Text;
            }
            set
            {
                PatronymictextBox.Text = value;
            }
        }
        #endregion

        #region Sex
        public Sex? Sex
        {
            get
            {
                // Female is tested first; with neither button checked the result is null.
                if (FemaleRadioButton.Checked)
                {
                    return Contracts.DTO.Dictionaries.Sex.Female;
                }
                else
                {
                    if (MaleRadioButton.Checked)
                    {
                        return Contracts.DTO.Dictionaries.Sex.Male;
                    }
                }

                return null;
            }
            set
            {
                // Assigning null unchecks both buttons, so the sex reads back as null.
                MaleRadioButton.Checked = (value == Contracts.DTO.Dictionaries.Sex.Male);
                FemaleRadioButton.Checked = (value == Contracts.DTO.Dictionaries.Sex.Female);
            }
        }
        #endregion

        #region BirthDate
        public DateTime? BirthDate
        {
            get
            {
                return BirthDatePicker.Value;
            }
            set
            {
                BirthDatePicker.Value = value;
            }
        }
        #endregion

        #region SelectedEducation
        public EducationType? SelectedEducation
        {
            get
            {
                // SelectedValue is the Key of the chosen item; with nothing selected the cast
                // yields null.
                return (Contracts.DTO.Dictionaries.EducationType?)EducationComboBox.SelectedValue;
            }
            set
            {
                // Null is ignored, so the previous selection stays instead of being cleared.
                if (value != null)
                {
                    EducationComboBox.SelectedValue = value;
                }
            }
        }
        #endregion

        #region EducationList
        public IList<EducationTypeEx> EducationList
        {
            set
            {
                // The member names are set after the data source and replace the designer's
                // placeholder names. The list then shows each item's Text and returns its Key as
                // SelectedValue, which the SelectedEducation getter casts.
                EducationComboBox.DataSource = value;
                EducationComboBox.DisplayMember = "Text";
                EducationComboBox.ValueMember = "Key";
            }
        }
        #endregion

        #endregion      

        #region View members

        public EditParentView()
        {
            InitializeComponent();
            // Each key is tied to the control whose field it names, so validation errors for that
            // key land on that control.
            errorProvider.BindControl("FioFamily",FamilyTextBox);
            errorProvider.BindControl("FioName", NameTextBox);
            errorProvider.BindControl("FioPatronymic",PatronymictextBox);
            errorProvider.BindControl("BirthDate",BirthDatePicker);
            errorProvider.BindControl("EducationType",EducationComboBox);
            
            // Created last, after the controls exist and are bound, so the presenter works with a
            // fully built view.
            Presenter = new EditParentPresenter(this);
        }
        #endregion

        #region Event Handlers

        #region Validate
        private void Validate(object sender, EventArgs e)
        {
            // One handler serves every wired control: the three text boxes, the date picker and
            // the education list.
            FireValidate();          
        }
        #endregion

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two radio buttons share groupBox1, which makes them mutually exclusive, and the
        /// validated controls get their change events hooked to Validate here.
        /// </summary>
        private void InitializeComponent()
        {
            this.MaleRadioButton = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.FemaleRadioButton = new RadioButton();
            this.BirthDatePicker = new NullableDateTimePicker();
            this.label9 = new Label();
            this.label8 = new Label();
            this.PatronymictextBox = new TextBox();
            this.label6 = new Label();
            this.NameTextBox = new TextBox();
            this.label5 = new Label();
            this.FamilyTextBox = new TextBox();
            this.label4 = new Label();
            this.EducationComboBox = new NullableComboBox();
            this.label1 = new Label();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MaleRadioButton
            // 
            this.MaleRadioButton.AutoSize = true;
            this.MaleRadioButton.Location = new Point(6, 10);
            this.MaleRadioButton.Name = "MaleRadioButton";
            this.MaleRadioButton.Size = new Size(46, 17);
            this.MaleRadioButton.TabIndex = 1;
            this.MaleRadioButton.TabStop = true;
            this.MaleRadioButton.Text = "муж";
            this.MaleRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.MaleRadioButton);
            this.groupBox1.Controls.Add(this.FemaleRadioButton);
            this.groupBox1.Location = new Point(99, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(120, 33);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // FemaleRadioButton
            // 
            this.FemaleRadioButton.AutoSize = true;
            this.FemaleRadioButton.Location = new Point(58, 10);
            this.FemaleRadioButton.Name = "FemaleRadioButton";
            this.FemaleRadioButton.Size = new Size(45, 17);
            this.FemaleRadioButton.TabIndex = 2;
            this.FemaleRadioButton.TabStop = true;
            this.FemaleRadioButton.Text = "жен";
            this.FemaleRadioButton.UseVisualStyleBackColor = true;
            // 
            // BirthDatePicker
            // 
            this.BirthDatePicker.Location = new Point(99, 134);
            this.BirthDatePicker.Name = "BirthDatePicker";
            this.BirthDatePicker.Size = new Size(361, 20);
            this.BirthDatePicker.TabIndex = 4;
            this.BirthDatePicker.Value = new DateTime(2007, 12, 3, 14, 40, 57, 640);
            ((DateTimePicker)this.BirthDatePicker).ValueChanged += new EventHandler(this.Validate);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(9, 135);
            this.label9.Name = "label9";
            this.label9.Size = new Size(86, 13);
            this.label9.TabIndex = 27;
            this.label9.Text = "Дата рождения";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(9, 164);
            this.label8.Name = "label8";
            this.label8.Size = new Size(75, 13);
            this.label8.TabIndex = 26;
            this.label8.Text = "Образование";
            // 
            // PatronymictextBox
            // 
            this.PatronymictextBox.Location = new Point(99, 95);
            this.PatronymictextBox.Name = "PatronymictextBox";
            this.PatronymictextBox.Size = new Size(361, 20);
            this.PatronymictextBox.TabIndex = 3;
            this.PatronymictextBox.TextChanged += new EventHandler(this.Validate);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(9, 99);
            this.label6.Name = "label6";
            this.label6.Size = new Size(54, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "Отчество";
            // 
            // NameTextBox
            // 
            this.NameTextBox.Location = new Point(99, 69);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new Size(361, 20);
            this.NameTextBox.TabIndex = 2;
            this.NameTextBox.TextChanged += new EventHandler(this.Validate);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(9, 77);
            this.label5.Name = "label5";
            this.label5.Size = new Size(29, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "Имя";
            // 
            // FamilyTextBox
            // 
            this.FamilyTextBox.Location = new Point(99, 43);
            this.FamilyTextBox.Name = "FamilyTextBox";
            this.FamilyTextBox.Size = new Size(361, 20);
            this.FamilyTextBox.TabIndex = 1;
            this.FamilyTextBox.TextChanged += new EventHandler(this.Validate);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(9, 47);
            this.label4.Name = "label4";
            this.label4.Size = new Size(56, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Фамилия";
            // 
            // EducationComboBox
            // 
            this.EducationComboBox.AutoDropDownWidth = true;
            this.EducationComboBox.DisplayMember = "DisplayMember";
            ((ComboBox)this.EducationComboBox).DropDownStyle = ComboBoxStyle.DropDownList;
            ((ListControl)this.EducationComboBox).FormattingEnabled = true;
            this.EducationComboBox.IsNullable = true;
            this.EducationComboBox.Location = new Point(99, 161);
            this.EducationComboBox.Name = "EducationComboBox";
            this.EducationComboBox.NullText = "не задано";
            this.EducationComboBox.ReadOnly = false;
            this.EducationComboBox.Size = new Size(361, 21);
            this.EducationComboBox.TabIndex = 5;
            this.EducationComboBox.ValueMember = "ValueMember";
            ((ListControl)this.EducationComboBox).SelectedValueChanged += new EventHandler(this.Validate);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(27, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Пол";
            // 
            // EditParentView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.EducationComboBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.BirthDatePicker);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.PatronymictextBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.FamilyTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Name = IdString;
            this.Size = new Size(480, 191);
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
