namespace GUI.Core.Views.Marks {
	partial class RemoveMarkTypesView {
		private System.ComponentModel.IContainer components;
		private VelneLin.BODataGridView.BODataGridView markTypesGrid;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent() {
			this.markTypesGrid = new VelneLin.BODataGridView.BODataGridView();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.markTypesGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// markTypesGrid
			// 
			this.markTypesGrid.AllowUserToResizeRows = false;
			this.markTypesGrid.CheckBoxes = true;
			this.markTypesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.markTypesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.markTypesGrid.Location = new System.Drawing.Point(0, 0);
			this.markTypesGrid.Name = "markTypesGrid";
			this.markTypesGrid.RowHeadersWidth = 33;
			this.markTypesGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.markTypesGrid.RowTemplate.Height = 20;
			this.markTypesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.markTypesGrid.SelectRowOnClick = true;
			this.markTypesGrid.ShowEditingIcon = false;
			this.markTypesGrid.Size = new System.Drawing.Size(235, 144);
			this.markTypesGrid.TabIndex = 0;
			this.markTypesGrid.VirtualMode = true;
			// 
			// RemoveMarkTypesView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.markTypesGrid);
			this.Name = "RemoveMarkTypesView";
			this.Size = new System.Drawing.Size(235, 144);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.markTypesGrid)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
