/*
 * Form for adding a user: name and description, an optional password change with confirmation, a
 * worker picker that can be disabled, and an error display.
 */
using System.Collections.Generic;
using Contracts.DTO;

namespace GUI.Core.Views.RoleManager
{
    public interface IAddNewUserView
    {
        string UserName { get; set; }
        string UserDescription { get; set; }
        void ShowError(string error);
        bool ChangePassword { get; set; }
        string NewPassword { get; }
        string Confirmation { get; }
        IList<DtoWorker> WorkerList { set; }
        DtoWorker SelectedWorker { get; set; }
        bool WorkerListEnabled { get; set; }
    }
}
