using System;
using System.Configuration;
using System.Windows.Forms;
using GUI.Core.Commands;
using GUI.Core.Services;
using Spring.Context.Support;
using Spring.WinForms;

namespace GUI.Core
{
    /// <summary>
    /// The program's start: the sign-in dialog (server port and embedded mode come from the
    /// config's appSettings "Port" and "Embedded"), then the main window built from the Spring
    /// configuration ("spring/context", or "spring/embeddedContext" and "spring/serverContext" when
    /// embedded). A cancelled
    /// sign-in ends the program.
    /// </summary>
    public static class Program
    {
        public const string Title = "Учёт учащихся и работников образования";

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += SafeExceptionHandler.Handle;
            AppDomain.CurrentDomain.UnhandledException += SafeExceptionHandler.Handle;

            int port = int.Parse(ConfigurationManager.AppSettings["Port"]);
            bool embedded = bool.Parse(ConfigurationManager.AppSettings["Embedded"]);
            if (embedded)
            {
                // The server's services in this process: the client's context becomes the root one
                // (the sign-in already asks it for its LogonService), the server's is "ServerContext".
                ConfigurationManager.GetSection("spring/embeddedContext");
                ConfigurationManager.GetSection("spring/serverContext");
            }
            if (!new LoginCommand().Login(port, embedded))
            {
                return;
            }

            var viewService = (IViewService) ContextRegistry.GetContext()["ViewService"];
            App.Instance.AppClosing += viewService.OnAppClose;
            viewService.InitializeLayout(Title);
            App.Instance.Run(Title);
        }
    }
}
