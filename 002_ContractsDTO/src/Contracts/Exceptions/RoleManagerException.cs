using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
    /// <summary>
    /// Raised by the role manager service when a user or role cannot be added, changed or
    /// deleted; its message is shown to the user as it is.
    /// </summary>
    [Serializable]
    public class RoleManagerException : IxmenexException
    {
        public RoleManagerException(string message) : base(message)
        {
        }

        protected RoleManagerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
