using System;
using System.Drawing;
using System.Windows.Forms;
using Spring.Context.Support;
using Spring.WinForms;

namespace GUI.Core.Documents
{
    /// <summary>
    /// A user control that shows one document: the view creates its presenter and hands it to
    /// Presenter.
    /// </summary>
    public class DocumentViewBase : UserControl, IDocumentView
    {
        private Bitmap icon;

        protected Document Presenter { get; set; }

        public IDocument Document
        {
            get { return Presenter; }
        }

        /// <summary>
        /// Fills the presenter from the configuration's definition of that name, for properties
        /// that its services by name do not give (lists, dictionaries).
        /// </summary>
        protected void AutoWire(object presenter, string objectName)
        {
            if (App.IsRuning) ContextRegistry.GetContext().ConfigureObject(presenter, objectName);
        }

        public event Action<IDocumentView> IconChanged;

        public Bitmap Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                if (IconChanged != null) IconChanged(this);
            }
        }
    }
}
