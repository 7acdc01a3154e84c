using System;
using System.Drawing;
using System.Windows.Forms;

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
