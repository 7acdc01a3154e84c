/*
 * Message dialog with set-only text, an OkPressed event and Close.
 */
using System;

namespace GUI.Core.Views
{
    public interface IMessageView
    {
        string Message { set; }
        event EventHandler OkPressed;
        void Close();
    }
}
