using System;
using Contracts.DTO;

namespace Contracts.Attributes
{
    /// <summary>
    /// Lets a class be used only by a user who holds any one of the privileges. SecurityPostProcessor
    /// applies it when the container builds the object: Action "Disable" (the default) disables
    /// the command, "ReadOnly" makes the object read-only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireAnyPrivilegeAttribute : Attribute
    {
        private readonly Privilege[] privileges;

        public RequireAnyPrivilegeAttribute(params Privilege[] privileges)
        {
            this.privileges = privileges;
            Action = "Disable";
        }

        public string Action { get; set; }

        public bool Disable
        {
            get { return Action == "Disable"; }
            set { Action = value ? "Disable" : "Call"; }
        }

        public bool Check(DtoUser user)
        {
            return user.HasAnyPrivilege(privileges);
        }

        public override string ToString()
        {
            return string.Format("RequireAnyPrivilege({0}, Action = {1})", string.Join(", ", privileges), Action);
        }
    }
}
