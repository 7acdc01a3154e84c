using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.WorkerCard
{
    /// <summary>
    /// The staff member's card; saving it refreshes the workers pad.
    /// </summary>
    public interface IWorkerCardView : IEditableDocumentView
    {
    }
}
