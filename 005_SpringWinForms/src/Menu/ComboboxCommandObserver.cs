/*
 * Binds one ICommand to a ToolStripComboBox. The constructor copies the command's enabled,
 * visible, icon, tooltip, text and colour onto the item, and runs the command when the inner
 * ComboBox commits a selection. It also subscribes to the command's change events, so later
 * changes reach the item. The command's events hold delegates to this observer, which keeps it
 * reachable as long as the command is, so callers can create it without storing it.
 */
namespace Spring.WinForms.Menu
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Commands;

    public class ComboboxCommandObserver
    {
        private readonly ICommand command;
        private readonly ToolStripComboBox item;

        public ComboboxCommandObserver(ICommand command, ToolStripComboBox item)
        {
            // The check comes before item is touched, so a null command fails without a half-set
            // item.
            if (command == null) throw new ArgumentNullException("command", "Command can not be null");

            this.command = command;
            this.item = item;

            //Init state
            item.Enabled = command.Enabled;
            item.Visible = command.Visible;
            // SelectionChangeCommitted reports only a user's committed choice; with no inner
            // ComboBox the item never runs the command.
            if (item.ComboBox != null)
                item.ComboBox.SelectionChangeCommitted += Run;
            if (command.Icon != null)
                item.Image = (Image)command.Icon;
            // The tooltip is copied only here; no handler below updates it.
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

        public void Run(object sender, EventArgs e)
        {
            command.Run();
        }


        private void IconChanged(object sender, Events.EventArgs<Bitmap> e)
        {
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
    }
}
