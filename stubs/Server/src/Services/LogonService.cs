// Stand-in for the application server: signs in against the users of the data file.
using System;
using System.Linq;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;

namespace Server.Services
{
    public class LogonService : ServiceBase, ILogonService
    {
        /// <summary>
        /// Gives null for an unknown user or a wrong password; on success the user becomes the
        /// session's current user.
        /// </summary>
        public DtoUser Login(string username, string password)
        {
            var record = Data.Users.FirstOrDefault(u => u.User.Name == username && u.Password == password);
            if (record == null)
                return null;
            Data.CurrentUser = record.User;
            Data.Audit(AuditEventType.UserEnter, username);
            return record.User;
        }

        public void Logout()
        {
            if (Data.CurrentUser != null)
                Data.Audit(AuditEventType.UserExit, Data.CurrentUser.Name);
            Data.CurrentUser = null;
        }

        public bool WebLogin(string username, string password)
        {
            throw new NotSupportedException();
        }
    }
}
