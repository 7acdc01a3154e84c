/*
 * Declares the main window's contract and implements it as a form that holds a dock panel, a flow
 * panel of toolbars and a menu added later. The layout is saved as UTF-8 XML and restored through
 * a caller-given deserializer, with the restored pads put into the toolbox workspace. SetMenu and
 * SetToolbars dispose what they replace. The two closing events are raised after the form's own
 * handling.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Spring.WinForms.Workspaces.Weifenluo;
using WeifenLuo.WinFormsUI.Docking;

namespace Spring.WinForms.Forms
{
    /// <summary>
    /// The window the application runs: its menu, its toolbars and the dock panel that holds the
    /// document and toolbox workspaces.
    /// </summary>
    public interface IMainForm
    {
        /// <summary>
        /// deserializeObject turns each persisted string of the layout back into a ViewInfo.
        /// </summary>
        void InitializeLayout(Stream stream, DeserializeObject deserializeObject);
        void SaveLayout(Stream stream);
        void SetMenu(MenuStrip menu);
        void SetToolbars(ToolStrip[] toolbars);
        void Close();

        event Action<EventArgs> MainFormClosed;
        /// <summary>
        /// Carries the closing arguments, so a subscriber can set Cancel to keep the window open.
        /// </summary>
        event Action<CancelEventArgs> MainFormClosing;
    }

    public class MainForm : Form, IMainForm
    {
        /// <summary>
        /// Created in the constructor and exposed through DockPanel for the workspaces.
        /// </summary>
        private readonly DockPanel dockPanel;
        // Mono's ToolStripPanel lays the toolbars of a row over each other; a flow panel does not.
        private readonly FlowLayoutPanel toolStripPanel = new FlowLayoutPanel
                                                              {
                                                                  Dock = DockStyle.Top,
                                                                  AutoSize = true,
                                                                  AutoSizeMode = AutoSizeMode.GrowAndShrink
                                                              };
        /// <summary>
        /// The menu currently shown; null until the first SetMenu call.
        /// </summary>
        private MenuStrip menu;

        public MainForm()
        {
            // DockingWindow style lets documents dock like other windows instead of sitting only
            // in tabs.
            dockPanel = new DockPanel
                            {
                                Dock = DockStyle.Fill,
                                DocumentStyle = DocumentStyle.DockingWindow,
                                Theme = new PlainTheme()
                            };
            Size = new System.Drawing.Size(800, 600);
            // The last control added docks outermost: menu above toolbars above the panel.
            Controls.Add(dockPanel);
            Controls.Add(toolStripPanel);
        }

        public DockPanel DockPanel
        {
            get { return dockPanel; }
        }

        public void InitializeLayout(Stream stream, DeserializeObject deserializeObject)
        {
            // With no stream or no deserializer the current layout stays as it is.
            if (stream == null || deserializeObject == null) return;
            // A saved layout holds pads; they go back into the toolbox workspace.
            ToolboxWorkspace toolbox = App.Instance.Workspaces.Values.OfType<ToolboxWorkspace>().FirstOrDefault();
            // Called once per persisted content; a null return gives the dock panel no content for
            // that entry.
            dockPanel.LoadFromXml(stream, delegate(string persistString)
                                              {
                                                  ViewInfo info = deserializeObject(persistString);
                                                  // A string that yields no info or no view, or a
                                                  // missing toolbox workspace, gives null.
                                                  return info == null || info.View == null || toolbox == null ? null : toolbox.Restore(info);
                                              });
        }

        public void SaveLayout(Stream stream)
        {
            dockPanel.SaveAsXml(stream, Encoding.UTF8);
        }

        public void SetMenu(MenuStrip newMenu)
        {
            // The old menu is removed and disposed, so only one menu strip is ever on the form.
            if (menu != null)
            {
                Controls.Remove(menu);
                menu.Dispose();
            }
            menu = newMenu;
            // Added after the toolbar panel, so it docks above it.
            menu.Dock = DockStyle.Top;
            Controls.Add(menu);
            // Registers the strip as the form's main menu.
            MainMenuStrip = menu;
        }

        public void SetToolbars(ToolStrip[] toolbars)
        {
            // ToArray takes a copy first, because removing controls while enumerating the live
            // collection would change it mid-loop.
            foreach (Control old in toolStripPanel.Controls.Cast<Control>().ToArray())
            {
                toolStripPanel.Controls.Remove(old);
                old.Dispose();
            }
            // One row, in the order of the command tree.
            foreach (ToolStrip toolbar in toolbars)
            {
                // Without docking, each toolbar takes its own size and the flow panel places it
                // next to the previous one.
                toolbar.Dock = DockStyle.None;
                toolStripPanel.Controls.Add(toolbar);
            }
        }

        public event Action<EventArgs> MainFormClosed;
        public event Action<CancelEventArgs> MainFormClosing;

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call raises the form's own FormClosing event first, then this event gets
            // the same arguments, where Cancel can still stop the close.
            base.OnFormClosing(e);
            if (MainFormClosing != null) MainFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Raised only after the base has run, once the form is really closed.
            if (MainFormClosed != null) MainFormClosed(e);
        }
    }
}
