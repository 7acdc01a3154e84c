/*
 * A WinForms user control that lists migration messages in a tree on the right, shows the picked
 * message's subject and text on the left, and hosts a per-type detail control in the bottom-left
 * cell. The constructor builds the presenter, which subscribes to MessageSelected and
 * AcceptPressed and then drives the view only through its setters (Messages, Message, Description,
 * MessageRead, MessageDataView, ReadOnly, AcceptButtonEnable). The read-only state is kept in a
 * field so that a detail control attached later is enabled or disabled to match it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Contracts;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;

namespace GUI.Core.Views.MigrationMessages {
    /// <exclude></exclude>
    public partial class MigrationMessagesView : DocumentViewBase, IMigrationMessagesView
    {
        /// <summary>
        /// Событие выбора сообщения.
        /// </summary>
        public event Action<DtoMigrationMessageLight> MessageSelected;
        /// <summary>
        /// Событие нажатия на кнопку.
        /// </summary>
        public event Action AcceptPressed;

        /// <summary>
        /// Detail control currently placed in the layout, or null when none is shown; anything
        /// assigned here must also be a Control, because the setter casts it.
        /// </summary>
        private IMessageDataView messageDataView;

        /// <summary>
        /// Конструктор представления.
        /// </summary>
        public MigrationMessagesView() {
            InitializeComponent();
            // The presenter's constructor subscribes to this view's two events, so the handlers
            // below reach it from here on.
            Presenter = new MigrationMessagesViewPresenter(this);
            AutoWire(Presenter, "MigrationMessagesViewPresenter");
        }

        /// <summary>
        /// Данные визуальной части.
        /// </summary>
        public IMessageDataView MessageDataView {
            get {
                return messageDataView;
            }
            set {
                // A new detail control replaces the old one in column 0, row 3, spanning the label
                // and text columns so the tree in column 2 keeps its full height; it takes its
                // Enabled state from the stored readOnly flag.
                if (value != null) {
                    Control control = (Control)value;
                    // Layout is suspended around the remove and add so the panel lays out once
                    // instead of after each change.
                    tableLayoutPanel1.SuspendLayout();
                    if (messageDataView != null) {
                        tableLayoutPanel1.Controls.Remove((Control)messageDataView);
                    }
                    tableLayoutPanel1.Controls.Add(control, 0, 3);
                    tableLayoutPanel1.SetColumnSpan(control, 2);
                    control.Dock = DockStyle.Fill;
                    control.TabIndex = 2;
                    control.Enabled = !readOnly;
                    tableLayoutPanel1.ResumeLayout();
                    tableLayoutPanel1.PerformLayout();
                } else {
                    // Clearing the detail view also blanks the subject, text and read flag, so the
                    // view shows no stale message after a reload.
                    messageTextBox.Text = string.Empty;
                    descriptionTextBox.Text = string.Empty;
                    messageReadCheckBox.Checked = false;
                    tableLayoutPanel1.SuspendLayout();
                    tableLayoutPanel1.Controls.Remove((Control)messageDataView);
                    tableLayoutPanel1.ResumeLayout();
                    tableLayoutPanel1.PerformLayout();
                }
                // Assigned last because both branches above still need the previous control to
                // remove it.
                messageDataView = value;
            }
        }

        /// <summary>
        /// Сообщения.
        /// </summary>
        public TreeNode[] Messages {
            set {
                // Each assignment replaces the whole tree, so a reload drops any previous
                // selection.
                messagesTreeView.Nodes.Clear();
                messagesTreeView.Nodes.AddRange(value);
            }
        }

        /// <summary>
        /// Флаг прочтения сообщения.
        /// </summary>
        public bool MessageRead {
            set { messageReadCheckBox.Checked = value; }
        }

        /// <summary>
        /// Remembered so the MessageDataView setter can apply it to detail controls attached after
        /// ReadOnly was set.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Только для чтения.
        /// </summary>
        public bool ReadOnly {
            set {
                // Accept is enabled only when editing is allowed and a detail control is present;
                // AcceptButtonEnable sets the same button directly, so whichever setter runs last
                // decides.
                acceptButton.Enabled = !value && messageDataView != null;
                readOnly = value;
                if (messageDataView != null) {
                    ((Control)messageDataView).Enabled = !value;
                }
            }
        }

        /// <summary>
        /// Сообщение.
        /// </summary>
        public string Message {
            set { messageTextBox.Text = value; }
        }

        /// <summary>
        /// Описание.
        /// </summary>
        public string Description {
            set { descriptionTextBox.Text = value; }
        }

        /// <summary>
        /// Доступна кнопка принятия сообщения.
        /// </summary>
        public bool AcceptButtonEnable {
            set { acceptButton.Enabled = value; }
        }

        private void messagesTreeView_AfterSelect(object sender, TreeViewEventArgs e) {
            // With no subscriber there is nothing to notify, so the node's data is not examined.
            if (MessageSelected == null) {
                return;
            }
            object data = e.Node.Tag;
            // Root and group nodes carry no Tag, so clicking them raises nothing and the current
            // message stays selected.
            if (data is DtoMigrationMessageLight) {
                MessageSelected((DtoMigrationMessageLight)data);
            }
        }

        private void acceptButton_Click(object sender, EventArgs e) {
            if (AcceptPressed != null) {
                AcceptPressed();
            }
        }

        /// <summary>
        /// Выводит окно сообщения.
        /// </summary>
        /// <param name="message">Сообщение для отображения.</param>
        /// <param name="buttons">Кнопки в сообщении.</param>
        /// <param name="icon">Иконка.</param>
        /// <param name="defaultButton">кнопка по умолчанию.</param>
        /// <returns>результат окна.</returns>
        public DialogResult MessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) {
            // Shows a modal box with a fixed caption and returns the button the user pressed.
            return System.Windows.Forms.MessageBox.Show(message, "КИАСУО", buttons, icon, defaultButton);
        }
    }
}
