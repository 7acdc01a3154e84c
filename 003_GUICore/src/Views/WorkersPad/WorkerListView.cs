/*
 * Read-only-style worker grid with its toolbar hidden, full-row selection and a context menu
 * attached through WorkersCMController.
 */
using GUI.Core.Controls.ContextMenu;


#region

using Contracts.DTO.WorkersPad;

#endregion

namespace GUI.Core.Views.WorkersPad
{
    public class WorkerListView : BaseGridView<DtoWorkerGridItem, WorkerListViewPresenter>, IWorkerListView
    {
        private readonly string title;

        public WorkerListView(string title)
        {
            this.title = title;

            ToolbarVisible = false;
            dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // The controller instance is not kept in a field; it receives the new menu and the
            // grid.
            new WorkersCMController(new System.Windows.Forms.ContextMenuStrip(), dataGrid);
        }

        public string Title
        {
            get { return title; }
        }
    }
}
