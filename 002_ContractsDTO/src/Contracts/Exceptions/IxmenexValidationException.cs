using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
    /// <summary>
    /// Raised on the client when the data of a document or card is invalid, so it is not saved.
    /// </summary>
    [Serializable]
    public class IxmenexValidationException : IxmenexException
    {
        public IxmenexValidationException()
        {
        }

        public IxmenexValidationException(string message) : base(message)
        {
        }

        protected IxmenexValidationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
