/*
 * Form for a user's name, description, linked worker and an optional new password. The worker box
 * starts with an empty-string entry that stands for no worker. SelectedWorker therefore yields
 * null for it, and index lookups are shifted by one. The two password boxes are enabled only while
 * the check box is ticked. "UserName" and "Confirmation" are the error keys shown beside their
 * boxes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using GUI.Core.Documents;

namespace GUI.Core.Views.RoleManager
{
    /// <summary>
    /// A user's name, description, the worker he is, and his password with its repeat.
    /// </summary>
    public class AddNewUserView : EditableDocumentView, IAddNewUserView
    {
        private readonly TextBox nameTextBox = new TextBox { Location = new Point(150, 10), Width = 250 };
        private readonly TextBox descriptionTextBox = new TextBox { Location = new Point(150, 40), Width = 250 };
        /// <summary>
        /// Workers are shown by LongFio. The empty-string entry shows as a blank line.
        /// </summary>
        private readonly ComboBox workerComboBox = new ComboBox { Location = new Point(150, 70), Width = 250, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "LongFio" };
        private readonly CheckBox changePasswordCheckBox = new CheckBox { Text = "Задать пароль", Location = new Point(150, 100), AutoSize = true };
        private readonly TextBox passwordTextBox = new TextBox { Location = new Point(150, 130), Width = 250, UseSystemPasswordChar = true };
        private readonly TextBox confirmationTextBox = new TextBox { Location = new Point(150, 160), Width = 250, UseSystemPasswordChar = true };

        public AddNewUserView()
        {
            Size = new Size(430, 195);
            Controls.AddRange(new Control[]
                              {
                                  new Label { Text = "Имя", Location = new Point(10, 13), AutoSize = true }, nameTextBox,
                                  new Label { Text = "Описание", Location = new Point(10, 43), AutoSize = true }, descriptionTextBox,
                                  new Label { Text = "Сотрудник", Location = new Point(10, 73), AutoSize = true }, workerComboBox,
                                  changePasswordCheckBox,
                                  new Label { Text = "Пароль", Location = new Point(10, 133), AutoSize = true }, passwordTextBox,
                                  new Label { Text = "Повтор пароля", Location = new Point(10, 163), AutoSize = true }, confirmationTextBox
                              });
            // The presenter's errors under these keys appear beside the name box and the repeat
            // box.
            errorProvider.BindControl("UserName", nameTextBox);
            errorProvider.BindControl("Confirmation", confirmationTextBox);
            // A user's click toggles both password boxes together.
            changePasswordCheckBox.CheckedChanged += (sender, e) =>
                passwordTextBox.Enabled = confirmationTextBox.Enabled = changePasswordCheckBox.Checked;
            Presenter = new AddNewUserPresenter(this);
        }

        public string UserName
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        public string UserDescription
        {
            get { return descriptionTextBox.Text; }
            set { descriptionTextBox.Text = value; }
        }

        public void ShowError(string error)
        {
            MessageBox.Show(error, "Пользователь", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public bool ChangePassword
        {
            get { return changePasswordCheckBox.Checked; }
            set
            {
                changePasswordCheckBox.Checked = value;
                // CheckedChanged does not fire when the value is unchanged, so the boxes are set
                // here directly. For example, setting false while the box is already unticked
                // still disables them.
                passwordTextBox.Enabled = confirmationTextBox.Enabled = value;
            }
        }

        public string NewPassword
        {
            // The text is returned even while the box is disabled.
            get { return passwordTextBox.Text; }
        }

        public string Confirmation
        {
            get { return confirmationTextBox.Text; }
        }

        /// <summary>
        /// The first entry is no worker.
        /// </summary>
        public IList<DtoWorker> WorkerList
        {
            set
            {
                workerComboBox.Items.Clear();
                // Index 0 is the no-worker entry.
                workerComboBox.Items.Add(string.Empty);
                workerComboBox.Items.AddRange(value.Cast<object>().ToArray());
                // Each refill resets the choice to no worker.
                workerComboBox.SelectedIndex = 0;
            }
        }

        public DtoWorker SelectedWorker
        {
            // The empty-string entry is not a DtoWorker, so it yields null.
            get { return workerComboBox.SelectedItem as DtoWorker; }
            set
            {
                // The search runs over workers only and then adds one for the leading entry. For
                // example, a match at worker position 2 gives combo index 3, and no match gives -1
                // + 1 = 0, which means no worker.
                int index = value == null ? 0 : workerComboBox.Items.OfType<DtoWorker>().ToList().FindIndex(w => w.Id == value.Id) + 1;
                workerComboBox.SelectedIndex = index > 0 || workerComboBox.Items.Count == 0 ? index : 0;
            }
        }

        public bool WorkerListEnabled
        {
            get { return workerComboBox.Enabled; }
            // While this is false, the user cannot change the linked worker.
            set { workerComboBox.Enabled = value; }
        }
    }
}
