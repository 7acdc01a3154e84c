using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO;

namespace Contracts
{
    /// <summary>
    /// A user of the desktop client: name, description, the worker it stands for and its roles.
    /// Its privileges are those of its roles.
    /// </summary>
    [Serializable]
    public class DtoUser : DtoIdentified
    {
        /// <summary>
        /// The built-in administrator, whose roles are not edited.
        /// </summary>
        public const string AdminName = "Администратор";

        public DtoUser()
        {
            Roles = new List<DtoRole>();
        }

        public DtoUser(string name, string description) : this()
        {
            Name = name;
            Description = description;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public DtoWorker Worker { get; set; }

        public IList<DtoRole> Roles { get; set; }

        public bool IsAdmin
        {
            get { return Name == AdminName; }
        }

        public bool HasRole(DtoRole role)
        {
            return Roles.Any(r => r.Id == role.Id);
        }

        /// <summary>
        /// True when any of the user's roles holds any of the privileges.
        /// </summary>
        public bool HasAnyPrivilege(params Privilege[] privileges)
        {
            return Roles.Any(r => r.Privileges != null && r.Privileges.Intersect(privileges).Any());
        }
    }
}
