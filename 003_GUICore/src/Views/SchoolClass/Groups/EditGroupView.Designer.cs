namespace GUI.Core.Views.SchoolClass.Groups
{
    partial class EditGroupView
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.groupNameTextBox = new System.Windows.Forms.TextBox();
            this.isDefaultLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.classesComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.1791F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75.8209F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupNameTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.isDefaultLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.classesComboBox, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(335, 61);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Название";
            // 
            // groupNameTextBox
            // 
            this.groupNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupNameTextBox.Location = new System.Drawing.Point(77, 23);
            this.groupNameTextBox.Name = "groupNameTextBox";
            this.groupNameTextBox.Size = new System.Drawing.Size(229, 20);
            this.groupNameTextBox.TabIndex = 1;
            this.groupNameTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // isDefaultLabel
            // 
            this.isDefaultLabel.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.isDefaultLabel, 2);
            this.isDefaultLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.isDefaultLabel.Location = new System.Drawing.Point(3, 40);
            this.isDefaultLabel.Name = "isDefaultLabel";
            this.isDefaultLabel.Size = new System.Drawing.Size(303, 21);
            this.isDefaultLabel.TabIndex = 2;
            this.isDefaultLabel.Text = "Группа \"Весь класс\"";
            this.isDefaultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.isDefaultLabel.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "Класс";
            // 
            // classesComboBox
            // 
            this.classesComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.classesComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.classesComboBox.AutoDropDownWidth = true;
            this.classesComboBox.DisplayMember = "DisplayMember";
            this.classesComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.classesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.classesComboBox.FormattingEnabled = true;
            this.classesComboBox.IsNullable = true;
            this.classesComboBox.Location = new System.Drawing.Point(77, 3);
            this.classesComboBox.Name = "classesComboBox";
            this.classesComboBox.NullText = "не задан";
            this.classesComboBox.ReadOnly = false;
            this.classesComboBox.Size = new System.Drawing.Size(229, 21);
            this.classesComboBox.TabIndex = 3;
            this.classesComboBox.ValueMember = "ValueMember";
            this.classesComboBox.SelectedValueChanged += new System.EventHandler(this.Validate);
            // 
            // EditGroupView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "EditGroupView";
            this.Size = new System.Drawing.Size(335, 61);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox groupNameTextBox;
        private System.Windows.Forms.Label isDefaultLabel;
        private System.Windows.Forms.Label label2;
        private VelneLin.NullableControls.Windows.NullableComboBox classesComboBox;




    }
}
