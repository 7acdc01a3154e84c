/*
 * Declares user and role management for desktop users with roles and privileges, and for web users
 * tied to a Muo or Ou. A role is added to or removed from a user by passing both DTOs, and the
 * changed user is returned. Edits, deletes and blocks of a web user each have an Allow check by
 * user id.
 */
using System.Collections.Generic;
using Contracts.DTO.Portal;

namespace Contracts.Services
{
    public interface IRoleManagerService
    {
        IList<DtoUser> GetUserList();

        IList<DtoRole> GetRoleList();

        IList<DtoRole> GetRoleListForCurrentLevel();

        DtoUser AddRole(DtoUser user, DtoRole role);

        DtoUser RemoveRole(DtoUser user, DtoRole role);

        DtoRole GetRoleByName(string name);

        /// <summary>
        /// Builds a role from a name, a description and a Privilege array. SaveRole and SaveNewRole
        /// both return a long.
        /// </summary>
        DtoRole CreateNewRole(string name, string description, Privilege[] privilege);

        void DeleteRole(long id);

        DtoUser AddUser(DtoUser dto, string password);

        DtoUser GetUserByName(string name);

        DtoUser GetWebUserByNameAsDtoUser(string name);

        void DeleteUser(long id);

        DtoUser AlterUser(DtoUser user);

        /// <summary>
        /// Needs the old password, while ChangePassword sets a password for a given user id without
        /// one.
        /// </summary>
        void ChangeOwnPassword(string oldPsw, string newPsw);

        void ChangePassword(long userId, string password);

        IList<DtoPrivilegeDescription> GetPrivilegeDescriptionsForCurrentLevel();

        IList<DtoPrivilegeDescription> GetPrivilegeDescriptions(IList<Privilege> privileges);

        long SaveRole(DtoRole dto);

        long SaveNewRole(DtoRole dto);

        IList<DtoWebUser>GetWebUserList(string username);
        IList<DtoWebUser> GetWebUserList(long muoId);
        DtoWebUser SetBlockForWebUser(long webUserId, bool block);
        DtoWebUser GetWebUser(long userId);
        bool AllowWebUserEdit(long userToEdit);
        bool AllowWebUserDelete(long userToDelete);
        bool AllowWebUserBlock(long userId);
        void UpdateWebUserInfo(long userId, string phone, string email);
        void DeleteWebUser(long userToDelete);
        long GetWebUserMuoId(string username);
        DtoWebUser GetWebUser(string username);
        void CreateWebUser(DtoWebUser user, long ouId, string password);
        void ChangeWebUserPassword(string username, string oldPassword, string newPassword);
    }
}
