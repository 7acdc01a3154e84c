/*
 * Confirmation view with gettable and settable server list and group master text.
 */
namespace GUI.Core.Views.GroupOu
{
    public interface ICreateGroupOuConfirmView
    {
        string ServerList { get; set; }
        string GroupMaster { get; set; }
    }
}
