/*
 * Default IApplication: holds a command collection, a workspace dictionary, the command tree root
 * and the main form, and runs that form in the WinForms message loop. InitializeLayout has to come
 * before Run, since Run hands the form to Application.Run. On its first call it creates a
 * MainForm, applies window state, bounds and an optional saved docking layout, and forwards the
 * form's closing and closed events to AppClosing and AppClosed. Toolbars and menu are then built
 * from the "/Toolbar" and "/Menu" subtrees of the command tree root.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Spring.WinForms.Commands;
using Spring.WinForms.Events;
using Spring.WinForms.Forms;
using Spring.WinForms.Menu;
using Spring.WinForms.Workspaces;
using Spring.WinForms.Workspaces.Weifenluo;

namespace Spring.WinForms
{
    public class DefaultApplication : IApplication, IDisposable
    {
        #region Methods

        public void Run()
        {
            Run(string.Empty);
        }

        public void Run(string title)
        {
            Application.EnableVisualStyles();
            // The cast requires the main form to be a Form; any other IMainForm throws
            // InvalidCastException here.
            Application.Run((System.Windows.Forms.Form)form);
        }

        #endregion

        #region Properties

        public WinForms.Commands.CommandCollection Commands
        {
            get { return commands; }
        }

        public IMainForm Form
        {
            get { return form; }
            set { form = value; }
        }

        public CommandTree CommandTreeRoot
        {
            get { return commandTreeRoot; }
            set
            {
                commandTreeRoot = value;
            }
        }
        #endregion

        #region Properties

        public IDictionary<string, IWorkspace> Workspaces
        {
            get { return workspaces; }
        }

        #endregion

        public void Exit()
        {
            form.Close();
        }

        public void InitializeLayout(string title, Stream stream, DeserializeObject deserializeObject, FormWindowState formWindowState, Rectangle formBounds)
        {

            // A form set earlier, through the Form setter or a previous call, is kept as is.
            // State, bounds and layout are then not applied and events are not hooked again, but
            // toolbars and menu are still rebuilt.
            if (form == null)
            {
                MainForm mainForm =
                    new MainForm() {WindowState = formWindowState};
                // Bounds are applied only for a non-maximized window, so a maximized start keeps
                // the form's own normal bounds.
                if ( formWindowState != FormWindowState.Maximized ) mainForm.Bounds = formBounds;
                form = mainForm;
                form.InitializeLayout(stream, deserializeObject);
                form.MainFormClosed += FormClosed;
                form.MainFormClosing += FormClosing;
            }

            // CreateToolbars and CreateMenu return early on a null subtree, so a root without
            // "/Toolbar" or "/Menu" is tolerated whenever Get yields null.
            if (commandTreeRoot != null)
            {
                CreateToolbars(commandTreeRoot.Get("/Toolbar"), form);

            }
            if (commandTreeRoot != null)
            {
                CreateMenu(commandTreeRoot.Get("/Menu"), form);

            }
            if ( ! string.IsNullOrEmpty(title)) ((System.Windows.Forms.Form)form).Text = title;
        }

        /// <summary>
        /// Passes the same CancelEventArgs object on, so a handler's Cancel value is visible to
        /// whoever raised MainFormClosing.
        /// </summary>
        private void FormClosing(CancelEventArgs obj)
        {
            if (AppClosing != null)
                AppClosing(obj);
        }

        public void InitializeLayout(string title, FormWindowState formWindowState, Rectangle formBounds)
        {
            // Passes a null stream and deserializer, so no saved docking layout is supplied.
            InitializeLayout(title, null, null, formWindowState, formBounds);
        }

        /// <summary>
        /// It occurs when application is closed.
        /// </summary>
        public event Action AppClosed;

        public event Action<System.ComponentModel.CancelEventArgs> AppClosing;

        /// <summary>
        /// Counterpart of InitializeLayout: returns the window state and bounds to feed back in,
        /// and writes the docking layout to the stream.
        /// </summary>
        public void GetLayout(Stream stream, out FormWindowState formWindowState, out Rectangle formBounds)
        {
            System.Windows.Forms.Form form1 = (System.Windows.Forms.Form)form;
            formWindowState = form1.WindowState;
            formBounds = form1.Bounds;
            form.SaveLayout(stream);
        }

        private void FormClosed(EventArgs obj)
        {
            if (AppClosed != null)
                AppClosed();
        }

        public void Dispose()
        {
            // Only the form is disposed; commands and workspaces are left to their owners.
            if (form != null && form is IDisposable)
            {
                ((IDisposable)form).Dispose();
            }
        }

        private static void CreateToolbars(WinForms.Menu.CommandTree tree, IMainForm mainForm)
        {
            if (tree == null) return;
            mainForm.SetToolbars(ToolbarBuilder.CreateToolbars(tree));
        }

        private static void CreateMenu(WinForms.Menu.CommandTree tree, IMainForm form)
        {
            if (tree == null) return;

            form.SetMenu(MenuBuilder.CreateMenu(tree));
        }

        #region Fields

        private readonly CommandCollection commands = new CommandCollection();
        #endregion

        private readonly IDictionary<string, IWorkspace> workspaces = new Dictionary<string, IWorkspace>();
        private CommandTree commandTreeRoot;
        private IMainForm form;
    }
}
