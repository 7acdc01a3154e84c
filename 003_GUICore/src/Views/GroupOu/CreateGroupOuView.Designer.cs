namespace GUI.Core.Views.GroupOu
{
	public partial class CreateGroupOuView : GUI.Core.Documents.EditableDocumentView, ICreateGroupOuView
	{
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code

		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.serversGrid = new VelneLin.BODataGridView.BODataGridView();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.groupMasterCombobox = new VelneLin.NullableControls.Windows.NullableComboBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serversGrid)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// serversGrid
			// 
			this.serversGrid.AllowUserToResizeRows = false;
			this.serversGrid.CheckBoxes = true;
			this.serversGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableLayoutPanel1.SetColumnSpan(this.serversGrid, 2);
			this.serversGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.serversGrid.Location = new System.Drawing.Point(3, 30);
			this.serversGrid.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
			this.serversGrid.Name = "serversGrid";
			this.serversGrid.RowHeadersWidth = 33;
			this.serversGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.serversGrid.RowTemplate.Height = 20;
			this.serversGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.serversGrid.SelectRowOnClick = true;
			this.serversGrid.ShowEditingIcon = false;
			this.serversGrid.Size = new System.Drawing.Size(605, 242);
			this.serversGrid.TabIndex = 0;
			this.serversGrid.VirtualMode = true;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.serversGrid, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.groupMasterCombobox, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(628, 275);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(74, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Головное ОУ";
			// 
			// groupMasterCombobox
			// 
			this.groupMasterCombobox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.groupMasterCombobox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.groupMasterCombobox.AutoDropDownWidth = true;
			this.groupMasterCombobox.DisplayMember = "DisplayMember";
			this.groupMasterCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.groupMasterCombobox.FormattingEnabled = true;
			this.groupMasterCombobox.IsNullable = true;
			this.groupMasterCombobox.Location = new System.Drawing.Point(83, 3);
			this.groupMasterCombobox.Name = "groupMasterCombobox";
			this.groupMasterCombobox.NullText = "не задано";
			this.groupMasterCombobox.ReadOnly = false;
			this.groupMasterCombobox.Size = new System.Drawing.Size(308, 21);
			this.groupMasterCombobox.TabIndex = 2;
			this.groupMasterCombobox.ValueMember = "ValueMember";
			// 
			// CreateGroupOuView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "CreateGroupOuView";
			this.Size = new System.Drawing.Size(628, 275);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serversGrid)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
		private VelneLin.BODataGridView.BODataGridView serversGrid;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label1;
		private VelneLin.NullableControls.Windows.NullableComboBox groupMasterCombobox;
	}
}
