using GUI.Core.Controls;
using Spring.Context.Support;
using Spring.WinForms;

namespace GUI.Core.Documents
{
    /// <summary>
    /// Base of every presenter. A presenter is made by its view with new, so its services are
    /// filled in from the Spring configuration here, as the context menu controllers do.
    /// LoadDocument remembers its argument, so ReloadDocument loads the same source again.
    /// </summary>
    public abstract class Document : IDocument
    {
        private const string AUTOWIRED_OBJECT_ID = "AutoWireObject";

        /// <summary>
        /// The object last given to LoadDocument.
        /// </summary>
        protected object savedObj;

        protected Document()
        {
            if (App.IsRuning) ContextRegistry.GetContext().ConfigureObject(this, AUTOWIRED_OBJECT_ID);
        }

        public abstract string Title { get; }

        /// <summary>
        /// The class's full name: the view service and the refresh filters tell documents apart
        /// by it.
        /// </summary>
        public virtual string Type
        {
            get { return GetType().FullName; }
        }

        public virtual string Icon
        {
            get { return null; }
        }

        /// <summary>
        /// True while ReloadDocument runs, so a presenter can keep what it built on the first load.
        /// </summary>
        protected bool Reloading { get; private set; }

        public virtual void ReloadDocument()
        {
            Reloading = true;
            try
            {
                ReallyLoadDocument(savedObj);
            }
            finally
            {
                Reloading = false;
            }
        }

        public void LoadDocument(object obj)
        {
            savedObj = obj;
            ReallyLoadDocument(obj);
        }

        protected abstract void ReallyLoadDocument(object obj);

        /// <summary>
        /// Shows an object's text in an advanced text box; null shows an empty box.
        /// </summary>
        public static void SetAdvTextBoxTextFromObject(IAdvancedTextBox textBox, object obj)
        {
            textBox.Text = obj == null ? string.Empty : obj.ToString();
        }
    }
}
