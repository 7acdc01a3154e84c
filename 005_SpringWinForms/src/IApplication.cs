using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Spring.WinForms.Commands;
using Spring.WinForms.Forms;
using Spring.WinForms.Menu;
using Spring.WinForms.Workspaces;

namespace Spring.WinForms
{
    /// <summary>
    /// Creates the view saved under a layout's persist string; a null View leaves it out.
    /// </summary>
    public delegate ViewInfo DeserializeObject(string persistString);

    /// <summary>
    /// The application: its main form, workspaces by key, the command tree its menu and toolbars
    /// come from, and the commands they registered.
    /// </summary>
    public interface IApplication
    {
        void Run();
        void Run(string title);
        void Exit();

        CommandCollection Commands { get; }
        IMainForm Form { get; set; }
        CommandTree CommandTreeRoot { get; set; }
        IDictionary<string, IWorkspace> Workspaces { get; }

        void InitializeLayout(string title, Stream stream, DeserializeObject deserializeObject, FormWindowState formWindowState, Rectangle formBounds);
        void InitializeLayout(string title, FormWindowState formWindowState, Rectangle formBounds);
        void GetLayout(Stream stream, out FormWindowState formWindowState, out Rectangle formBounds);

        event Action AppClosed;
        event Action<CancelEventArgs> AppClosing;
    }
}
