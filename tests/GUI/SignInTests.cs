/*
 * Drives the modal sign-in dialog of LoginCommand.Login with a WinForms timer whose ticks run
 * scripted steps against the open form. The result of Login and the RemoteHostInfo singleton are
 * then checked. One test enters a wrong password and then the right one, and the other leaves
 * through the exit button.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Client;
using GUI.Core.Commands;
using GUI.Core.Views.Login;
using Tests.Client;
using Xunit;

namespace Tests.GUI
{
    /// <summary>
    /// The sign-in dialog as Program.Main shows it (LoginCommand.Login), against the application
    /// server stand-in over TCP. The dialog is modal, so a timer plays the user.
    /// </summary>
    [Collection("Spring context")]
    public class SignInTests
    {
        private const string UserName = "Администратор";

        /// <summary>
        /// Runs the dialog; each tick does the next step on the open sign-in form.
        /// </summary>
        private static bool SignIn(int port, params Action<Form, LoginView>[] steps)
        {
            // Shared by the tick handler; each tick runs at most one step, and ticks before the
            // form appears or after the last step do nothing.
            int step = 0;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
                {
                    // The form is recognised by a LoginView among its direct controls; a view
                    // nested deeper would not be found.
                    var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Controls.OfType<LoginView>().Any());
                    if (form == null || step >= steps.Length) return;
                    steps[step++](form, form.Controls.OfType<LoginView>().Single());
                };
            timer.Start();
            try
            {
                // Login blocks in the dialog's modal loop, which pumps the timer's ticks; the
                // finally block stops them even if Login throws.
                return new LoginCommand().Login(port, false);
            }
            finally
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void WrongPasswordStaysOnDialogAndRightOneSignsIn()
        {
            var port = TestServer.Port;
            string error = null;
            bool stayed = false;

            // The first step reads the error label and visibility right after the click, so it
            // relies on the click being handled synchronously; the second step runs on a later
            // tick.
            bool signedIn = SignIn(port,
                (form, view) =>
                    {
                        view.Server = "localhost";
                        view.Username = UserName;
                        view.Password = "wrong";
                        form.AcceptButton.PerformClick();
                        error = view.Controls["errorLabel"].Text;
                        stayed = form.Visible;
                    },
                (form, view) =>
                    {
                        view.Password = "admin";
                        form.AcceptButton.PerformClick();
                    });

            Assert.Equal("Неверное имя пользователя или пароль.", error);
            Assert.True(stayed);
            Assert.True(signedIn);
            // A successful sign-in leaves the user and the port on the RemoteHostInfo singleton.
            Assert.Equal(UserName, RemoteHostInfo.Instance.User.Name);
            Assert.Equal(port, RemoteHostInfo.Instance.Port);
        }

        [Fact]
        public void ExitEndsTheSignIn()
        {
            var port = TestServer.Port;

            // Exit closes the dialog without signing in, so Login returns false.
            bool signedIn = SignIn(port, (form, view) => ((Button) view.Controls["exitButton"]).PerformClick());

            Assert.False(signedIn);
        }
    }
}
