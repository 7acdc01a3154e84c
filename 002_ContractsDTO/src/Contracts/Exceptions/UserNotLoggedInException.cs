using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
    /// <summary>
    /// Raised when an object that needs privileges is built before a user has signed in.
    /// </summary>
    [Serializable]
    public class UserNotLoggedInException : IxmenexException
    {
        public UserNotLoggedInException()
        {
        }

        public UserNotLoggedInException(string message) : base(message)
        {
        }

        protected UserNotLoggedInException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
