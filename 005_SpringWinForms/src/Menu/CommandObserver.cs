/*
 * Keeps a ToolStripItem, such as a menu item or toolbar button, in step with one ICommand. The
 * constructor copies the command's current state, runs the command on Click, and subscribes to the
 * command's change events. Only enabled, visible, icon, text and colour follow later changes; the
 * tooltip is copied once. The command's event subscriptions keep the observer alive, so the
 * builders create it without storing it.
 */
namespace Spring.WinForms.Menu
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Commands;

    internal class CommandObserver
    {
        private readonly ICommand command;
        private readonly ToolStripItem item;

        public CommandObserver(ICommand command, ToolStripItem item)
        {
            // This is thrown before item is read, so no Click handler is attached for a null
            // command.
            if (command == null) throw new ArgumentNullException("command", "Command can not be null");

            this.command = command;
            this.item = item;

            //Init state
            item.Enabled = command.Enabled;
            item.Visible = command.Visible;
            item.Click += Run;
            if (command.Icon != null)
                item.Image = (Image)command.Icon;
            if (command.ToolTipText != null)
                item.ToolTipText = command.ToolTipText;
            if (command.Text != null)
                item.Text = command.Text;
            if (command.TextColor != null)
                item.ForeColor = (Color)command.TextColor;

            //Register for events
            command.EnabledChanged += EnabledChanged;
            command.VisibleChanged += VisibleChanged;
            command.IconChanged += IconChanged;
            command.TextChanged += TextChanged;
        }

        private void IconChanged(object sender, Events.EventArgs<Bitmap> e)
        {
            // The new icon arrives in the event data instead of being read back from the command.
            item.Image = (Image)e.Data;
        }

        private void TextChanged(object sender, EventArgs e)
        {
            if (command.Text != null)
                item.Text = command.Text;
            if (command.TextColor != null)
                item.ForeColor = (Color)command.TextColor;
        }


        void VisibleChanged(object sender, EventArgs e)
        {
            item.Visible = command.Visible;
        }

        void EnabledChanged(object sender, EventArgs e)
        {
            item.Enabled = command.Enabled;
        }

        public void Run(object sender, EventArgs e)
        {
            command.Run();
        }
    }
}
