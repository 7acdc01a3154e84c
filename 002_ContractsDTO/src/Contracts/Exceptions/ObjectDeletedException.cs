/*
 * Serializable exception that adds nothing to IxmenexException: its three constructors only pass
 * an optional message, or the serialization data, on to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
    [Serializable]
    public class ObjectDeletedException : IxmenexException
    {
        public ObjectDeletedException()
        { }

        public ObjectDeletedException(string message)
            : base(message)
        { }

        /// <summary>
        /// The server's exception reaches the client serialized.
        /// </summary>
        protected ObjectDeletedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
