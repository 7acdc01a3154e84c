using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
    /// <summary>
    /// Reports a validation failure raised on the server; the message constructors store text that
    /// IxmenexException.Message returns.
    /// </summary>
    [Serializable]
    public class ServerValidationException : IxmenexException
    {
        public ServerValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ServerValidationException()
        {
        }

        public ServerValidationException(string message) : base(message)
        {
        }

        protected ServerValidationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
