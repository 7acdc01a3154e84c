#region

using System.ComponentModel;
using System.Windows.Forms;
using VelneLin.NullableControls.Windows;

#endregion

namespace GUI.Core.Views.Worker.Vacation
{
    partial class VacationDetailsView
    {
        private IContainer components = null;

        private NullableComboBox comboBoxExtraVacationType;
        private NullableNumericUpDown numericUpDownBaseDays;
        private Label labelType;
        private Label labelReason;
        private Label labelWorkingPeriod;
        private Label labelBaseDays;
        private Label labelVacationPeriod;
        private NullableNumericUpDown numericUpDownExtraDays;
        private Label labelExtraDays;
        private NullableDateTimePicker WorkStartPicker;
        private Label label1;
        private NullableDateTimePicker WorkEndPicker;
        private Label label2;
        private NullableDateTimePicker VacationStartPicker;
        private Label label3;
        private NullableDateTimePicker VacationEndPicker;
        private Label label4;
        private NullableDateTimePicker dateTimePickerDate;
        private NullableTextBox textBoxNumber;
        private NullableComboBox comboBoxDocument;
        private Label labelDocument;
        private Label labelNumber;
        private Label labelDate;

        /// <summary> Clean up any resources being used. </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxExtraVacationType = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.numericUpDownBaseDays = new VelneLin.NullableControls.Windows.NullableNumericUpDown();
            this.labelType = new System.Windows.Forms.Label();
            this.labelReason = new System.Windows.Forms.Label();
            this.labelWorkingPeriod = new System.Windows.Forms.Label();
            this.labelBaseDays = new System.Windows.Forms.Label();
            this.labelVacationPeriod = new System.Windows.Forms.Label();
            this.numericUpDownExtraDays = new VelneLin.NullableControls.Windows.NullableNumericUpDown();
            this.labelExtraDays = new System.Windows.Forms.Label();
            this.WorkStartPicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.WorkEndPicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.VacationStartPicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.VacationEndPicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dateTimePickerDate = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.textBoxNumber = new VelneLin.NullableControls.Windows.NullableTextBox();
            this.comboBoxDocument = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.labelDocument = new System.Windows.Forms.Label();
            this.labelNumber = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBaseDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExtraDays)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxExtraVacationType
            // 
            this.comboBoxExtraVacationType.AutoDropDownWidth = true;
            this.comboBoxExtraVacationType.DisplayMember = "DisplayMember";
            this.comboBoxExtraVacationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExtraVacationType.IsNullable = true;
            this.comboBoxExtraVacationType.Location = new System.Drawing.Point(341, 77);
            this.comboBoxExtraVacationType.Name = "comboBoxExtraVacationType";
            this.comboBoxExtraVacationType.NullText = "не задан";
            this.comboBoxExtraVacationType.ReadOnly = false;
            this.comboBoxExtraVacationType.Size = new System.Drawing.Size(176, 21);
            this.comboBoxExtraVacationType.TabIndex = 103;
            this.comboBoxExtraVacationType.ValueMember = "ValueMember";
            // 
            // numericUpDownBaseDays
            // 
            this.numericUpDownBaseDays.Location = new System.Drawing.Point(123, 73);
            this.numericUpDownBaseDays.Name = "numericUpDownBaseDays";
            this.numericUpDownBaseDays.Size = new System.Drawing.Size(82, 20);
            this.numericUpDownBaseDays.TabIndex = 96;
            this.numericUpDownBaseDays.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // labelType
            // 
            this.labelType.AutoEllipsis = true;
            this.labelType.Location = new System.Drawing.Point(213, 73);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(122, 32);
            this.labelType.TabIndex = 101;
            this.labelType.Text = "Вид дополнительного отпуска";
            // 
            // labelReason
            // 
            this.labelReason.Location = new System.Drawing.Point(233, 132);
            this.labelReason.Name = "labelReason";
            this.labelReason.Size = new System.Drawing.Size(79, 17);
            this.labelReason.TabIndex = 97;
            this.labelReason.Text = "Основание:";
            // 
            // labelWorkingPeriod
            // 
            this.labelWorkingPeriod.AutoSize = true;
            this.labelWorkingPeriod.Location = new System.Drawing.Point(3, 7);
            this.labelWorkingPeriod.Name = "labelWorkingPeriod";
            this.labelWorkingPeriod.Size = new System.Drawing.Size(79, 13);
            this.labelWorkingPeriod.TabIndex = 102;
            this.labelWorkingPeriod.Text = "Перид работы";
            this.labelWorkingPeriod.Click += new System.EventHandler(this.labelWorkingPeriod_Click);
            // 
            // labelBaseDays
            // 
            this.labelBaseDays.AutoEllipsis = true;
            this.labelBaseDays.Location = new System.Drawing.Point(3, 61);
            this.labelBaseDays.Name = "labelBaseDays";
            this.labelBaseDays.Size = new System.Drawing.Size(85, 32);
            this.labelBaseDays.TabIndex = 100;
            this.labelBaseDays.Text = "Основной отпуск, дней";
            // 
            // labelVacationPeriod
            // 
            this.labelVacationPeriod.AutoSize = true;
            this.labelVacationPeriod.Location = new System.Drawing.Point(3, 36);
            this.labelVacationPeriod.Name = "labelVacationPeriod";
            this.labelVacationPeriod.Size = new System.Drawing.Size(88, 13);
            this.labelVacationPeriod.TabIndex = 98;
            this.labelVacationPeriod.Text = "Период отпуска";
            // 
            // numericUpDownExtraDays
            // 
            this.numericUpDownExtraDays.Location = new System.Drawing.Point(123, 99);
            this.numericUpDownExtraDays.Name = "numericUpDownExtraDays";
            this.numericUpDownExtraDays.Size = new System.Drawing.Size(82, 20);
            this.numericUpDownExtraDays.TabIndex = 95;
            this.numericUpDownExtraDays.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // labelExtraDays
            // 
            this.labelExtraDays.AutoEllipsis = true;
            this.labelExtraDays.Location = new System.Drawing.Point(3, 95);
            this.labelExtraDays.Name = "labelExtraDays";
            this.labelExtraDays.Size = new System.Drawing.Size(101, 37);
            this.labelExtraDays.TabIndex = 99;
            this.labelExtraDays.Text = "Дополнительный отпуск, дней";
            // 
            // WorkStartPicker
            // 
            this.WorkStartPicker.Location = new System.Drawing.Point(123, 3);
            this.WorkStartPicker.Name = "WorkStartPicker";
            this.WorkStartPicker.Size = new System.Drawing.Size(176, 20);
            this.WorkStartPicker.TabIndex = 105;
            this.WorkStartPicker.Value = new System.DateTime(2005, 12, 7, 19, 10, 55, 187);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(97, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 13);
            this.label1.TabIndex = 104;
            this.label1.Text = "с";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // WorkEndPicker
            // 
            this.WorkEndPicker.Location = new System.Drawing.Point(338, 3);
            this.WorkEndPicker.Name = "WorkEndPicker";
            this.WorkEndPicker.Size = new System.Drawing.Size(176, 20);
            this.WorkEndPicker.TabIndex = 107;
            this.WorkEndPicker.Value = new System.DateTime(2005, 12, 7, 19, 9, 44, 812);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(310, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 13);
            this.label2.TabIndex = 106;
            this.label2.Text = "по";
            // 
            // VacationStartPicker
            // 
            this.VacationStartPicker.Location = new System.Drawing.Point(123, 32);
            this.VacationStartPicker.Name = "VacationStartPicker";
            this.VacationStartPicker.Size = new System.Drawing.Size(176, 20);
            this.VacationStartPicker.TabIndex = 109;
            this.VacationStartPicker.Value = new System.DateTime(2005, 12, 7, 19, 10, 55, 187);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(97, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 108;
            this.label3.Text = "с";
            // 
            // VacationEndPicker
            // 
            this.VacationEndPicker.Location = new System.Drawing.Point(338, 29);
            this.VacationEndPicker.Name = "VacationEndPicker";
            this.VacationEndPicker.Size = new System.Drawing.Size(176, 20);
            this.VacationEndPicker.TabIndex = 111;
            this.VacationEndPicker.Value = new System.DateTime(2005, 12, 7, 19, 9, 44, 812);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(310, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(19, 13);
            this.label4.TabIndex = 110;
            this.label4.Text = "по";
            // 
            // dateTimePickerDate
            // 
            this.dateTimePickerDate.Location = new System.Drawing.Point(123, 200);
            this.dateTimePickerDate.Name = "dateTimePickerDate";
            this.dateTimePickerDate.Size = new System.Drawing.Size(390, 20);
            this.dateTimePickerDate.TabIndex = 117;
            this.dateTimePickerDate.Value = new System.DateTime(2006, 1, 19, 13, 40, 16, 390);
            // 
            // textBoxNumber
            // 
            this.textBoxNumber.Location = new System.Drawing.Point(123, 176);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.Size = new System.Drawing.Size(390, 20);
            this.textBoxNumber.TabIndex = 116;
            // 
            // comboBoxDocument
            // 
            this.comboBoxDocument.AutoDropDownWidth = true;
            this.comboBoxDocument.DisplayMember = "DisplayMember";
            this.comboBoxDocument.IsNullable = true;
            this.comboBoxDocument.Location = new System.Drawing.Point(123, 152);
            this.comboBoxDocument.Name = "comboBoxDocument";
            this.comboBoxDocument.NullText = "не задан";
            this.comboBoxDocument.ReadOnly = false;
            this.comboBoxDocument.Size = new System.Drawing.Size(390, 21);
            this.comboBoxDocument.TabIndex = 115;
            this.comboBoxDocument.ValueMember = "ValueMember";
            // 
            // labelDocument
            // 
            this.labelDocument.Location = new System.Drawing.Point(26, 155);
            this.labelDocument.Name = "labelDocument";
            this.labelDocument.Size = new System.Drawing.Size(60, 21);
            this.labelDocument.TabIndex = 112;
            this.labelDocument.Text = "Документ";
            // 
            // labelNumber
            // 
            this.labelNumber.Location = new System.Drawing.Point(26, 176);
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Size = new System.Drawing.Size(65, 21);
            this.labelNumber.TabIndex = 113;
            this.labelNumber.Text = "Номер";
            // 
            // labelDate
            // 
            this.labelDate.Location = new System.Drawing.Point(26, 200);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(52, 21);
            this.labelDate.TabIndex = 114;
            this.labelDate.Text = "Дата";
            // 
            // VacationDetailsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dateTimePickerDate);
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.comboBoxDocument);
            this.Controls.Add(this.labelDocument);
            this.Controls.Add(this.labelNumber);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.VacationStartPicker);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.VacationEndPicker);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.WorkStartPicker);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.WorkEndPicker);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxExtraVacationType);
            this.Controls.Add(this.numericUpDownBaseDays);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelReason);
            this.Controls.Add(this.labelWorkingPeriod);
            this.Controls.Add(this.labelBaseDays);
            this.Controls.Add(this.labelVacationPeriod);
            this.Controls.Add(this.numericUpDownExtraDays);
            this.Controls.Add(this.labelExtraDays);
            this.Name = "VacationDetailsView";            
            this.Size = new System.Drawing.Size(532, 245);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBaseDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExtraDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
