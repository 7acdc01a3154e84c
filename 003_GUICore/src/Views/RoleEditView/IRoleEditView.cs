/*
 * Form for editing a role's name, description and checked privileges against the full privilege
 * list, with a ReadOnly switch.
 */
using System.Collections.Generic;
using Contracts;

namespace GUI.Core.Views.RoleEditView
{
    public interface IRoleEditView
    {
        string RoleName { get; set; }
        string RoleDescription { get; set; }
        IList<DtoPrivilegeDescription> CheckedPrivileges { get; set; }
        IList<DtoPrivilegeDescription> AllPrivilegeDescriptions { set; }
        bool ReadOnly { get; set; }
    }
}
