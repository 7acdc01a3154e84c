/*
 * Role manager view. The presenter loads users and roles, tracks the selected user and the roles
 * marked for that user, and answers the view's create, edit, delete and selection events. Button
 * icons and RoleViewEnabled are pushed in write-only.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Contracts;

namespace GUI.Core.Views.RoleManager
{
    public interface IRoleManagerView
    {
        DtoUser SelectedUser { get; set; }
        IList<DtoRole> AllRoles { get; set; }
        IList<DtoUser> AllUsers { get; set; }
        IList<DtoRole> MarkedRoles { get; set; }
        IList<DtoRole> SelectedRoles { get; }

        event RoleStatusChangedEvent MarkedRoleChangedStatus;

        event EventHandler CreateNewRole;

        event Action<DtoRole> EditRole;

        event EventHandler DeleteRole;

        event EventHandler CreateNewUser;

        event EventHandler UserSelected;

        event EventHandler EditUser;

        event EventHandler DeleteUser;

        void ShowErrorMessage(string error);

        Bitmap AddUserButtonIcon { set; }

        Bitmap RemoveUserButtonIcon { set; }

        Bitmap AddRoleButtonIcon { set; }

        Bitmap RemoveRoleButtonIcon { set; }

        Bitmap EditRoleButtonIcon { set; }

        bool RoleViewEnabled { set; }
    }

    /// <summary>
    /// Delegate for a change to a role's marked state; newStatus carries the state the role was
    /// switched to.
    /// </summary>
    public delegate void RoleStatusChangedEvent(object sender, DtoRole role, bool newStatus);
}
