/*
 * Clears all three fields on load. On save, it first checks that the repeat matches, then asks
 * before accepting a blank password, then calls ChangeOwnPassword. Each refusal throws
 * IxmenexValidationException. A mismatch or a service error shows its message first. Success
 * returns null.
 */
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Documents;

namespace GUI.Core.Views.RoleManager
{
    /// <summary>
    /// Changes the signed-in user's own password. A mistake shows its message and keeps the dialog
    /// open (the save throws IxmenexValidationException).
    /// </summary>
    public class ChangePasswordViewPresenter : EditableDocument
    {
        private readonly IChangePasswordView view;

        public IRoleManagerService RoleManagerService { private get; set; }

        public ChangePasswordViewPresenter(IChangePasswordView view) : base(view)
        {
            this.view = view;
        }

        public override string Title
        {
            get { return "Смена пароля"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Every load empties all three boxes, so no earlier typing remains.
            view.OldPassword = view.NewPassword = view.RetypeNewPassword = string.Empty;
        }

        public override object ReallySaveDocument()
        {
            // The repeat is checked before the blank question. For example, a new password of ""
            // with a repeat of "x" gets the mismatch error and no question.
            if (view.NewPassword != view.RetypeNewPassword)
            {
                view.ShowError("Новый пароль и его повтор не совпадают");
                throw new IxmenexValidationException();
            }
            // A blank password goes on only after Yes. No throws without another message.
            if (string.IsNullOrEmpty(view.NewPassword) && !view.AskToUseBlankPassword())
            {
                throw new IxmenexValidationException();
            }
            try
            {
                RoleManagerService.ChangeOwnPassword(view.OldPassword, view.NewPassword);
            }
            catch (RoleManagerException exception)
            {
                view.ShowError(exception.Message);
                throw new IxmenexValidationException();
            }
            return null;
        }
    }
}
