/*
 * A Windows Forms editor for an organisation's general data. The constructor builds the text
 * boxes, the nullable date picker and the nullable combo box. It then creates an
 * OuMainViewPresenter over itself, which hooks the address box's edit event, and binds four
 * controls to error keys. Each property reads or writes a control directly, so the view holds no
 * data of its own. Changes to the editable controls go through Validate to FireValidate, and
 * ReadOnlyChanged switches the editable controls using the inherited read-only flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Contracts.DTO.Dictionaries;
using Contracts.Utils;

using GUI.Core.Controls;
using GUI.Core.Documents;

using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.OuPassport.OuMain
{
	public class OuMainView : EditableDocumentView, IOuMainView
    {
        private IContainer components;
        private TextBox ixmenexCodeTextBox;
        private Label label1;
        private Label label5;
        private TextBox shortNameOuTextBox;
        private Label label6;
        private TextBox nameOuTextBox;
        private AdvancedTextBox addressOuAdvancedTextBox;
        private Label label10;
        private Label label7;
        private TextBox uchreditelyTextBox;
        private Label label8;
        private TextBox numberUchrDogtextBox;
        private NullableDateTimePicker uchrDogDatePicker;
        private Label label9;
        private Label label11;
        private TextBox egeFioTextBox;
        private NullableComboBox cityTypeComboBox;
        private Label label12;
        private Label label13;
        private TextBox employeeManagerFamilyTextBox;
        private Label label14;
        private Label label15;
        private TextBox employeeManagerNameTextBox;
        private Label label16;
        private TextBox employeeManagerSurnameTextBox;
        private Label label17;
        private TextBox employeeManagerPositionTextBox;
        private Label label2;
        private TextBox directorTextBox;

        #region Свойства IOuMainView Members

        /// <summary>
        /// Write-only: the presenter never reads the director box back, so it takes no part in
        /// collecting data or in the dirty check.
        /// </summary>
        public string DirectorFio
        {
            set { directorTextBox.Text = value; }
        }

        public string OuIxmenexCode
        {
            get
            {
                return ixmenexCodeTextBox.Text;
            }
            set
            {
                ixmenexCodeTextBox.Text = value;
            }
        }

        public string OuShortName
        {
            get
            {
                return shortNameOuTextBox.Text;
            }
            set
            {
                shortNameOuTextBox.Text = value;
            }
        }

        public string OuName
        {
            get
            {
                return nameOuTextBox.Text;
            }
            set
            {
                nameOuTextBox.Text = value;
            }
        }

        /// <summary>
        /// Hands out the control itself so the presenter can set its text and permissions and
        /// subscribe to OnEdit; the presenter keeps the address value, not this view.
        /// </summary>
        public IAdvancedTextBox AddressOuAdvancedTextBox
        {
            get { return addressOuAdvancedTextBox; }
        }

        public string Founders
        {
            get
            {
                return uchreditelyTextBox.Text;

            }
            set
            {
                uchreditelyTextBox.Text = value;
            }
        }

        public string FoundingDocNumber
        {
            get
            {
                return numberUchrDogtextBox.Text;
            }
            set
            {
                numberUchrDogtextBox.Text = value;
            }
        }

        public DateTime? FoundingDocDate
        {
            get
            {
                return uchrDogDatePicker.Value;
            }
            set
            {
                uchrDogDatePicker.Value = value;
            }
        }

        public string EgeFio
        {
            get
            {
                return egeFioTextBox.Text;
            }
            set
            {
                egeFioTextBox.Text = value;
            }
        }

        /// <summary>
        /// SelectedValue holds the Key of the selected item because SettlementTypeList sets
        /// ValueMember to "Key"; with nothing selected the cast gives null.
        /// </summary>
        public SettlementType? SettlementType
        {
            get
            {
                return (SettlementType?)cityTypeComboBox.SelectedValue;
            }
            set
            {
                cityTypeComboBox.SelectedValue = value;
            }
        }

        /// <summary>
        /// Must be set before SettlementType, because a value can only be selected once the data
        /// source is bound; it replaces the designer's placeholder member names with Text and Key.
        /// </summary>
        public System.Collections.Generic.IList<SettlementTypeEx> SettlementTypeList
        {
            set
            {
                KAssert.IsNotNull(value);
                cityTypeComboBox.DataSource = value;
                cityTypeComboBox.DisplayMember = "Text";
                cityTypeComboBox.ValueMember = "Key";
            }

        }

        #endregion

        #region ИОтветственный Members

        public string EmployeeManagerFamily
        {
            get { return employeeManagerFamilyTextBox.Text; }
            set { employeeManagerFamilyTextBox.Text = value; }
        }

        public string EmployeeManagerName
        {
            get { return employeeManagerNameTextBox.Text; }
            set { employeeManagerNameTextBox.Text = value; }
        }

        public string EmployeeManagerSurname
        {
            get { return employeeManagerSurnameTextBox.Text; }
            set { employeeManagerSurnameTextBox.Text = value; }
        }

        public string EmployeeManagerPosition
        {
            get { return employeeManagerPositionTextBox.Text; }
            set { employeeManagerPositionTextBox.Text = value; }
        }


        #endregion

        /// <summary>
        /// Shared handler for the change events wired in InitializeComponent, so any edit re-runs
        /// validation, including text set by the presenter while it loads.
        /// </summary>
        private void Validate(object sender, EventArgs e)
        {
            FireValidate();
        }

        /// <summary>
        /// The date picker is disabled rather than made read-only. The code and director boxes are
        /// not touched here, so they stay read-only as the designer set them.
        /// </summary>
        protected override void ReadOnlyChanged()
        {
            addressOuAdvancedTextBox.ReadOnly = readOnly;
            uchreditelyTextBox.ReadOnly = readOnly;
            uchrDogDatePicker.Enabled = !readOnly;
            shortNameOuTextBox.ReadOnly = readOnly;
            nameOuTextBox.ReadOnly = readOnly;
            numberUchrDogtextBox.ReadOnly = readOnly;
            egeFioTextBox.ReadOnly = readOnly;
            cityTypeComboBox.ReadOnly = readOnly;
            employeeManagerFamilyTextBox.ReadOnly = readOnly;
            employeeManagerNameTextBox.ReadOnly = readOnly;
            employeeManagerSurnameTextBox.ReadOnly = readOnly;
            employeeManagerPositionTextBox.ReadOnly = readOnly;
        }

        public OuMainView()
		{
            InitializeComponent();
            // Must follow InitializeComponent, since the presenter's View setter reaches the
            // address box; its AllowRemove = false then overrides the designer's true.
            Presenter = new OuMainViewPresenter(this);

            // Errors reported under these four keys are shown beside the matching controls; only
            // these four are bound here.
            errorProvider.BindControl("Address", addressOuAdvancedTextBox);
            errorProvider.BindControl("FoundingDocDate", uchrDogDatePicker);
            errorProvider.BindControl("Name", nameOuTextBox);
            errorProvider.BindControl("ShortName", shortNameOuTextBox);
        }

        #region

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it was set; the base call handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion




        #region Windows Forms Designer generated code

        /// <summary>
        /// The date picker's initial value here is replaced when the presenter loads a document.
        /// The combo box raises Validate on both value-member and text changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.ixmenexCodeTextBox = new TextBox();
            this.label1 = new Label();
            this.label5 = new Label();
            this.shortNameOuTextBox = new TextBox();
            this.label6 = new Label();
            this.nameOuTextBox = new TextBox();
            this.addressOuAdvancedTextBox = new AdvancedTextBox();
            this.label10 = new Label();
            this.label7 = new Label();
            this.uchreditelyTextBox = new TextBox();
            this.label8 = new Label();
            this.numberUchrDogtextBox = new TextBox();
            this.uchrDogDatePicker = new NullableDateTimePicker();
            this.label9 = new Label();
            this.label11 = new Label();
            this.egeFioTextBox = new TextBox();
            this.cityTypeComboBox = new NullableComboBox();
            this.label12 = new Label();
            this.label13 = new Label();
            this.employeeManagerFamilyTextBox = new TextBox();
            this.label14 = new Label();
            this.label15 = new Label();
            this.employeeManagerNameTextBox = new TextBox();
            this.label16 = new Label();
            this.employeeManagerSurnameTextBox = new TextBox();
            this.label17 = new Label();
            this.employeeManagerPositionTextBox = new TextBox();
            this.label2 = new Label();
            this.directorTextBox = new TextBox();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ixmenexCodeTextBox
            // 
            this.ixmenexCodeTextBox.Location = new Point(7, 25);
            this.ixmenexCodeTextBox.Name = "ixmenexCodeTextBox";
            this.ixmenexCodeTextBox.ReadOnly = true;
            this.ixmenexCodeTextBox.Size = new Size(129, 20);
            this.ixmenexCodeTextBox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(89, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Код по КИАСУО";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(161, 9);
            this.label5.Name = "label5";
            this.label5.Size = new Size(145, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Краткое наименование ОУ";
            // 
            // shortNameOuTextBox
            // 
            this.shortNameOuTextBox.Location = new Point(164, 25);
            this.shortNameOuTextBox.Name = "shortNameOuTextBox";
            this.shortNameOuTextBox.Size = new Size(381, 20);
            this.shortNameOuTextBox.TabIndex = 0;
            this.shortNameOuTextBox.TextChanged += new EventHandler(this.Validate);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(4, 51);
            this.label6.Name = "label6";
            this.label6.Size = new Size(102, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Наименование ОУ";
            // 
            // nameOuTextBox
            // 
            this.nameOuTextBox.Location = new Point(7, 67);
            this.nameOuTextBox.Name = "nameOuTextBox";
            this.nameOuTextBox.Size = new Size(538, 20);
            this.nameOuTextBox.TabIndex = 6;
            this.nameOuTextBox.TextChanged += new EventHandler(this.Validate);
            // 
            // addressOuAdvancedTextBox
            // 
            this.addressOuAdvancedTextBox.AllowEdit = true;
            this.addressOuAdvancedTextBox.AllowRemove = true;
            this.addressOuAdvancedTextBox.Location = new Point(7, 106);
            this.addressOuAdvancedTextBox.Name = "addressOuAdvancedTextBox";
            this.addressOuAdvancedTextBox.ReadOnly = false;
            this.addressOuAdvancedTextBox.Size = new Size(538, 20);
            this.addressOuAdvancedTextBox.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(4, 90);
            this.label10.Name = "label10";
            this.label10.Size = new Size(57, 13);
            this.label10.TabIndex = 69;
            this.label10.Text = "Адрес ОУ";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(4, 167);
            this.label7.Name = "label7";
            this.label7.Size = new Size(67, 13);
            this.label7.TabIndex = 72;
            this.label7.Text = "Учредители";
            // 
            // uchreditelyTextBox
            // 
            this.uchreditelyTextBox.Location = new Point(206, 164);
            this.uchreditelyTextBox.Name = "uchreditelyTextBox";
            this.uchreditelyTextBox.Size = new Size(339, 20);
            this.uchreditelyTextBox.TabIndex = 8;
            this.uchreditelyTextBox.TextChanged += new EventHandler(this.Validate);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(4, 193);
            this.label8.Name = "label8";
            this.label8.Size = new Size(174, 13);
            this.label8.TabIndex = 74;
            this.label8.Text = "Номер учредительного договора";
            // 
            // numberUchrDogtextBox
            // 
            this.numberUchrDogtextBox.Location = new Point(206, 190);
            this.numberUchrDogtextBox.Name = "numberUchrDogtextBox";
            this.numberUchrDogtextBox.Size = new Size(339, 20);
            this.numberUchrDogtextBox.TabIndex = 9;
            this.numberUchrDogtextBox.TextChanged += new EventHandler(this.Validate);
            // 
            // uchrDogDatePicker
            // 
            ((Control)this.uchrDogDatePicker).Location = new Point(206, 216);
            ((Control)this.uchrDogDatePicker).Name = "uchrDogDatePicker";
            ((Control)this.uchrDogDatePicker).Size = new Size(339, 20);
            ((Control)this.uchrDogDatePicker).TabIndex = 10;
            this.uchrDogDatePicker.Value = new DateTime(2007, 12, 17, 14, 23, 31, 119);
            ((DateTimePicker)this.uchrDogDatePicker).ValueChanged += new EventHandler(this.Validate);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(4, 220);
            this.label9.Name = "label9";
            this.label9.Size = new Size(166, 13);
            this.label9.TabIndex = 76;
            this.label9.Text = "Дата учредительного договора";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(4, 245);
            this.label11.Name = "label11";
            this.label11.Size = new Size(187, 13);
            this.label11.TabIndex = 79;
            this.label11.Text = "Ответственный за проведение ЕГЭ";
            // 
            // egeFioTextBox
            // 
            this.egeFioTextBox.Location = new Point(206, 242);
            this.egeFioTextBox.Name = "egeFioTextBox";
            this.egeFioTextBox.Size = new Size(339, 20);
            this.egeFioTextBox.TabIndex = 11;
            this.egeFioTextBox.TextChanged += new EventHandler(this.Validate);
            // 
            // cityTypeComboBox
            // 
            ((ComboBox)this.cityTypeComboBox).AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            ((ComboBox)this.cityTypeComboBox).AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cityTypeComboBox.AutoDropDownWidth = true;
            this.cityTypeComboBox.DisplayMember = "DisplayMember";
            ((ComboBox)this.cityTypeComboBox).DropDownStyle = ComboBoxStyle.DropDownList;
            ((ListControl)this.cityTypeComboBox).FormattingEnabled = true;
            this.cityTypeComboBox.IsNullable = false;
            ((Control)this.cityTypeComboBox).Location = new Point(206, 268);
            ((Control)this.cityTypeComboBox).Name = "cityTypeComboBox";
            this.cityTypeComboBox.NullText = "не задано";
            this.cityTypeComboBox.ReadOnly = false;
            ((Control)this.cityTypeComboBox).Size = new Size(339, 21);
            ((Control)this.cityTypeComboBox).TabIndex = 12;
            this.cityTypeComboBox.ValueMember = "ValueMember";
            ((ListControl)this.cityTypeComboBox).ValueMemberChanged += new EventHandler(this.Validate);
            ((Control)this.cityTypeComboBox).TextChanged += new EventHandler(this.Validate);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(4, 271);
            this.label12.Name = "label12";
            this.label12.Size = new Size(131, 13);
            this.label12.TabIndex = 81;
            this.label12.Text = "Тип населенного пункта";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(4, 304);
            this.label13.Name = "label13";
            this.label13.Size = new Size(156, 13);
            this.label13.TabIndex = 83;
            this.label13.Text = "Сотрудник кадровой службы:";
            // 
            // employeeManagerFamilyTextBox
            // 
            this.employeeManagerFamilyTextBox.Location = new Point(77, 320);
            this.employeeManagerFamilyTextBox.Name = "employeeManagerFamilyTextBox";
            this.employeeManagerFamilyTextBox.Size = new Size(114, 20);
            this.employeeManagerFamilyTextBox.TabIndex = 13;
            this.employeeManagerFamilyTextBox.TextChanged += new EventHandler(this.Validate);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(4, 323);
            this.label14.Name = "label14";
            this.label14.Size = new Size(56, 13);
            this.label14.TabIndex = 84;
            this.label14.Text = "Фамилия";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(199, 323);
            this.label15.Name = "label15";
            this.label15.Size = new Size(29, 13);
            this.label15.TabIndex = 86;
            this.label15.Text = "Имя";
            // 
            // employeeManagerNameTextBox
            // 
            this.employeeManagerNameTextBox.Location = new Point(234, 320);
            this.employeeManagerNameTextBox.Name = "employeeManagerNameTextBox";
            this.employeeManagerNameTextBox.Size = new Size(121, 20);
            this.employeeManagerNameTextBox.TabIndex = 14;
            this.employeeManagerNameTextBox.TextChanged += new EventHandler(this.Validate);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(361, 323);
            this.label16.Name = "label16";
            this.label16.Size = new Size(54, 13);
            this.label16.TabIndex = 88;
            this.label16.Text = "Отчество";
            // 
            // employeeManagerSurnameTextBox
            // 
            this.employeeManagerSurnameTextBox.Location = new Point(421, 320);
            this.employeeManagerSurnameTextBox.Name = "employeeManagerSurnameTextBox";
            this.employeeManagerSurnameTextBox.Size = new Size(124, 20);
            this.employeeManagerSurnameTextBox.TabIndex = 15;
            this.employeeManagerSurnameTextBox.TextChanged += new EventHandler(this.Validate);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(4, 349);
            this.label17.Name = "label17";
            this.label17.Size = new Size(65, 13);
            this.label17.TabIndex = 90;
            this.label17.Text = "Должность";
            // 
            // employeeManagerPositionTextBox
            // 
            this.employeeManagerPositionTextBox.Location = new Point(77, 346);
            this.employeeManagerPositionTextBox.Name = "employeeManagerPositionTextBox";
            this.employeeManagerPositionTextBox.Size = new Size(468, 20);
            this.employeeManagerPositionTextBox.TabIndex = 16;
            this.employeeManagerPositionTextBox.TextChanged += new EventHandler(this.Validate);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(4, 138);
            this.label2.Name = "label2";
            this.label2.Size = new Size(57, 13);
            this.label2.TabIndex = 72;
            this.label2.Text = "Директор";
            // 
            // directorTextBox
            // 
            this.directorTextBox.Location = new Point(206, 138);
            this.directorTextBox.Name = "directorTextBox";
            this.directorTextBox.ReadOnly = true;
            this.directorTextBox.Size = new Size(339, 20);
            this.directorTextBox.TabIndex = 8;
            this.directorTextBox.TextChanged += new EventHandler(this.Validate);
            // 
            // OuMainView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label17);
            this.Controls.Add(this.employeeManagerPositionTextBox);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.employeeManagerSurnameTextBox);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.employeeManagerNameTextBox);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.employeeManagerFamilyTextBox);
            this.Controls.Add(this.cityTypeComboBox);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.egeFioTextBox);
            this.Controls.Add(this.uchrDogDatePicker);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.numberUchrDogtextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.directorTextBox);
            this.Controls.Add(this.uchreditelyTextBox);
            this.Controls.Add(this.addressOuAdvancedTextBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.nameOuTextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.shortNameOuTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ixmenexCodeTextBox);
            this.Name = "OuMainView";
            this.Size = new Size(562, 376);
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
