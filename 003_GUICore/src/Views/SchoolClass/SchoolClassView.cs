/*
 * An empty tabbed, editable document view for a school class. Building it lays out the control and
 * then creates a SchoolClassViewPresenter bound to this instance, so the view and its presenter
 * come into existence together. Disposing releases the designer components container along with
 * the base control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.SchoolClass;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.SchoolClass
{
    public class SchoolClassView : EditableTabbedDocumentView, ISchoolClassView
    {
        private IContainer components;

        public SchoolClassView()
        {
            InitializeComponent();
            // The presenter is created last, after the layout is set up, and receives this view.
            Presenter = new SchoolClassViewPresenter(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SchoolClassView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SchoolClassView";
            this.Size = new System.Drawing.Size(463, 374);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
