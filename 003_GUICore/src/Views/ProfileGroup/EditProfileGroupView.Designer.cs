namespace GUI.Core.Views.ProfileGroup
{
    partial class EditProfileGroupView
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

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.classTypeComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.profileComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.sipSelector = new GUI.Core.Views.ProfileGroup.SipSelector();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.nameTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.classTypeComboBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.profileComboBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.sipSelector, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(669, 476);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Тип класса";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Название";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameTextBox.Location = new System.Drawing.Point(74, 3);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(171, 20);
            this.nameTextBox.TabIndex = 3;
            this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
            // 
            // classTypeComboBox
            // 
            this.classTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.classTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.classTypeComboBox.AutoDropDownWidth = true;
            this.classTypeComboBox.DisplayMember = "DisplayMember";
            this.classTypeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.classTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.classTypeComboBox.FormattingEnabled = true;
            this.classTypeComboBox.IsNullable = true;
            this.classTypeComboBox.Location = new System.Drawing.Point(74, 29);
            this.classTypeComboBox.Name = "classTypeComboBox";
            this.classTypeComboBox.NullText = "не задан";
            this.classTypeComboBox.ReadOnly = false;
            this.classTypeComboBox.Size = new System.Drawing.Size(171, 21);
            this.classTypeComboBox.TabIndex = 5;
            this.classTypeComboBox.ValueMember = "ValueMember";
            this.classTypeComboBox.SelectedValueChanged += new System.EventHandler(this.classTypeComboBox_SelectedValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Профиль";
            // 
            // profileComboBox
            // 
            this.profileComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.profileComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.profileComboBox.AutoDropDownWidth = true;
            this.profileComboBox.DisplayMember = "DisplayMember";
            this.profileComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.profileComboBox.FormattingEnabled = true;
            this.profileComboBox.IsNullable = true;
            this.profileComboBox.Location = new System.Drawing.Point(74, 56);
            this.profileComboBox.Name = "profileComboBox";
            this.profileComboBox.NullText = "не задан";
            this.profileComboBox.ReadOnly = false;
            this.profileComboBox.Size = new System.Drawing.Size(171, 21);
            this.profileComboBox.TabIndex = 7;
            this.profileComboBox.ValueMember = "ValueMember";
            this.profileComboBox.SelectedValueChanged += new System.EventHandler(this.profileComboBox_SelectedValueChanged);
            // 
            // sipSelector
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.sipSelector, 3);
            this.sipSelector.Location = new System.Drawing.Point(3, 83);
            this.sipSelector.Name = "sipSelector";
            this.sipSelector.SelectedObjects = null;
            this.sipSelector.Size = new System.Drawing.Size(641, 390);
            this.sipSelector.TabIndex = 8;
            // 
            // EditProfileGroupView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "EditProfileGroupView";
            this.Size = new System.Drawing.Size(669, 476);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.TextBox nameTextBox;
        private VelneLin.NullableControls.Windows.NullableComboBox classTypeComboBox;
        protected System.Windows.Forms.Label label3;
        private VelneLin.NullableControls.Windows.NullableComboBox profileComboBox;
        private SipSelector sipSelector;
    }
}
