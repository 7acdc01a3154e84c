namespace GUI.Core.Views.OuPassport.SelfGovernment
{
    partial class EditOuControlFormView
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
            this.controlOrganComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.bossTextBox = new System.Windows.Forms.TextBox();
            this.controlFormComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.labelBoss = new System.Windows.Forms.Label();
            this.labelControlOrgan = new System.Windows.Forms.Label();
            this.foundationDatePicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            this.foundationDateLabel = new System.Windows.Forms.Label();
            this.propsLabel = new System.Windows.Forms.Label();
            this.propsTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.controlOrganTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // controlOrganComboBox
            // 
            this.controlOrganComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.controlOrganComboBox.AutoDropDownWidth = true;
            this.controlOrganComboBox.DisplayMember = "DisplayMember";
            this.controlOrganComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controlOrganComboBox.IsNullable = true;
            this.controlOrganComboBox.Location = new System.Drawing.Point(186, 31);
            this.controlOrganComboBox.Name = "controlOrganComboBox";
            this.controlOrganComboBox.NullText = "";
            this.controlOrganComboBox.ReadOnly = false;
            this.controlOrganComboBox.Size = new System.Drawing.Size(412, 21);
            this.controlOrganComboBox.TabIndex = 1;
            this.controlOrganComboBox.ValueMember = "ValueMember";
            this.controlOrganComboBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // bossTextBox
            // 
            this.bossTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bossTextBox.Location = new System.Drawing.Point(270, 81);
            this.bossTextBox.Name = "bossTextBox";
            this.bossTextBox.Size = new System.Drawing.Size(328, 20);
            this.bossTextBox.TabIndex = 3;
            this.bossTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // controlFormComboBox
            // 
            this.controlFormComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.controlFormComboBox.AutoDropDownWidth = true;
            this.controlFormComboBox.DisplayMember = "DisplayMember";
            this.controlFormComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controlFormComboBox.IsNullable = true;
            this.controlFormComboBox.Location = new System.Drawing.Point(186, 7);
            this.controlFormComboBox.Name = "controlFormComboBox";
            this.controlFormComboBox.NullText = "";
            this.controlFormComboBox.ReadOnly = false;
            this.controlFormComboBox.Size = new System.Drawing.Size(412, 21);
            this.controlFormComboBox.TabIndex = 0;
            this.controlFormComboBox.ValueMember = "ValueMember";
            this.controlFormComboBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // labelBoss
            // 
            this.labelBoss.Location = new System.Drawing.Point(6, 81);
            this.labelBoss.Name = "labelBoss";
            this.labelBoss.Size = new System.Drawing.Size(264, 16);
            this.labelBoss.TabIndex = 11;
            this.labelBoss.Text = "Руководитель органа оперативного управления ";
            // 
            // labelControlOrgan
            // 
            this.labelControlOrgan.Location = new System.Drawing.Point(6, 31);
            this.labelControlOrgan.Name = "labelControlOrgan";
            this.labelControlOrgan.Size = new System.Drawing.Size(181, 16);
            this.labelControlOrgan.TabIndex = 8;
            this.labelControlOrgan.Text = "Орган оперативного управления";
            // 
            // foundationDatePicker
            // 
            this.foundationDatePicker.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.foundationDatePicker.Location = new System.Drawing.Point(186, 58);
            this.foundationDatePicker.Name = "foundationDatePicker";
            this.foundationDatePicker.Size = new System.Drawing.Size(412, 20);
            this.foundationDatePicker.TabIndex = 2;
            this.foundationDatePicker.Value = new System.DateTime(2005, 9, 14, 15, 17, 29, 350);
            this.foundationDatePicker.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // foundationDateLabel
            // 
            this.foundationDateLabel.Location = new System.Drawing.Point(6, 58);
            this.foundationDateLabel.Name = "foundationDateLabel";
            this.foundationDateLabel.Size = new System.Drawing.Size(181, 16);
            this.foundationDateLabel.TabIndex = 8;
            this.foundationDateLabel.Text = "Дата образования";
            // 
            // propsLabel
            // 
            this.propsLabel.Location = new System.Drawing.Point(6, 107);
            this.propsLabel.Name = "propsLabel";
            this.propsLabel.Size = new System.Drawing.Size(264, 16);
            this.propsLabel.TabIndex = 11;
            this.propsLabel.Text = "Реквизиты документа об образовании";
            // 
            // propsTextBox
            // 
            this.propsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propsTextBox.Location = new System.Drawing.Point(270, 107);
            this.propsTextBox.Name = "propsTextBox";
            this.propsTextBox.Size = new System.Drawing.Size(328, 20);
            this.propsTextBox.TabIndex = 4;
            this.propsTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(181, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Форма самоуправления";
            // 
            // controlOrganTextBox
            // 
            this.controlOrganTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.controlOrganTextBox.Location = new System.Drawing.Point(186, 32);
            this.controlOrganTextBox.Name = "controlOrganTextBox";
            this.controlOrganTextBox.Size = new System.Drawing.Size(412, 20);
            this.controlOrganTextBox.TabIndex = 1;
            this.controlOrganTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // EditOuControlFormView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.foundationDatePicker);
            this.Controls.Add(this.controlOrganComboBox);
            this.Controls.Add(this.controlOrganTextBox);
            this.Controls.Add(this.propsTextBox);
            this.Controls.Add(this.bossTextBox);
            this.Controls.Add(this.propsLabel);
            this.Controls.Add(this.controlFormComboBox);
            this.Controls.Add(this.labelBoss);
            this.Controls.Add(this.foundationDateLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelControlOrgan);
            this.Name = "EditOuControlFormView";
            this.Size = new System.Drawing.Size(623, 138);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private VelneLin.NullableControls.Windows.NullableComboBox controlOrganComboBox;
        private System.Windows.Forms.TextBox bossTextBox;
        private VelneLin.NullableControls.Windows.NullableComboBox controlFormComboBox;
        private System.Windows.Forms.Label labelBoss;
        private System.Windows.Forms.Label labelControlOrgan;
        private VelneLin.NullableControls.Windows.NullableDateTimePicker foundationDatePicker;
        private System.Windows.Forms.Label foundationDateLabel;
        private System.Windows.Forms.Label propsLabel;
        private System.Windows.Forms.TextBox propsTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox controlOrganTextBox;
    }
}
