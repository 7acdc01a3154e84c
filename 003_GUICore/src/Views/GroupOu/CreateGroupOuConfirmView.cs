/*
 * Shows the head OU and the list of servers that a grouping change touches, both read-only.
 * CreateGroupOuConfirmViewPresenter fills them and reads them back.
 */
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.GroupOu
{
    /// <summary>
    /// Shows the head OU and the servers that grouping or ungrouping touches, for the user to
    /// confirm.
    /// </summary>
    public class CreateGroupOuConfirmView : EditableDocumentView, ICreateGroupOuConfirmView
    {
        private readonly TextBox groupMasterTextBox = new TextBox { ReadOnly = true, Dock = DockStyle.Top };
        private readonly TextBox serverListTextBox = new TextBox { ReadOnly = true, Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };

        public CreateGroupOuConfirmView()
        {
            Size = new Size(400, 250);
            // Docked controls are laid out from the last one added. The "Головное ОУ" label
            // therefore ends on top, then its box, then the "Серверы" label, and the server list
            // fills the rest. Changing the order of these adds changes the layout on screen.
            Controls.Add(serverListTextBox);
            Controls.Add(new Label { Text = "Серверы", Dock = DockStyle.Top });
            Controls.Add(groupMasterTextBox);
            Controls.Add(new Label { Text = "Головное ОУ", Dock = DockStyle.Top });
            Presenter = new CreateGroupOuConfirmViewPresenter(this);
        }

        public string ServerList
        {
            get { return serverListTextBox.Text; }
            set { serverListTextBox.Text = value; }
        }

        public string GroupMaster
        {
            get { return groupMasterTextBox.Text; }
            set { groupMasterTextBox.Text = value; }
        }
    }
}
