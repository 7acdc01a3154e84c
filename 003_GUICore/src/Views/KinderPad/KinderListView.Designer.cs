using System.ComponentModel;
using System.Windows.Forms;
using VelneLin.BODataGridView;

namespace GUI.Core.Views.KinderPad
{
    partial class KinderListView
    {
        private IContainer components = null;
        private BODataGridView kinderListDataGridView;

        private ContextMenuStrip contextMenu;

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
            components = new System.ComponentModel.Container();
            kinderListDataGridView = new BODataGridView();

            contextMenu = new System.Windows.Forms.ContextMenuStrip(components);

            ((System.ComponentModel.ISupportInitialize)(this.kinderListDataGridView)).BeginInit();
            this.SuspendLayout();

            this.kinderListDataGridView.AllowUserToResizeRows = false;
            this.kinderListDataGridView.CheckBoxes = false;
            this.kinderListDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.kinderListDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kinderListDataGridView.Location = new System.Drawing.Point(0, 0);
            this.kinderListDataGridView.Name = "kinderListDataGridView";
            this.kinderListDataGridView.RowHeadersWidth = 33;
            this.kinderListDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.kinderListDataGridView.RowTemplate.Height = 20;
            this.kinderListDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.kinderListDataGridView.SelectRowOnClick = true;
            this.kinderListDataGridView.ShowEditingIcon = false;
            this.kinderListDataGridView.Size = new System.Drawing.Size(150, 150);
            this.kinderListDataGridView.TabIndex = 1;
            this.kinderListDataGridView.VirtualMode = true;

            this.kinderListDataGridView.CellDoubleClick += OnKinderDoubleClick;

            contextMenu.Name = "contextMenu";
            contextMenu.Size = new System.Drawing.Size(153, 26);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kinderListDataGridView);
            this.Name = "KinderListView";
            ((System.ComponentModel.ISupportInitialize)(this.kinderListDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
