/*
 * Base for one context menu entry. It owns a ToolStripMenuItem whose Click runs Do. The owning
 * menu controller calls OnMenuOpening before each display so the item can set its own Enabled
 * state.
 */
using System.Windows.Forms;

namespace GUI.Core.Controls.ContextMenu
{
    public abstract class ContextMenuItemController
    {
        private readonly ToolStripMenuItem menuItem;

        public ToolStripMenuItem MenuItem
        {
            get { return menuItem; }
        }

        protected ContextMenuItemController(string text)
        {
            menuItem = new ToolStripMenuItem(text);
            menuItem.Click += (sender, e) => Do();
        }

        protected abstract void Do();

        public abstract void OnMenuOpening();
    }
}
