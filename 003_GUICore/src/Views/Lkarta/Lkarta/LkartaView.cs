/*
 * Lkarta editor view, a tabbed editable document view that builds its designer layout and then
 * creates its own LkartaViewPresenter.
 */
using System.Drawing;
using System.Windows.Forms;

using GUI.Core.Documents;
using GUI.Core.Services;

namespace GUI.Core.Views.Lkarta.Lkarta
{
    public class LkartaView : EditableTabbedDocumentView, ILkartaView, ITabbedView
    {
        private System.ComponentModel.IContainer components = null;

         public LkartaView()
        {
            InitializeComponent();
            // The presenter is created only after InitializeComponent, so it receives a view whose
            // layout is already built.
            Presenter = new LkartaViewPresenter(this);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LkartaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LkartaView";
            this.Size = new System.Drawing.Size(542, 365);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
