namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    partial class SelectClassesView
    {
        private System.ComponentModel.IContainer components;

        private VelneLin.BODataGridView.BODataGridView gridView;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.gridView = new VelneLin.BODataGridView.BODataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView
            // 
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.CheckBoxes = true;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            this.gridView.Name = "gridView";
            this.gridView.RowHeadersWidth = 33;
            this.gridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridView.RowTemplate.Height = 20;
            this.gridView.SelectRowOnClick = false;
            this.gridView.ShowEditingIcon = false;
            this.gridView.Size = new System.Drawing.Size(366, 264);
            this.gridView.TabIndex = 0;
            this.gridView.VirtualMode = true;
            // 
            // SelectClassesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridView);
            this.Name = "SelectClassesView";
            this.Size = new System.Drawing.Size(366, 264);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
