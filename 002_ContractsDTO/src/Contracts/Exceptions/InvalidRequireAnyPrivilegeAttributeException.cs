using System;
using Contracts.Attributes;

namespace Contracts.Exceptions
{
    /// <summary>
    /// A RequireAnyPrivilege attribute that cannot be applied to the class that carries it.
    /// </summary>
    public class InvalidRequireAnyPrivilegeAttributeException : IxmenexException
    {
        public InvalidRequireAnyPrivilegeAttributeException(RequireAnyPrivilegeAttribute attribute, Type type, string message)
            : base(string.Format("{0} на классе {1}: {2}", attribute, type.FullName, message))
        {
        }
    }
}
