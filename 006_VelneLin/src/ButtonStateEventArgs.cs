using System;
using System.Windows.Forms;

namespace VelneLin
{
    /// <summary>
    /// The object whose check box changed and its new state (Checked or Normal).
    /// </summary>
    public class ButtonStateEventArgs : EventArgs
    {
        public ButtonStateEventArgs(object obj, ButtonState buttonState)
        {
            Obj = obj;
            ButtonState = buttonState;
        }

        public object Obj { get; private set; }

        public ButtonState ButtonState { get; private set; }
    }
}
