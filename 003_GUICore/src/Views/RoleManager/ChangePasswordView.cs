/*
 * Form with three masked boxes for the old password, the new password and its repeat. It also
 * offers the two message boxes the presenter uses while saving: a yes/no question about a blank
 * new password and an error notice. It binds no error keys, because the presenter reports mistakes
 * through these boxes.
 */
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.RoleManager
{
    /// <summary>
    /// The signed-in user's old password, the new one and its repeat.
    /// </summary>
    public class ChangePasswordView : EditableDocumentView, IChangePasswordView
    {
        /// <summary>
        /// UseSystemPasswordChar hides the typed characters in all three boxes.
        /// </summary>
        private readonly TextBox oldPasswordTextBox = new TextBox { Location = new Point(170, 10), Width = 200, UseSystemPasswordChar = true };
        private readonly TextBox newPasswordTextBox = new TextBox { Location = new Point(170, 40), Width = 200, UseSystemPasswordChar = true };
        private readonly TextBox retypeTextBox = new TextBox { Location = new Point(170, 70), Width = 200, UseSystemPasswordChar = true };

        public ChangePasswordView()
        {
            Size = new Size(390, 100);
            Controls.AddRange(new Control[]
                              {
                                  new Label { Text = "Старый пароль", Location = new Point(10, 13), AutoSize = true }, oldPasswordTextBox,
                                  new Label { Text = "Новый пароль", Location = new Point(10, 43), AutoSize = true }, newPasswordTextBox,
                                  new Label { Text = "Повтор нового пароля", Location = new Point(10, 73), AutoSize = true }, retypeTextBox
                              });
            Presenter = new ChangePasswordViewPresenter(this);
        }

        public string OldPassword
        {
            get { return oldPasswordTextBox.Text; }
            set { oldPasswordTextBox.Text = value; }
        }

        public string NewPassword
        {
            get { return newPasswordTextBox.Text; }
            set { newPasswordTextBox.Text = value; }
        }

        public string RetypeNewPassword
        {
            get { return retypeTextBox.Text; }
            set { retypeTextBox.Text = value; }
        }

        public bool AskToUseBlankPassword()
        {
            // Returns true only for Yes. The No button gives false.
            return MessageBox.Show("Новый пароль пуст. Оставить пароль пустым?", "Смена пароля",
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public void ShowError(string err)
        {
            // Blocks until the user closes the box with OK.
            MessageBox.Show(err, "Смена пароля", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
