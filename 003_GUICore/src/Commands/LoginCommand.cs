/*
 * Hosts a LoginView, built from the given port and embedded flag, in a centered form without an
 * icon whose client area takes the view's size, shows it modally, and returns true only when the
 * dialog ends with OK.
 */
using System.Windows.Forms;
using GUI.Core.Views.Login;

namespace GUI.Core.Commands
{
    public class LoginCommand
    {
        public bool Login(int port, bool embedded)
        {
            var form = new Form();
            form.Text = "Вход в систему";
            form.ShowIcon = false;
            form.StartPosition = FormStartPosition.CenterScreen;

            var loginView = new LoginView(port, embedded);
            form.ClientSize = loginView.Size;
            form.Controls.Add(loginView);

            var result = form.ShowDialog();
            return result == DialogResult.OK;
        }
    }
}
