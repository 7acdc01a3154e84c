// Stand-in for the application server: RoleManagerService.
using Contracts;
using Contracts.DTO.Portal;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class RoleManagerService : ServiceBase, IRoleManagerService
    {
        // Members nothing calls yet.
        public IList<DtoUser> GetUserList() { throw new NotSupportedException(); }
        public IList<DtoRole> GetRoleList() { throw new NotSupportedException(); }
        public IList<DtoRole> GetRoleListForCurrentLevel() { throw new NotSupportedException(); }
        public DtoUser AddRole(DtoUser user, DtoRole role) { throw new NotSupportedException(); }
        public DtoUser RemoveRole(DtoUser user, DtoRole role) { throw new NotSupportedException(); }
        public DtoRole GetRoleByName(string name) { throw new NotSupportedException(); }
        public DtoRole CreateNewRole(string name, string description, Privilege[] privilege) { throw new NotSupportedException(); }
        public void DeleteRole(long id) { throw new NotSupportedException(); }
        public DtoUser AddUser(DtoUser dto, string password) { throw new NotSupportedException(); }
        public DtoUser GetUserByName(string name) { throw new NotSupportedException(); }
        public DtoUser GetWebUserByNameAsDtoUser(string name) { throw new NotSupportedException(); }
        public void DeleteUser(long id) { throw new NotSupportedException(); }
        public DtoUser AlterUser(DtoUser user) { throw new NotSupportedException(); }
        public void ChangeOwnPassword(string oldPsw, string newPsw) { throw new NotSupportedException(); }
        public void ChangePassword(long userId, string password) { throw new NotSupportedException(); }
        public IList<DtoPrivilegeDescription> GetPrivilegeDescriptionsForCurrentLevel() { throw new NotSupportedException(); }
        public IList<DtoPrivilegeDescription> GetPrivilegeDescriptions(IList<Privilege> privileges) { throw new NotSupportedException(); }
        public long SaveRole(DtoRole dto) { throw new NotSupportedException(); }
        public long SaveNewRole(DtoRole dto) { throw new NotSupportedException(); }
        public IList<DtoWebUser>GetWebUserList(string username) { throw new NotSupportedException(); }
        public IList<DtoWebUser> GetWebUserList(long muoId) { throw new NotSupportedException(); }
        public DtoWebUser SetBlockForWebUser(long webUserId, bool block) { throw new NotSupportedException(); }
        public DtoWebUser GetWebUser(long userId) { throw new NotSupportedException(); }
        public bool AllowWebUserEdit(long userToEdit) { throw new NotSupportedException(); }
        public bool AllowWebUserDelete(long userToDelete) { throw new NotSupportedException(); }
        public bool AllowWebUserBlock(long userId) { throw new NotSupportedException(); }
        public void UpdateWebUserInfo(long userId, string phone, string email) { throw new NotSupportedException(); }
        public void DeleteWebUser(long userToDelete) { throw new NotSupportedException(); }
        public long GetWebUserMuoId(string username) { throw new NotSupportedException(); }
        public DtoWebUser GetWebUser(string username) { throw new NotSupportedException(); }
        public void CreateWebUser(DtoWebUser user, long ouId, string password) { throw new NotSupportedException(); }
        public void ChangeWebUserPassword(string username, string oldPassword, string newPassword) { throw new NotSupportedException(); }
    }
}
