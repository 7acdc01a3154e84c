using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
    /// <summary>
    /// Signals a fatal error; handlers that catch IxmenexException also catch this type.
    /// </summary>
    [Serializable]
    public class IxmenexDieException : IxmenexException
    {
        public IxmenexDieException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public IxmenexDieException(string message) : base(message)
        {
        }

        public IxmenexDieException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public IxmenexDieException()
        {

        }
    }
}
