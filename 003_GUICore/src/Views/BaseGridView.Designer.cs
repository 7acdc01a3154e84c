namespace GUI.Core.Views
{
    public partial class BaseGridView<TDto, TPresenter>
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGrid = new VelneLin.BODataGridView.BODataGridView();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.addRecordButton = new System.Windows.Forms.ToolStripButton();
            this.removeRecordButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeperator = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();

            // dataGrid
            // 
            this.dataGrid.AllowUserToResizeRows = false;
            this.dataGrid.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dataGrid.CheckBoxes = false;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.Location = new System.Drawing.Point(0, 25);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowHeadersWidth = 33;
            this.dataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGrid.RowTemplate.Height = 20;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGrid.SelectRowOnClick = false;
            this.dataGrid.ShowEditingIcon = false;
            this.dataGrid.Size = new System.Drawing.Size(441, 300);
            this.dataGrid.TabIndex = 0;
            this.dataGrid.VirtualMode = true;
            this.dataGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_OnCellDoubleClick);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.addRecordButton, this.toolStripSeperator, this.removeRecordButton });
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip1";
            this.toolStrip.Size = new System.Drawing.Size(441, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";

            // 
            // addRecordButton
            // 
            this.addRecordButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addRecordButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addRecordButton.Name = "addRecordButton";
            this.addRecordButton.Size = new System.Drawing.Size(23, 22);
            this.addRecordButton.Text = "toolStripButton1";
            this.addRecordButton.Click += new System.EventHandler(this.OnAddRecordClick);
            // 
            // removeRecordButton
            // 
            this.removeRecordButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.removeRecordButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeRecordButton.Name = "removeRecordButton";
            this.removeRecordButton.Size = new System.Drawing.Size(23, 22);
            this.removeRecordButton.Text = "toolStripButton2";
            this.removeRecordButton.Click += new System.EventHandler(this.OnRemoveRecordClick);
            // 
            // toolStripSeperator
            // 
            this.toolStripSeperator.Name = "toolStripSeparator1";
            this.toolStripSeperator.Size = new System.Drawing.Size(6, 25);
            // 
            // BaseGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.toolStrip);
            this.Name = "BaseGridView";
            this.Size = new System.Drawing.Size(441, 325);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected VelneLin.BODataGridView.BODataGridView dataGrid;
        protected System.Windows.Forms.ToolStrip toolStrip;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeperator;
        protected System.Windows.Forms.ToolStripItem addRecordButton;
        protected System.Windows.Forms.ToolStripItem removeRecordButton;
    }
}
