/*
 * Context menu for kinder grids. It holds a single "Открыть" item followed by a trailing
 * separator. The two-argument constructor passes no converter, so selected rows are read directly
 * as IHasId.
 */
using System;
using System.Windows.Forms;

using Contracts.DTO;
using Contracts.Services;

using VelneLin.BODataGridView;


namespace GUI.Core.Controls.ContextMenu
{
    public class KIndersCMController : OrderMenuController
    {
        public KIndersCMController(ContextMenuStrip menuStrip, BODataGridView dataGridView)
            : base(menuStrip, dataGridView, null)
        {
        }

        public KIndersCMController(ContextMenuStrip menuStrip, BODataGridView dataGridView, Func<object, IHasId> convertorFunc)
            : base(menuStrip, dataGridView, convertorFunc)
        {
        }

        protected override void addSubcontrollers()
        {
            addController(new ShowKinderCMIController(this));
            addSeparator();
        }
    }
}
