/*
 * Form for changing a password, with a prompt that asks whether a blank password should be
 * accepted.
 */
namespace GUI.Core.Views.RoleManager
{
    public interface IChangePasswordView
    {
        string OldPassword { get; set; }
        string NewPassword { get; set; }
        string RetypeNewPassword { get; set; }
        bool AskToUseBlankPassword();
        void ShowError(string err);
    }
}
