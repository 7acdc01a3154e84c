namespace GUI.Core.Views.OuPassport.AdditionalInfo
{
    partial class AdditionalInfoView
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
            this.label1 = new System.Windows.Forms.Label();
            this.phoneTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.emailTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.faksTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.webTextBox = new System.Windows.Forms.TextBox();
            this.openOuDatePicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.organOpenOuTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.organUstavOutextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.nubmerUstavOuTextBox = new System.Windows.Forms.TextBox();
            this.ustavDateTimePicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.attestationDateTimePicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.vedomstvoComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.sobctvTypeComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.okfsCodeLabel = new System.Windows.Forms.Label();
            this.okopfCodeLabel = new System.Windows.Forms.Label();
            this.organizationComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ouTypeComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.subTypeOuComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Телефон";
            // 
            // phoneTextBox
            // 
            this.phoneTextBox.Location = new System.Drawing.Point(229, 16);
            this.phoneTextBox.Name = "phoneTextBox";
            this.phoneTextBox.Size = new System.Drawing.Size(378, 20);
            this.phoneTextBox.TabIndex = 0;
            this.phoneTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Email";
            // 
            // emailTextBox
            // 
            this.emailTextBox.Location = new System.Drawing.Point(229, 68);
            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.Size = new System.Drawing.Size(378, 20);
            this.emailTextBox.TabIndex = 2;
            this.emailTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Факс";
            // 
            // faksTextBox
            // 
            this.faksTextBox.Location = new System.Drawing.Point(229, 42);
            this.faksTextBox.Name = "faksTextBox";
            this.faksTextBox.Size = new System.Drawing.Size(378, 20);
            this.faksTextBox.TabIndex = 1;
            this.faksTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Web-сайт";
            // 
            // webTextBox
            // 
            this.webTextBox.Location = new System.Drawing.Point(229, 94);
            this.webTextBox.Name = "webTextBox";
            this.webTextBox.Size = new System.Drawing.Size(378, 20);
            this.webTextBox.TabIndex = 3;
            this.webTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // openOuDatePicker
            // 
            this.openOuDatePicker.Location = new System.Drawing.Point(229, 120);
            this.openOuDatePicker.Name = "openOuDatePicker";
            this.openOuDatePicker.Size = new System.Drawing.Size(378, 20);
            this.openOuDatePicker.TabIndex = 4;
            this.openOuDatePicker.Value = new System.DateTime(2007, 12, 21, 14, 1, 39, 46);
            this.openOuDatePicker.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(5, 121);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(214, 13);
            this.label9.TabIndex = 78;
            this.label9.Text = "Дата открытия как муниципального ОУ ";
            this.label9.Click += new System.EventHandler(this.label9_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 149);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(217, 13);
            this.label5.TabIndex = 80;
            this.label5.Text = "Орган, принявший документ об открытии";
            // 
            // organOpenOuTextBox
            // 
            this.organOpenOuTextBox.Location = new System.Drawing.Point(229, 146);
            this.organOpenOuTextBox.Name = "organOpenOuTextBox";
            this.organOpenOuTextBox.Size = new System.Drawing.Size(378, 20);
            this.organOpenOuTextBox.TabIndex = 5;
            this.organOpenOuTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 175);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(150, 13);
            this.label6.TabIndex = 82;
            this.label6.Text = "Орган, принявший устав ОУ";
            // 
            // organUstavOutextBox
            // 
            this.organUstavOutextBox.Location = new System.Drawing.Point(229, 172);
            this.organUstavOutextBox.Name = "organUstavOutextBox";
            this.organUstavOutextBox.Size = new System.Drawing.Size(378, 20);
            this.organUstavOutextBox.TabIndex = 6;
            this.organUstavOutextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 201);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(193, 13);
            this.label7.TabIndex = 84;
            this.label7.Text = "Номер протокола о принятии устава";
            // 
            // nubmerUstavOuTextBox
            // 
            this.nubmerUstavOuTextBox.Location = new System.Drawing.Point(229, 198);
            this.nubmerUstavOuTextBox.Name = "nubmerUstavOuTextBox";
            this.nubmerUstavOuTextBox.Size = new System.Drawing.Size(378, 20);
            this.nubmerUstavOuTextBox.TabIndex = 7;
            this.nubmerUstavOuTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // ustavDateTimePicker
            // 
            this.ustavDateTimePicker.Location = new System.Drawing.Point(229, 224);
            this.ustavDateTimePicker.Name = "ustavDateTimePicker";
            this.ustavDateTimePicker.Size = new System.Drawing.Size(378, 20);
            this.ustavDateTimePicker.TabIndex = 8;
            this.ustavDateTimePicker.Value = new System.DateTime(2007, 12, 21, 14, 1, 39, 31);
            this.ustavDateTimePicker.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 228);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 13);
            this.label8.TabIndex = 86;
            this.label8.Text = "Дата принятия устава";
            // 
            // attestationDateTimePicker
            // 
            this.attestationDateTimePicker.Location = new System.Drawing.Point(229, 250);
            this.attestationDateTimePicker.Name = "attestationDateTimePicker";
            this.attestationDateTimePicker.Size = new System.Drawing.Size(378, 20);
            this.attestationDateTimePicker.TabIndex = 9;
            this.attestationDateTimePicker.Value = new System.DateTime(2007, 12, 21, 14, 1, 39, 31);
            this.attestationDateTimePicker.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 254);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(96, 13);
            this.label10.TabIndex = 88;
            this.label10.Text = "Дата аттестации ";
            // 
            // vedomstvoComboBox
            // 
            this.vedomstvoComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.vedomstvoComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.vedomstvoComboBox.AutoDropDownWidth = true;
            this.vedomstvoComboBox.DisplayMember = "DisplayMember";
            this.vedomstvoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vedomstvoComboBox.FormattingEnabled = true;
            this.vedomstvoComboBox.IsNullable = true;
            this.vedomstvoComboBox.Location = new System.Drawing.Point(229, 276);
            this.vedomstvoComboBox.Name = "vedomstvoComboBox";
            this.vedomstvoComboBox.NullText = "не задано";
            this.vedomstvoComboBox.ReadOnly = false;
            this.vedomstvoComboBox.Size = new System.Drawing.Size(378, 21);
            this.vedomstvoComboBox.TabIndex = 10;
            this.vedomstvoComboBox.ValueMember = "ValueMember";
            this.vedomstvoComboBox.SelectedIndexChanged += new System.EventHandler(this.Validate);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 279);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(63, 13);
            this.label12.TabIndex = 90;
            this.label12.Text = "Ведомство";
            // 
            // sobctvTypeComboBox
            // 
            this.sobctvTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.sobctvTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.sobctvTypeComboBox.AutoDropDownWidth = true;
            this.sobctvTypeComboBox.DisplayMember = "DisplayMember";
            this.sobctvTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sobctvTypeComboBox.FormattingEnabled = true;
            this.sobctvTypeComboBox.IsNullable = true;
            this.sobctvTypeComboBox.Location = new System.Drawing.Point(229, 303);
            this.sobctvTypeComboBox.Name = "sobctvTypeComboBox";
            this.sobctvTypeComboBox.NullText = "не задано";
            this.sobctvTypeComboBox.ReadOnly = false;
            this.sobctvTypeComboBox.Size = new System.Drawing.Size(245, 21);
            this.sobctvTypeComboBox.TabIndex = 11;
            this.sobctvTypeComboBox.ValueMember = "ValueMember";
            this.sobctvTypeComboBox.ValueMemberChanged += new System.EventHandler(this.Validate);
            this.sobctvTypeComboBox.SelectedValueChanged += new System.EventHandler(this.sobctvTypeComboBox_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 306);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(123, 13);
            this.label11.TabIndex = 92;
            this.label11.Text = "Форма собственности";
            // 
            // okfsCodeLabel
            // 
            this.okfsCodeLabel.AutoSize = true;
            this.okfsCodeLabel.Location = new System.Drawing.Point(575, 306);
            this.okfsCodeLabel.Name = "okfsCodeLabel";
            this.okfsCodeLabel.Size = new System.Drawing.Size(13, 13);
            this.okfsCodeLabel.TabIndex = 93;
            this.okfsCodeLabel.Text = "?";
            // 
            // okopfCodeLabel
            // 
            this.okopfCodeLabel.AutoSize = true;
            this.okopfCodeLabel.Location = new System.Drawing.Point(584, 330);
            this.okopfCodeLabel.Name = "okopfCodeLabel";
            this.okopfCodeLabel.Size = new System.Drawing.Size(13, 13);
            this.okopfCodeLabel.TabIndex = 96;
            this.okopfCodeLabel.Text = "?";
            // 
            // organizationComboBox
            // 
            this.organizationComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.organizationComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.organizationComboBox.AutoDropDownWidth = true;
            this.organizationComboBox.DisplayMember = "DisplayMember";
            this.organizationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.organizationComboBox.FormattingEnabled = true;
            this.organizationComboBox.IsNullable = true;
            this.organizationComboBox.Location = new System.Drawing.Point(229, 330);
            this.organizationComboBox.Name = "organizationComboBox";
            this.organizationComboBox.NullText = "не задано";
            this.organizationComboBox.ReadOnly = false;
            this.organizationComboBox.Size = new System.Drawing.Size(245, 21);
            this.organizationComboBox.TabIndex = 12;
            this.organizationComboBox.ValueMember = "ValueMember";
            this.organizationComboBox.ValueMemberChanged += new System.EventHandler(this.Validate);
            this.organizationComboBox.SelectedValueChanged += new System.EventHandler(this.organizationComboBox_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 333);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(180, 13);
            this.label14.TabIndex = 95;
            this.label14.Text = "Организационно-правовая форма";
            // 
            // ouTypeComboBox
            // 
            this.ouTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ouTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ouTypeComboBox.AutoDropDownWidth = true;
            this.ouTypeComboBox.DisplayMember = "DisplayMember";
            this.ouTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ouTypeComboBox.FormattingEnabled = true;
            this.ouTypeComboBox.IsNullable = true;
            this.ouTypeComboBox.Location = new System.Drawing.Point(229, 357);
            this.ouTypeComboBox.Name = "ouTypeComboBox";
            this.ouTypeComboBox.NullText = "не задано";
            this.ouTypeComboBox.ReadOnly = false;
            this.ouTypeComboBox.Size = new System.Drawing.Size(378, 21);
            this.ouTypeComboBox.TabIndex = 13;
            this.ouTypeComboBox.ValueMember = "ValueMember";
            this.ouTypeComboBox.ValueMemberChanged += new System.EventHandler(this.Validate);
            this.ouTypeComboBox.SelectedValueChanged += new System.EventHandler(this.ouTypeComboBox_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 360);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(45, 13);
            this.label13.TabIndex = 98;
            this.label13.Text = "Тип ОУ";
            // 
            // subTypeOuComboBox
            // 
            this.subTypeOuComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.subTypeOuComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.subTypeOuComboBox.AutoDropDownWidth = true;
            this.subTypeOuComboBox.DisplayMember = "DisplayMember";
            this.subTypeOuComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.subTypeOuComboBox.FormattingEnabled = true;
            this.subTypeOuComboBox.IsNullable = true;
            this.subTypeOuComboBox.Location = new System.Drawing.Point(229, 384);
            this.subTypeOuComboBox.Name = "subTypeOuComboBox";
            this.subTypeOuComboBox.NullText = "не задано";
            this.subTypeOuComboBox.ReadOnly = false;
            this.subTypeOuComboBox.Size = new System.Drawing.Size(378, 21);
            this.subTypeOuComboBox.TabIndex = 14;
            this.subTypeOuComboBox.ValueMember = "ValueMember";
            this.subTypeOuComboBox.ValueMemberChanged += new System.EventHandler(this.Validate);
            this.subTypeOuComboBox.SelectedValueChanged += new System.EventHandler(this.Validate);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 387);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(45, 13);
            this.label15.TabIndex = 100;
            this.label15.Text = "Вид ОУ";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(498, 306);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(80, 13);
            this.label16.TabIndex = 101;
            this.label16.Text = "Код по ОКФС:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(498, 330);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(89, 13);
            this.label17.TabIndex = 102;
            this.label17.Text = "Код по ОКОПФ:";
            // 
            // AdditionalInfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.subTypeOuComboBox);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.ouTypeComboBox);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.okopfCodeLabel);
            this.Controls.Add(this.organizationComboBox);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.okfsCodeLabel);
            this.Controls.Add(this.sobctvTypeComboBox);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.vedomstvoComboBox);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.attestationDateTimePicker);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.ustavDateTimePicker);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.nubmerUstavOuTextBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.organUstavOutextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.organOpenOuTextBox);
            this.Controls.Add(this.openOuDatePicker);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.webTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.faksTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.emailTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.phoneTextBox);
            this.Name = "AdditionalInfoView";
            this.Size = new System.Drawing.Size(639, 449);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox phoneTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox emailTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox faksTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox webTextBox;
        private VelneLin.NullableControls.Windows.NullableDateTimePicker openOuDatePicker;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox organOpenOuTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox organUstavOutextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox nubmerUstavOuTextBox;
        private VelneLin.NullableControls.Windows.NullableDateTimePicker ustavDateTimePicker;
        private System.Windows.Forms.Label label8;
        private VelneLin.NullableControls.Windows.NullableDateTimePicker attestationDateTimePicker;
        private System.Windows.Forms.Label label10;
        private VelneLin.NullableControls.Windows.NullableComboBox vedomstvoComboBox;
        private System.Windows.Forms.Label label12;
        private VelneLin.NullableControls.Windows.NullableComboBox sobctvTypeComboBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label okfsCodeLabel;
        private System.Windows.Forms.Label okopfCodeLabel;
        private VelneLin.NullableControls.Windows.NullableComboBox organizationComboBox;
        private System.Windows.Forms.Label label14;
        private VelneLin.NullableControls.Windows.NullableComboBox ouTypeComboBox;
        private System.Windows.Forms.Label label13;
        private VelneLin.NullableControls.Windows.NullableComboBox subTypeOuComboBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
    }
}
