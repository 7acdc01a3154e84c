/*
 * Login dialog contract: raises Init, Login and Exit, holds server, user name and password as
 * editable text, and either closes with a DialogResult or shows an error.
 */
using System;
using System.Windows.Forms;

namespace GUI.Core.Views.Login
{
    public interface ILoginView
    {
        event EventHandler Init;

        event EventHandler Login;

        event EventHandler Exit;

        void Close(DialogResult result);

        void ShowError(string error);

        string Server { get; set; }

        string Username { get; set; }

        string Password { get; set; }
    }

}
