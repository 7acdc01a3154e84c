namespace GUI.Core.Views.Lkarta.OutClassActivity
{
    partial class EditOutClassActivityView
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
            this.activityPlaceComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.activityTypeComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.labelActivityPlace = new System.Windows.Forms.Label();
            this.labelActivity = new System.Windows.Forms.Label();
            this.groupNameTextBox = new System.Windows.Forms.TextBox();
            this.labelActivityResult = new System.Windows.Forms.Label();
            this.labelActivityDate = new System.Windows.Forms.Label();
            this.activityDatePicker = new VelneLin.NullableControls.Windows.NullableDateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // activityPlaceComboBox
            // 
            this.activityPlaceComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.activityPlaceComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.activityPlaceComboBox.AutoDropDownWidth = true;
            this.activityPlaceComboBox.DisplayMember = "DisplayMember";
            this.activityPlaceComboBox.IsNullable = true;
            this.activityPlaceComboBox.Location = new System.Drawing.Point(172, 81);
            this.activityPlaceComboBox.Name = "activityPlaceComboBox";
            this.activityPlaceComboBox.NullText = "не задано";
            this.activityPlaceComboBox.ReadOnly = false;
            this.activityPlaceComboBox.Size = new System.Drawing.Size(180, 21);
            this.activityPlaceComboBox.TabIndex = 3;
            this.activityPlaceComboBox.ValueMember = "ValueMember";
            this.activityPlaceComboBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // activityTypeComboBox
            // 
            this.activityTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.activityTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.activityTypeComboBox.AutoDropDownWidth = true;
            this.activityTypeComboBox.DisplayMember = "DisplayMember";
            this.activityTypeComboBox.IsNullable = true;
            this.activityTypeComboBox.Location = new System.Drawing.Point(172, 33);
            this.activityTypeComboBox.Name = "activityTypeComboBox";
            this.activityTypeComboBox.NullText = "не задано";
            this.activityTypeComboBox.ReadOnly = false;
            this.activityTypeComboBox.Size = new System.Drawing.Size(180, 21);
            this.activityTypeComboBox.TabIndex = 1;
            this.activityTypeComboBox.ValueMember = "ValueMember";
            this.activityTypeComboBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // labelActivityPlace
            // 
            this.labelActivityPlace.Location = new System.Drawing.Point(3, 81);
            this.labelActivityPlace.Name = "labelActivityPlace";
            this.labelActivityPlace.Size = new System.Drawing.Size(163, 21);
            this.labelActivityPlace.TabIndex = 34;
            this.labelActivityPlace.Text = "Учреждение(где занимается)";
            // 
            // labelActivity
            // 
            this.labelActivity.Location = new System.Drawing.Point(3, 33);
            this.labelActivity.Name = "labelActivity";
            this.labelActivity.Size = new System.Drawing.Size(163, 21);
            this.labelActivity.TabIndex = 33;
            this.labelActivity.Text = "Направление деятельности";
            // 
            // groupNameTextBox
            // 
            this.groupNameTextBox.Location = new System.Drawing.Point(172, 57);
            this.groupNameTextBox.Name = "groupNameTextBox";
            this.groupNameTextBox.Size = new System.Drawing.Size(180, 20);
            this.groupNameTextBox.TabIndex = 2;
            this.groupNameTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // labelActivityResult
            // 
            this.labelActivityResult.Location = new System.Drawing.Point(3, 57);
            this.labelActivityResult.Name = "labelActivityResult";
            this.labelActivityResult.Size = new System.Drawing.Size(163, 20);
            this.labelActivityResult.TabIndex = 32;
            this.labelActivityResult.Text = "Название кружка, секции...";
            // 
            // labelActivityDate
            // 
            this.labelActivityDate.Location = new System.Drawing.Point(3, 9);
            this.labelActivityDate.Name = "labelActivityDate";
            this.labelActivityDate.Size = new System.Drawing.Size(163, 20);
            this.labelActivityDate.TabIndex = 31;
            this.labelActivityDate.Text = "Дата ";
            // 
            // activityDatePicker
            // 
            this.activityDatePicker.Location = new System.Drawing.Point(172, 9);
            this.activityDatePicker.Name = "activityDatePicker";
            this.activityDatePicker.Size = new System.Drawing.Size(180, 20);
            this.activityDatePicker.TabIndex = 0;
            this.activityDatePicker.Value = new System.DateTime(2007, 12, 14, 15, 6, 11, 58);
            this.activityDatePicker.ValueChanged += new System.EventHandler(this.Validate);
            // 
            // EditOutClassActivityView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.activityDatePicker);
            this.Controls.Add(this.activityPlaceComboBox);
            this.Controls.Add(this.activityTypeComboBox);
            this.Controls.Add(this.labelActivityPlace);
            this.Controls.Add(this.labelActivity);
            this.Controls.Add(this.groupNameTextBox);
            this.Controls.Add(this.labelActivityResult);
            this.Controls.Add(this.labelActivityDate);
            this.Name = "EditOutClassActivityView";
            this.Size = new System.Drawing.Size(376, 110);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private VelneLin.NullableControls.Windows.NullableComboBox activityPlaceComboBox;
        private VelneLin.NullableControls.Windows.NullableComboBox activityTypeComboBox;
        private System.Windows.Forms.Label labelActivityPlace;
        private System.Windows.Forms.Label labelActivity;
        private System.Windows.Forms.TextBox groupNameTextBox;
        private System.Windows.Forms.Label labelActivityResult;
        private System.Windows.Forms.Label labelActivityDate;
        private VelneLin.NullableControls.Windows.NullableDateTimePicker activityDatePicker;
    }
}
