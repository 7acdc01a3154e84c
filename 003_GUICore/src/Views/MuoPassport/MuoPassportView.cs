/*
 * Puts the main page and the properties page on two tabs titled by their own documents, and hands
 * those documents to MuoPassportViewPresenter, which loads and saves both. OnSaving is passed down
 * to each page.
 */
using System.Windows.Forms;
using GUI.Core.Documents;
using GUI.Core.Views.MuoPassport.MuoMain;
using GUI.Core.Views.MuoPassport.MuoProperties;

namespace GUI.Core.Views.MuoPassport
{
    /// <summary>
    /// The MUO passport: its main page and its properties, one tab each.
    /// </summary>
    public class MuoPassportView : EditableTabbedDocumentView, IMuoPassportView
    {
        private readonly MuoMainView mainView = new MuoMainView();
        private readonly MuoPropertiesView propertiesView = new MuoPropertiesView();

        public MuoPassportView()
        {
            // The titles come from each page's document, which the page's constructor has already
            // created.
            AddTab(mainView.Document.Title, mainView);
            AddTab(propertiesView.Document.Title, propertiesView);
            Presenter = new MuoPassportViewPresenter(this);
        }

        public IEditableDocument MainView
        {
            get { return mainView.Document; }
        }

        public IEditableDocument PropertiesView
        {
            get { return propertiesView.Document; }
        }

        public void ShowCannotSaveMessage(string msg)
        {
            ShowMessage(msg);
        }

        public override void OnSaving()
        {
            // The main page is told first, then the properties.
            mainView.OnSaving();
            propertiesView.OnSaving();
        }
    }
}
