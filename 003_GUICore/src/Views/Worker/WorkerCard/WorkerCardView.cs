using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.WorkerCard
{
    /// <summary>
    /// The worker card: one tab per page, added by the presenter on its first load.
    /// </summary>
    public class WorkerCardView : EditableTabbedDocumentView, IWorkerCardView
    {
        public WorkerCardView()
        {
            Size = new System.Drawing.Size(800, 600);
            Presenter = new WorkerCardViewPresenter(this);
        }
    }
}
