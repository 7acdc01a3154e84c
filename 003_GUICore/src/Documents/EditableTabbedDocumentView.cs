/*
 * Hosts several document views in one editable view, each filled into its own tab page of a tab
 * control that fills the whole view. Tabs appear in the order AddTab is called, ClearTabs removes
 * them all at once, and ShowMessage shows text in a message box.
 */
using System;
using System.Windows.Forms;

namespace GUI.Core.Documents
{
    /// <summary>
    /// An editable view whose parts are other document views, one tab each.
    /// </summary>
    public class EditableTabbedDocumentView : EditableDocumentView, ITabbedView
    {
        private readonly TabControl tabControl;

        public EditableTabbedDocumentView()
        {
            // Fill docking makes the tab control take the whole view; the view owns it and
            // disposes it with itself.
            tabControl = new TabControl { Dock = DockStyle.Fill };
            Controls.Add(tabControl);
        }

        public void AddTab(string caption, IDocumentView view)
        {
            AddTab(caption, view, null);
        }

        /// <summary>
        /// onEnterHandler runs each time the tab is entered.
        /// </summary>
        public void AddTab(string caption, IDocumentView view, EventHandler onEnterHandler)
        {
            var page = new TabPage(caption);
            // The view must be a Control, since a tab page can only hold controls; any other
            // IDocumentView throws InvalidCastException here, before a page is added.
            var control = (Control) view;
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            if (onEnterHandler != null)
            {
                page.Enter += onEnterHandler;
            }
            tabControl.TabPages.Add(page);
        }

        public void ClearTabs()
        {
            tabControl.TabPages.Clear();
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(message, "КИАСУО");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tabControl.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
