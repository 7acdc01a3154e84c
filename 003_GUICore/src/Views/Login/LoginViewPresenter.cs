/*
 * Drives the login dialog: the constructor subscribes to the view's Init, Login and Exit events.
 * Init prefills the server and user name from settings. Login picks a logon service, either from
 * the Spring context in embedded mode or as a remoting proxy over tcp, and authenticates. On
 * success it saves settings, fills the RemoteHostInfo singleton and closes with OK; Exit closes
 * with Cancel. Failures appear through ShowError, and the dialog stays open.
 */
using System.Windows.Forms;
using System;
using Contracts.Services;
using Client;

namespace GUI.Core.Views.Login
{
	public class LoginViewPresenter
	{
		internal static String LoginExceptionText = "Ошибка входа: ";
		internal static String PingExceptionText = "Ошибка доступа к серверу";
		internal static String InvalidCredentialsText = "Неверное имя пользователя или пароль.";
		/// <summary>
		/// In embedded mode this marker is shown in the server box, and LoginView disables the box
		/// whenever it holds this text.
		/// </summary>
		public static String EmbeddedServerString = "(без сервера)";
		
		private const String proto = "tcp";
		private readonly ILoginView view;
		private readonly Boolean embeddedServer;
		private readonly Int32 port;
		
		private ILogonService springContextLogonService;

		private static String MakeUrl(String prot, String host, int port, String serviceName)
		{
			return String.Format("{0}://{1}:{2}/{3}", prot, host, port, serviceName);
		}
		
		public LoginViewPresenter(ILoginView view, int port, bool embeddedServer)
		{
			this.view = view;
			this.port = port;
			this.embeddedServer = embeddedServer;
            // LoginView creates this presenter without keeping a reference, so these subscriptions
            // are what tie it to the view.
            view.Login += Login;
            view.Exit += Exit;
            view.Init += Init;
        }

        private void Init(object sender, EventArgs e)
        {
            view.Server = embeddedServer ? EmbeddedServerString : Properties.Settings.Default.ServerHost;
            view.Username = Properties.Settings.Default.Username;
        }
		
		private void Exit(object sender, EventArgs e)
		{
			view.Close(DialogResult.Cancel);
		}
		
		private void Login(object sender, EventArgs e)
		{
			String host = view.Server;
			
			try
			{
				ILogonService service;
				
				if (embeddedServer)
					service = SpringContextLogonService;
				else
					service = (ILogonService)Activator.GetObject(typeof(ILogonService), MakeUrl(proto, host, port, "ILogonService"));

				var user = service.Login(view.Username, view.Password);
				// A null user means the credentials were rejected rather than an error occurring.
				Success = user != null;
				if(Success)
				{
                    // The embedded marker is no host: a later sign-in over TCP keeps the last server.
                    if (!embeddedServer) Properties.Settings.Default.ServerHost = view.Server;
                    Properties.Settings.Default.Username = view.Username;
                    Properties.Settings.Default.Save();

					var remoteHostInfo = RemoteHostInfo.Instance;
					// In embedded mode Host receives the marker string.
					remoteHostInfo.Host = view.Server;
					remoteHostInfo.Port = port;
					remoteHostInfo.Proto = proto;
					remoteHostInfo.User = user;
					
					view.Close(DialogResult.OK);					
				}
				else
					view.ShowError(InvalidCredentialsText);
			}			
			catch (Exception ex)
			{
				// Any exception, remoting failures included, is shown with the login-error prefix,
				// and the dialog stays open for another attempt.
				view.ShowError(LoginExceptionText + ex.Message);
			}			
		}

        private ILogonService SpringContextLogonService
        {
            get
            {
                // The Spring lookup runs only once; later attempts reuse the cached service.
                if (springContextLogonService == null)
                    springContextLogonService = (ILogonService) Spring.Context.Support.ContextRegistry.GetContext()["LogonService"];

                return springContextLogonService;
            }
        }

		public Boolean Success { get; private set; }		
	}
}
