using System.ComponentModel;
using System.Windows.Forms;
using GUI.Core.Views.SchoolClass;

namespace GUI.Core.Views.KinderPad
{
    partial class KinderPadView
    {
        private IContainer components = null;
        private SchoolClassesTreeView kinderGroupView;
        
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
            this.kinderGroupView = new SchoolClassesTreeView();
            this.SuspendLayout();

            this.kinderGroupView.BackColor = System.Drawing.SystemColors.Window;
            this.kinderGroupView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kinderGroupView.Location = new System.Drawing.Point(0, 0);
            this.kinderGroupView.Name = "kinderGroupView";
            this.kinderGroupView.Size = new System.Drawing.Size(150, 150);
            this.kinderGroupView.TabIndex = 1;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kinderGroupView);
            this.Name = "KinderPadView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
