namespace GUI.Core.Views.SchoolPreparation
{
    partial class SchoolPreparationView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.fillDatePicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.acceptedDateTimePicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.ouAcceptedCheckBox = new System.Windows.Forms.CheckBox();
            this.rospotrebDoneNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.rospotrebTotalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.ogpnDoneNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.ogpnTotalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rospotrebDoneNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rospotrebTotalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ogpnDoneNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ogpnTotalNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(753, 374);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.fillDatePicker);
            this.panel1.Controls.Add(this.acceptedDateTimePicker);
            this.panel1.Controls.Add(this.ouAcceptedCheckBox);
            this.panel1.Controls.Add(this.rospotrebDoneNumericUpDown);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.rospotrebTotalNumericUpDown);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.ogpnDoneNumericUpDown);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.ogpnTotalNumericUpDown);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(747, 114);
            this.panel1.TabIndex = 0;
            // 
            // fillDatePicker
            // 
            this.fillDatePicker.Location = new System.Drawing.Point(142, 12);
            this.fillDatePicker.Name = "fillDatePicker";
            this.fillDatePicker.Size = new System.Drawing.Size(125, 20);
            this.fillDatePicker.TabIndex = 12;
            this.fillDatePicker.Value = new System.DateTime(2008, 5, 22, 19, 30, 45, 928);
            this.fillDatePicker.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // acceptedDateTimePicker
            // 
            this.acceptedDateTimePicker.Location = new System.Drawing.Point(416, 90);
            this.acceptedDateTimePicker.Name = "acceptedDateTimePicker";
            this.acceptedDateTimePicker.Size = new System.Drawing.Size(165, 20);
            this.acceptedDateTimePicker.TabIndex = 11;
            this.acceptedDateTimePicker.Value = new System.DateTime(2008, 5, 22, 19, 29, 56, 54);
            this.acceptedDateTimePicker.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // ouAcceptedCheckBox
            // 
            this.ouAcceptedCheckBox.AutoSize = true;
            this.ouAcceptedCheckBox.Location = new System.Drawing.Point(28, 93);
            this.ouAcceptedCheckBox.Name = "ouAcceptedCheckBox";
            this.ouAcceptedCheckBox.Size = new System.Drawing.Size(365, 17);
            this.ouAcceptedCheckBox.TabIndex = 10;
            this.ouAcceptedCheckBox.Text = "Образовательное учреждение принято муниципальной комиссией";
            this.ouAcceptedCheckBox.UseVisualStyleBackColor = true;
            this.ouAcceptedCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // rospotrebDoneNumericUpDown
            // 
            this.rospotrebDoneNumericUpDown.Location = new System.Drawing.Point(515, 57);
            this.rospotrebDoneNumericUpDown.Name = "rospotrebDoneNumericUpDown";
            this.rospotrebDoneNumericUpDown.Size = new System.Drawing.Size(66, 20);
            this.rospotrebDoneNumericUpDown.TabIndex = 9;
            this.rospotrebDoneNumericUpDown.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(273, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(236, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Предписания Роспотребнадзора, выполнено";
            // 
            // rospotrebTotalNumericUpDown
            // 
            this.rospotrebTotalNumericUpDown.Location = new System.Drawing.Point(515, 34);
            this.rospotrebTotalNumericUpDown.Name = "rospotrebTotalNumericUpDown";
            this.rospotrebTotalNumericUpDown.Size = new System.Drawing.Size(66, 20);
            this.rospotrebTotalNumericUpDown.TabIndex = 7;
            this.rospotrebTotalNumericUpDown.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(273, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(209, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Предписания Роспотребнадзора, всего";
            // 
            // ogpnDoneNumericUpDown
            // 
            this.ogpnDoneNumericUpDown.Location = new System.Drawing.Point(201, 58);
            this.ogpnDoneNumericUpDown.Name = "ogpnDoneNumericUpDown";
            this.ogpnDoneNumericUpDown.Size = new System.Drawing.Size(66, 20);
            this.ogpnDoneNumericUpDown.TabIndex = 5;
            this.ogpnDoneNumericUpDown.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(170, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Предписания ОГПН, выполнено";
            // 
            // ogpnTotalNumericUpDown
            // 
            this.ogpnTotalNumericUpDown.Location = new System.Drawing.Point(201, 35);
            this.ogpnTotalNumericUpDown.Name = "ogpnTotalNumericUpDown";
            this.ogpnTotalNumericUpDown.Size = new System.Drawing.Size(66, 20);
            this.ogpnTotalNumericUpDown.TabIndex = 3;
            this.ogpnTotalNumericUpDown.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(143, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Предписания ОГПН, всего";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Дата заполнения";
            // 
            // SchoolPreparationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SchoolPreparationView";
            this.Size = new System.Drawing.Size(753, 374);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rospotrebDoneNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rospotrebTotalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ogpnDoneNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ogpnTotalNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown rospotrebDoneNumericUpDown;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown rospotrebTotalNumericUpDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown ogpnDoneNumericUpDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown ogpnTotalNumericUpDown;
        private System.Windows.Forms.CheckBox ouAcceptedCheckBox;
        private VelneLin.NullableControls.Windows.NullableDateTimePicker fillDatePicker;
        private VelneLin.NullableControls.Windows.NullableDateTimePicker acceptedDateTimePicker;
    }
}
