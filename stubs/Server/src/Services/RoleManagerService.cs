// Stand-in for the application server: RoleManagerService.
using Contracts;
using Contracts.DTO.Portal;
using Contracts.Services;
using System.Collections.Generic;
using System;
using System.Linq;
using Contracts.DTO.Dictionaries;
using Contracts.Exceptions;

namespace Server.Services
{
    public class RoleManagerService : ServiceBase, IRoleManagerService
    {
        public IList<DtoUser> GetUserList()
        {
            return Data.Users.Select(u => u.User).ToList();
        }

        public IList<DtoRole> GetRoleList()
        {
            return Data.Roles.ToList();
        }

        /// <summary>
        /// The roles carry no level here: every role is of the current one.
        /// </summary>
        public IList<DtoRole> GetRoleListForCurrentLevel()
        {
            return GetRoleList();
        }

        public DtoUser AddRole(DtoUser user, DtoRole role)
        {
            var stored = FindUser(user.Id).User;
            if (!stored.HasRole(role))
                stored.Roles.Add(FindRole(role.Id));
            Data.Audit(AuditEventType.UserEdit, string.Format("Пользователю {0} дана роль {1}", stored.Name, role.Name));
            return stored;
        }

        public DtoUser RemoveRole(DtoUser user, DtoRole role)
        {
            var stored = FindUser(user.Id).User;
            stored.Roles = stored.Roles.Where(r => r.Id != role.Id).ToList();
            Data.Audit(AuditEventType.UserEdit, string.Format("У пользователя {0} снята роль {1}", stored.Name, role.Name));
            return stored;
        }

        public DtoRole GetRoleByName(string name) { throw new NotSupportedException(); }
        public DtoRole CreateNewRole(string name, string description, Privilege[] privilege) { throw new NotSupportedException(); }

        public void DeleteRole(long id)
        {
            var role = FindRole(id);
            if (Data.Users.Any(u => u.User.HasRole(role)))
                throw new RoleManagerException("Роль назначена пользователям");
            Data.Roles.Remove(role);
            Data.Audit(AuditEventType.RoleDelete, role.Name);
        }

        public DtoUser AddUser(DtoUser dto, string password)
        {
            CheckUserName(dto.Name, 0);
            dto.Id = Data.Users.Max(u => u.User.Id) + 1;
            dto.Roles = new List<DtoRole>();
            Data.Users.Add(new ServerData.UserRecord {User = dto, Password = password ?? string.Empty});
            Data.Audit(AuditEventType.UserCreate, dto.Name);
            return dto;
        }

        public DtoUser GetUserByName(string name) { throw new NotSupportedException(); }
        public DtoUser GetWebUserByNameAsDtoUser(string name) { throw new NotSupportedException(); }

        public void DeleteUser(long id)
        {
            var record = FindUser(id);
            if (Data.CurrentUser != null && Data.CurrentUser.Id == id)
                throw new RoleManagerException("Нельзя удалить пользователя, под которым выполнен вход");
            Data.Users.Remove(record);
            Data.Audit(AuditEventType.UserDelete, record.User.Name);
        }

        public DtoUser AlterUser(DtoUser user)
        {
            CheckUserName(user.Name, user.Id);
            var stored = FindUser(user.Id).User;
            stored.Name = user.Name;
            stored.Description = user.Description;
            stored.Worker = user.Worker;
            Data.Audit(AuditEventType.UserEdit, stored.Name);
            return stored;
        }

        public void ChangeOwnPassword(string oldPsw, string newPsw)
        {
            if (Data.CurrentUser == null)
                throw new UserNotLoggedInException();
            var record = FindUser(Data.CurrentUser.Id);
            if (record.Password != (oldPsw ?? string.Empty))
                throw new RoleManagerException("Неверный старый пароль");
            record.Password = newPsw ?? string.Empty;
            Data.Audit(AuditEventType.UserPasswordChanged, record.User.Name);
        }

        public void ChangePassword(long userId, string password)
        {
            var record = FindUser(userId);
            record.Password = password ?? string.Empty;
            Data.Audit(AuditEventType.UserPasswordChanged, record.User.Name);
        }

        /// <summary>
        /// Every privilege but NONE, named as it is called.
        /// </summary>
        public IList<DtoPrivilegeDescription> GetPrivilegeDescriptionsForCurrentLevel()
        {
            return GetPrivilegeDescriptions(((Privilege[]) Enum.GetValues(typeof(Privilege))).Where(p => p != Privilege.NONE).ToList());
        }

        public IList<DtoPrivilegeDescription> GetPrivilegeDescriptions(IList<Privilege> privileges)
        {
            return privileges.Select(p => new DtoPrivilegeDescription(p, p.ToString())).ToList();
        }

        public long SaveRole(DtoRole dto)
        {
            CheckRoleName(dto.Name, dto.Id);
            var role = FindRole(dto.Id);
            role.Name = dto.Name;
            role.Description = dto.Description;
            role.Privileges = dto.Privileges;
            Data.Audit(AuditEventType.RoleEdit, role.Name);
            return role.Id;
        }

        public long SaveNewRole(DtoRole dto)
        {
            CheckRoleName(dto.Name, 0);
            var role = new DtoRole(dto.Name, dto.Description, dto.Privileges) {Id = Data.Roles.Count == 0 ? 1 : Data.Roles.Max(r => r.Id) + 1};
            Data.Roles.Add(role);
            Data.Audit(AuditEventType.RoleCreate, role.Name);
            return role.Id;
        }

        private static ServerData.UserRecord FindUser(long id)
        {
            var record = Data.Users.FirstOrDefault(u => u.User.Id == id);
            if (record == null)
                throw new RoleManagerException("Пользователь не найден");
            return record;
        }

        private static DtoRole FindRole(long id)
        {
            var role = Data.Roles.FirstOrDefault(r => r.Id == id);
            if (role == null)
                throw new RoleManagerException("Роль не найдена");
            return role;
        }

        private static void CheckUserName(string name, long id)
        {
            if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
                throw new RoleManagerException("Имя пользователя не задано");
            if (Data.Users.Any(u => u.User.Name == name && u.User.Id != id))
                throw new RoleManagerException("Пользователь с таким именем уже есть");
        }

        private static void CheckRoleName(string name, long id)
        {
            if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
                throw new RoleManagerException("Название роли не задано");
            if (Data.Roles.Any(r => r.Name == name && r.Id != id))
                throw new RoleManagerException("Роль с таким названием уже есть");
        }

        // Members nothing calls yet.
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
