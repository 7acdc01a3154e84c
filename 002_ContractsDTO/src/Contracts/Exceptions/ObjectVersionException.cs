using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
    /// <summary>
    /// Raised when a record was changed by someone else since it was read.
    /// </summary>
    [Serializable]
    public class ObjectVersionException : IxmenexException
    {
        public ObjectVersionException()
        {
        }

        public ObjectVersionException(string message) : base(message)
        {
        }

        protected ObjectVersionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
