/*
 * Document contract with title, type and icon strings, and methods to load or reload it.
 */
namespace GUI.Core.Documents
{
    public interface IDocument
    {
        string Title { get; }
        string Type { get; }
        string Icon { get; }

        void ReloadDocument();
        void LoadDocument(object obj);
    }
}
