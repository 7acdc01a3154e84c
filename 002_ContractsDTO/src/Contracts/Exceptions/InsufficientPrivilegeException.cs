using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
    /// <summary>
    /// Raised when the signed-in user lacks the privilege an action or screen needs.
    /// </summary>
    [Serializable]
    public class InsufficientPrivilegeException : IxmenexException
    {
        public InsufficientPrivilegeException()
        {
        }

        public InsufficientPrivilegeException(string message) : base(message)
        {
        }

        protected InsufficientPrivilegeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
