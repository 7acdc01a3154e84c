using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Stavka
{
    /// <summary>
    /// The editor of a worker's post (stavka) that the job granted and director granted order views embed.
    /// </summary>
    public interface IEditStavkaView : IEditableDocumentView
    {
    }
}
