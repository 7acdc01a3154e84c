/*
 * Pairs the main and properties editable documents and reports when saving is not possible.
 */
using GUI.Core.Documents;

namespace GUI.Core.Views.MuoPassport
{
    public interface IMuoPassportView
    {
        IEditableDocument MainView { get; }

        IEditableDocument PropertiesView { get; }

        void ShowCannotSaveMessage(string msg);
    }

}
