/*
 * Base class that attaches a ContextMenuStrip to a BODataGridView and builds the menu from
 * per-item controllers. The constructor first wires the strip to the grid. When the application is
 * running, it lets Spring fill this object's properties. Only then does it call the subclass's
 * addSubcontrollers, so injected services are already set when the items are created. Each time
 * the strip opens, every item controller gets OnMenuOpening to recompute its Enabled state from
 * the current selection. Items read the selection through GetSelectedItems.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Spring.Context.Support;
using Spring.WinForms;

using VelneLin.BODataGridView;

namespace GUI.Core.Controls.ContextMenu
{
    public abstract class ContextMenuController
    {
        private const string AUTOWIRED_OBJECT_ID = "AutoWireObject";

        private readonly List<ContextMenuItemController> itemControllers = new List<ContextMenuItemController>();

        private readonly ContextMenuStrip menuStrip;
        private readonly BODataGridView dataGridView;

        protected ContextMenuController(ContextMenuStrip menuStrip, BODataGridView dataGridView)
        {
            this.menuStrip = menuStrip;
            this.dataGridView = dataGridView;
            // Assigning the strip to the grid makes the grid show it on right-click; no separate
            // mouse handling is needed.
            dataGridView.ContextMenuStrip = menuStrip;
            this.menuStrip.Opening += new System.ComponentModel.CancelEventHandler(menuOpening);

            //autowire context movements
            if (App.IsRuning) ContextRegistry.GetContext().ConfigureObject(this, AUTOWIRED_OBJECT_ID);

            // Runs a subclass override from the base constructor. A subclass constructor body has
            // not run yet at this point, so fields it assigns are still unset while the items are
            // being added.
            addSubcontrollers();
        }

        void menuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            foreach (ContextMenuItemController controller in itemControllers)
            {
                controller.OnMenuOpening();
            }
        }

        protected abstract void addSubcontrollers();

        /// <summary>
        /// Items appear in the menu in the order the subclass calls addController and addSeparator.
        /// </summary>
        protected void addController(ContextMenuItemController controller)
        {
            itemControllers.Add(controller);
            menuStrip.Items.Add(controller.MenuItem);
        }

        public IList<T> GetSelectedItems<T>()
        {
            // Copies the grid's current selection into a new read-only list. Callers get a
            // snapshot that they cannot modify and that does not follow later selection changes.
            return new List<T>(dataGridView.SelectedItems<T>()).AsReadOnly();
        }

        protected void addSeparator()
        {
            menuStrip.Items.Add("-");
        }
    }
}
