/*
 * Message browser: messages arrive as a TreeNode array, and selection and accept are raised as
 * events. The caller sets the read and read-only state, the texts and the nested data view, and
 * shows message boxes through the view.
 */
using System;
using System.Windows.Forms;
using Contracts.DTO;

namespace GUI.Core.Views.MigrationMessages
{
    public interface IMigrationMessagesView
    {
        TreeNode[] Messages { set; }

        event Action<DtoMigrationMessageLight> MessageSelected;

        event Action AcceptPressed;

        bool MessageRead { set; }

        bool ReadOnly { set; }

        bool AcceptButtonEnable { set; }

        string Message { set; }

        string Description { set; }

        IMessageDataView MessageDataView { get; set; }

        DialogResult MessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
    }
}
