/*
 * Builds the workers grid's context menu on the shared OrderMenuController base. Every item
 * controller receives this controller, so all of them read the same selected rows.
 */
using System;
using System.Windows.Forms;
using Contracts.DTO;
using VelneLin.BODataGridView;

namespace GUI.Core.Controls.ContextMenu
{
    public class WorkersCMController : OrderMenuController
    {
        public WorkersCMController(ContextMenuStrip menuStrip, BODataGridView dataGridView) : base(menuStrip, dataGridView, null) {}

        public WorkersCMController(ContextMenuStrip menuStrip, BODataGridView dataGridView, Func<object, IHasId> convertorFunc)
            : base(menuStrip, dataGridView, convertorFunc) {}

        protected override void addSubcontrollers()
        {
            // The open item is registered first, with a separator after it, followed by the worker
            // actions.
            addController(new ShowWorkerCMIController(this));
            addSeparator();
            addController(new AddWorkersToPadCMIController(this));
            addController(new WorkerOrdersCMIController(this));
            addController(new DeleteNewWorkerCMIController(this));
        }
    }
}
