/*
 * Exception for an unaccepted order type; its constructors pass straight to IxmenexException, so
 * only the message constructors store text for the Message property.
 */
using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
    [Serializable]
    public class InvalidOrderTypeException : IxmenexException
    {
        public InvalidOrderTypeException(string message, Exception innerException)
            : base(message, innerException){}

        public InvalidOrderTypeException()
        {
        }

        public InvalidOrderTypeException(SerializationInfo info, StreamingContext context)
            : base(info, context){}

        public InvalidOrderTypeException(string message) : base(message){}
    }
}
