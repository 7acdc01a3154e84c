using System;
using System.Drawing;
using System.Windows.Forms;

namespace GUI.Core.Views.Login
{
	/// <summary>
	/// Пользовательский контрол диалога входа в систему.
	/// </summary>
	public partial class LoginView : UserControl, ILoginView
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="port">Порт удаленного сервера.</param>
		/// <param name="embeddedServer">Использовать ли локальный сервер.</param>
		public LoginView(int port, bool embeddedServer)
		{			
			InitializeComponent();
			// The presenter is not stored; it stays reachable through the handlers it subscribes
			// to this view's events.
			new LoginViewPresenter(this, port, embeddedServer);
		}

		#region ILoginView Members
		
		/// <summary>
		/// Адрес удаленного сервера.
		/// </summary>
		public string Server { get { return tbServer.Text; } set { tbServer.Text = value; tbServer.Enabled = value != LoginViewPresenter.EmbeddedServerString; } }

		/// <summary>
		/// Имя пользователя.
		/// </summary>
		public string Username { get { return tbUsername.Text; } set { tbUsername.Text = value; } }
			
		/// <summary>
		/// Пароль пользователя.
		/// </summary>
		public string Password { get { return tbPassword.Text; } set { tbPassword.Text = value; } }

		/// <summary>
		/// Событие, случающееся при запуске контрола.
		/// </summary>
        public event EventHandler Init;
		
		/// <summary>
		/// Событие входа в систему.
		/// </summary>
		public event EventHandler Login;
		
		/// <summary>
		/// Событие выхода из системы.
		/// </summary>
		public event EventHandler Exit;

		/// <summary>
		/// Закрыть диалоговое окно с указанным результатом.
		/// </summary>
		public void Close(DialogResult result)
		{
			// Requires this control to be hosted on a form; FindForm returns null otherwise.
			var frm = this.FindForm();
			frm.DialogResult = result;
			frm.Close();
		}
        
		/// <summary>
		/// Показать сообщение об ошибке.
		/// </summary>
		public void ShowError(string error)
		{
			errorLabel.Text = error;
			errorLabel.ForeColor = Color.Red;
		}
		#endregion

		#region Обработчики контролов
		private void buttonLogin_Click(object sender, EventArgs e)
		{
			DoLogin();
		}
		
		private void exitButton_Click(object sender, EventArgs e)
		{
			DoExit();
		}
		#endregion

		/// <summary>
		/// Метод, вызываемый при запуске системы.
		/// Устанавливает курсор ввода на нужный элемент и выполняет 
		/// необходимую для работы подготовку.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			var frm = this.FindForm();
			base.OnLoad(e);
            // Raised after base.OnLoad so the presenter fills Server and Username before the focus
            // choice below reads them.
            if (Init != null)
                Init(this, EventArgs.Empty);			
			// Pressing Enter in any field triggers the login button.
			frm.AcceptButton = buttonLogin;
			
			// Focus goes to the first empty field, in the order server, username, then password.
			if (String.IsNullOrEmpty(Server))
                frm.ActiveControl = tbServer;
            else if (String.IsNullOrEmpty(Username))
				frm.ActiveControl = tbUsername;
			else 
				frm.ActiveControl = tbPassword;
		}

		/// <summary>
		/// Вызывает событие Exit
		/// </summary>
		private void DoExit()
		{
			if (Exit != null)
				Exit(this, EventArgs.Empty);
		}

		/// <summary>
		/// Вызывает событие Login
		/// </summary>
		private void DoLogin()
		{
			if (Login != null)
				Login(this, EventArgs.Empty);
		}
		
	}
}
