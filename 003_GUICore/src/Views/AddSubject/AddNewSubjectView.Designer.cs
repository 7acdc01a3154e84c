namespace GUI.Core.Views.AddSubject
{
    partial class AddNewSubjectView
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
    	
        #region Windows Form Designer generated code
    	
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.shortTextLabel = new System.Windows.Forms.Label();
            this.subjectsGrid = new VelneLin.BODataGridView.BODataGridView();
            this.shortTextTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.subjectGroupComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.textTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textLabel = new System.Windows.Forms.Label();
            this.buttonDel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subjectsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.shortTextLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.subjectsGrid, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.shortTextTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.subjectGroupComboBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonAdd, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonDel, 2, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(410, 226);
            this.tableLayoutPanel1.TabIndex = 23;
            // 
            // shortTextLabel
            // 
            this.shortTextLabel.Location = new System.Drawing.Point(3, 0);
            this.shortTextLabel.Name = "shortTextLabel";
            this.shortTextLabel.Size = new System.Drawing.Size(132, 24);
            this.shortTextLabel.TabIndex = 17;
            this.shortTextLabel.Text = "Короткое Название";
            // 
            // subjectsGrid
            // 
            this.subjectsGrid.AllowUserToResizeRows = false;
            this.subjectsGrid.CheckBoxes = false;
            this.subjectsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableLayoutPanel1.SetColumnSpan(this.subjectsGrid, 3);
            this.subjectsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subjectsGrid.Location = new System.Drawing.Point(3, 128);
            this.subjectsGrid.Name = "subjectsGrid";
            this.subjectsGrid.RowHeadersWidth = 33;
            this.subjectsGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.subjectsGrid.RowTemplate.Height = 20;
            this.subjectsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.subjectsGrid.SelectRowOnClick = false;
            this.subjectsGrid.ShowEditingIcon = false;
            this.subjectsGrid.Size = new System.Drawing.Size(404, 66);
            this.subjectsGrid.TabIndex = 21;
            this.subjectsGrid.VirtualMode = true;
            // 
            // shortTextTextBox
            // 
            this.shortTextTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.shortTextTextBox, 2);
            this.shortTextTextBox.Location = new System.Drawing.Point(145, 3);
            this.shortTextTextBox.Name = "shortTextTextBox";
            this.shortTextTextBox.Size = new System.Drawing.Size(243, 20);
            this.shortTextTextBox.TabIndex = 1;
            this.shortTextTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 3);
            this.label2.Location = new System.Drawing.Point(3, 109);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(385, 16);
            this.label2.TabIndex = 16;
            this.label2.Text = "Предметы в выбраной группе:";
            // 
            // subjectGroupComboBox
            // 
            this.subjectGroupComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.subjectGroupComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.subjectGroupComboBox.AutoDropDownWidth = true;
            this.tableLayoutPanel1.SetColumnSpan(this.subjectGroupComboBox, 2);
            this.subjectGroupComboBox.DisplayMember = "DisplayMember";
            this.subjectGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.subjectGroupComboBox.IsNullable = true;
            this.subjectGroupComboBox.Location = new System.Drawing.Point(145, 55);
            this.subjectGroupComboBox.Name = "subjectGroupComboBox";
            this.subjectGroupComboBox.NullText = "не задана";
            this.subjectGroupComboBox.ReadOnly = false;
            this.subjectGroupComboBox.Size = new System.Drawing.Size(243, 21);
            this.subjectGroupComboBox.TabIndex = 3;
            this.subjectGroupComboBox.ValueMember = "ValueMember";
            this.subjectGroupComboBox.SelectedValueChanged += new System.EventHandler(this.OnSelectedValueChange);
            // 
            // buttonAdd
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.buttonAdd, 2);
            this.buttonAdd.Location = new System.Drawing.Point(3, 82);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(200, 24);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Text = "Добавить";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // textTextBox
            // 
            this.textTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.textTextBox, 2);
            this.textTextBox.Location = new System.Drawing.Point(145, 29);
            this.textTextBox.Name = "textTextBox";
            this.textTextBox.Size = new System.Drawing.Size(243, 20);
            this.textTextBox.TabIndex = 2;
            this.textTextBox.TextChanged += new System.EventHandler(this.Validate);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 24);
            this.label1.TabIndex = 16;
            this.label1.Text = "Группа предметов";
            // 
            // textLabel
            // 
            this.textLabel.Location = new System.Drawing.Point(3, 26);
            this.textLabel.Name = "textLabel";
            this.textLabel.Size = new System.Drawing.Size(132, 24);
            this.textLabel.TabIndex = 20;
            this.textLabel.Text = "Название";
            // 
            // buttonDel
            // 
            this.buttonDel.Location = new System.Drawing.Point(209, 82);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(179, 23);
            this.buttonDel.TabIndex = 5;
            this.buttonDel.Text = "Удалить";
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // AddNewSubjectView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AddNewSubjectView";
            this.Size = new System.Drawing.Size(410, 226);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subjectsGrid)).EndInit();
            this.ResumeLayout(false);
        }
    
    	#endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label shortTextLabel;
        private VelneLin.BODataGridView.BODataGridView subjectsGrid;
        private System.Windows.Forms.TextBox shortTextTextBox;
        private System.Windows.Forms.Label label2;
        private VelneLin.NullableControls.Windows.NullableComboBox subjectGroupComboBox;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.TextBox textTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label textLabel;
        private System.Windows.Forms.Button buttonDel;
    }
}
