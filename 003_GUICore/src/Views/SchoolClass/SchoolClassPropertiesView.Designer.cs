using System.Windows.Forms;

namespace GUI.Core.Views.SchoolClass
{
    partial class SchoolClassPropertiesView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new System.Windows.Forms.GroupBox();
            labelCorrectionClassType = new System.Windows.Forms.Label();
            correctionTypeComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            isCorrectionClassCheckBox = new System.Windows.Forms.CheckBox();
            isCompensatoryCheckBox = new System.Windows.Forms.CheckBox();
            smenaComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            languageComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            labelSmena = new System.Windows.Forms.Label();
            labelLanguage = new System.Windows.Forms.Label();
            classMasterComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            labelClassMaster = new System.Windows.Forms.Label();
            educationFormLabel = new System.Windows.Forms.Label();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            educationFormComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            label1 = new System.Windows.Forms.Label();
            studyPeriodTypeComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            groupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            tableLayoutPanel1.SetColumnSpan(groupBox1, 2);
            groupBox1.Controls.Add(labelCorrectionClassType);
            groupBox1.Controls.Add(correctionTypeComboBox);
            groupBox1.Controls.Add(isCorrectionClassCheckBox);
            groupBox1.Controls.Add(isCompensatoryCheckBox);
            groupBox1.Location = new System.Drawing.Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(288, 136);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Вид класса";
            // 
            // labelCorrectionClassType
            // 
            labelCorrectionClassType.Location = new System.Drawing.Point(16, 48);
            labelCorrectionClassType.Name = "labelCorrectionClassType";
            labelCorrectionClassType.Size = new System.Drawing.Size(256, 16);
            labelCorrectionClassType.TabIndex = 7;
            labelCorrectionClassType.Text = "Тип коррекционного класса";
            // 
            // correctionTypeComboBox
            // 
            correctionTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            correctionTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            correctionTypeComboBox.AutoDropDownWidth = true;
            correctionTypeComboBox.DisplayMember = "DisplayMember";
            correctionTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            correctionTypeComboBox.Enabled = false;
            correctionTypeComboBox.IsNullable = true;
            correctionTypeComboBox.Location = new System.Drawing.Point(16, 72);
            correctionTypeComboBox.Name = "correctionTypeComboBox";
            correctionTypeComboBox.NullText = "не задан";
            correctionTypeComboBox.ReadOnly = false;
            correctionTypeComboBox.Size = new System.Drawing.Size(256, 21);
            correctionTypeComboBox.TabIndex = 1;
            correctionTypeComboBox.ValueMember = "ValueMember";
            correctionTypeComboBox.SelectedIndexChanged += Validate;
            correctionTypeComboBox.ValueMemberChanged += Validate;
            // 
            // isCorrectionClassCheckBox
            // 
            isCorrectionClassCheckBox.Location = new System.Drawing.Point(16, 16);
            isCorrectionClassCheckBox.Name = "isCorrectionClassCheckBox";
            isCorrectionClassCheckBox.Size = new System.Drawing.Size(256, 24);
            isCorrectionClassCheckBox.TabIndex = 0;
            isCorrectionClassCheckBox.Text = "Класс коррекционного обучения";
            isCorrectionClassCheckBox.CheckStateChanged += Validate;
            isCorrectionClassCheckBox.CheckedChanged += isCorrectionClassCheckBox_CheckedChanged;
            // 
            // isCompensatoryCheckBox
            // 
            isCompensatoryCheckBox.Location = new System.Drawing.Point(16, 104);
            isCompensatoryCheckBox.Name = "isCompensatoryCheckBox";
            isCompensatoryCheckBox.Size = new System.Drawing.Size(184, 24);
            isCompensatoryCheckBox.TabIndex = 2;
            isCompensatoryCheckBox.Text = "Компенсирующего обучения";
            isCompensatoryCheckBox.CheckedChanged += Validate;
            // 
            // smenaComboBox
            // 
            smenaComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            smenaComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            smenaComboBox.AutoDropDownWidth = true;
            smenaComboBox.DisplayMember = "DisplayMember";
            smenaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            smenaComboBox.IsNullable = false;
            smenaComboBox.Location = new System.Drawing.Point(145, 172);
            smenaComboBox.Name = "smenaComboBox";
            smenaComboBox.NullText = "не задана";
            smenaComboBox.ReadOnly = false;
            smenaComboBox.Size = new System.Drawing.Size(232, 21);
            smenaComboBox.TabIndex = 1;
            smenaComboBox.ValueMember = "ValueMember";
            smenaComboBox.SelectedIndexChanged += Validate;
            smenaComboBox.ValueMemberChanged += Validate;
            // 
            // languageComboBox
            // 
            languageComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            languageComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            languageComboBox.AutoDropDownWidth = true;
            languageComboBox.DisplayMember = "DisplayMember";
            languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            languageComboBox.IsNullable = true;
            languageComboBox.Location = new System.Drawing.Point(145, 199);
            languageComboBox.Name = "languageComboBox";
            languageComboBox.NullText = "не задан";
            languageComboBox.ReadOnly = false;
            languageComboBox.Size = new System.Drawing.Size(232, 21);
            languageComboBox.TabIndex = 2;
            languageComboBox.ValueMember = "ValueMember";
            languageComboBox.SelectedIndexChanged += Validate;
            languageComboBox.ValueMemberChanged += Validate;
            // 
            // labelSmena
            // 
            labelSmena.Location = new System.Drawing.Point(3, 169);
            labelSmena.Name = "labelSmena";
            labelSmena.Size = new System.Drawing.Size(136, 16);
            labelSmena.TabIndex = 3;
            labelSmena.Text = "Смена";
            // 
            // labelLanguage
            // 
            labelLanguage.Location = new System.Drawing.Point(3, 196);
            labelLanguage.Name = "labelLanguage";
            labelLanguage.Size = new System.Drawing.Size(136, 16);
            labelLanguage.TabIndex = 3;
            labelLanguage.Text = "Язык обучения";
            // 
            // classMasterComboBox
            // 
            classMasterComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            classMasterComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            classMasterComboBox.AutoDropDownWidth = true;
            classMasterComboBox.DisplayMember = "DisplayMember";
            classMasterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            classMasterComboBox.IsNullable = false;
            classMasterComboBox.Location = new System.Drawing.Point(145, 145);
            classMasterComboBox.Name = "classMasterComboBox";
            classMasterComboBox.NullText = "не задан";
            classMasterComboBox.ReadOnly = false;
            classMasterComboBox.Size = new System.Drawing.Size(232, 21);
            classMasterComboBox.TabIndex = 0;
            classMasterComboBox.ValueMember = "ValueMember";
            classMasterComboBox.SelectedIndexChanged += Validate;
            classMasterComboBox.ValueMemberChanged += Validate;
            // 
            // labelClassMaster
            // 
            labelClassMaster.Location = new System.Drawing.Point(3, 142);
            labelClassMaster.Name = "labelClassMaster";
            labelClassMaster.Size = new System.Drawing.Size(136, 16);
            labelClassMaster.TabIndex = 7;
            labelClassMaster.Text = "Классный руководитель";
            // 
            // educationFormLabel
            // 
            educationFormLabel.Location = new System.Drawing.Point(3, 223);
            educationFormLabel.Name = "educationFormLabel";
            educationFormLabel.Size = new System.Drawing.Size(136, 16);
            educationFormLabel.TabIndex = 40;
            educationFormLabel.Text = "Форма обучения";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel1.Controls.Add(languageComboBox, 1, 3);
            tableLayoutPanel1.Controls.Add(smenaComboBox, 1, 2);
            tableLayoutPanel1.Controls.Add(labelLanguage, 0, 3);
            tableLayoutPanel1.Controls.Add(classMasterComboBox, 1, 1);
            tableLayoutPanel1.Controls.Add(labelSmena, 0, 2);
            tableLayoutPanel1.Controls.Add(labelClassMaster, 0, 1);
            tableLayoutPanel1.Controls.Add(educationFormLabel, 0, 4);
            tableLayoutPanel1.Controls.Add(educationFormComboBox, 1, 4);
            tableLayoutPanel1.Controls.Add(label1, 0, 5);
            tableLayoutPanel1.Controls.Add(studyPeriodTypeComboBox, 1, 5);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(441, 393);
            tableLayoutPanel1.TabIndex = 41;
            // 
            // educationFormComboBox
            // 
            educationFormComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            educationFormComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            educationFormComboBox.AutoDropDownWidth = true;
            educationFormComboBox.DisplayMember = "DisplayMember";
            educationFormComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            educationFormComboBox.IsNullable = false;
            educationFormComboBox.Location = new System.Drawing.Point(145, 226);
            educationFormComboBox.Name = "educationFormComboBox";
            educationFormComboBox.NullText = "не задан";
            educationFormComboBox.ReadOnly = false;
            educationFormComboBox.Size = new System.Drawing.Size(232, 21);
            educationFormComboBox.TabIndex = 3;
            educationFormComboBox.ValueMember = "ValueMember";
            educationFormComboBox.SelectedIndexChanged += Validate;
            educationFormComboBox.ValueMemberChanged += Validate;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 250);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(89, 13);
            label1.TabIndex = 43;
            label1.Text = "Тип оценивания";
            // 
            // studyPeriodTypeComboBox
            // 
            studyPeriodTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            studyPeriodTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            studyPeriodTypeComboBox.AutoDropDownWidth = true;
            studyPeriodTypeComboBox.DisplayMember = "DisplayMember";
            studyPeriodTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            studyPeriodTypeComboBox.IsNullable = false;
            studyPeriodTypeComboBox.Location = new System.Drawing.Point(145, 253);
            studyPeriodTypeComboBox.Name = "studyPeriodTypeComboBox";
            studyPeriodTypeComboBox.NullText = "не задан";
            studyPeriodTypeComboBox.ReadOnly = false;
            studyPeriodTypeComboBox.Size = new System.Drawing.Size(232, 21);
            studyPeriodTypeComboBox.TabIndex = 4;
            studyPeriodTypeComboBox.ValueMember = "ValueMember";
            studyPeriodTypeComboBox.SelectedIndexChanged += Validate;
            studyPeriodTypeComboBox.ValueMemberChanged += Validate;
            // 
            // SchoolClassPropertiesView
            // 
            BackColor = System.Drawing.Color.GhostWhite;
            Controls.Add(tableLayoutPanel1);
            Name = "SchoolClassPropertiesView";
            Size = new System.Drawing.Size(441, 393);
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            groupBox1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private VelneLin.NullableControls.Windows.NullableComboBox smenaComboBox;
        private VelneLin.NullableControls.Windows.NullableComboBox languageComboBox;
        private System.Windows.Forms.Label labelSmena;
        private System.Windows.Forms.Label labelLanguage;
        private VelneLin.NullableControls.Windows.NullableComboBox classMasterComboBox;
        private System.Windows.Forms.Label labelClassMaster;
        private System.Windows.Forms.CheckBox isCompensatoryCheckBox;
        private VelneLin.NullableControls.Windows.NullableComboBox correctionTypeComboBox;
        private System.Windows.Forms.Label labelCorrectionClassType;
        private System.Windows.Forms.Label educationFormLabel;
        private System.Windows.Forms.CheckBox isCorrectionClassCheckBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private VelneLin.NullableControls.Windows.NullableComboBox educationFormComboBox;
        private Label label1;
        private VelneLin.NullableControls.Windows.NullableComboBox studyPeriodTypeComboBox;
    }
}
