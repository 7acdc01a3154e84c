/*
 * Exception type with no state of its own. It serializes through its base class, so a server can
 * raise it and a client can catch the same type after it crosses the wire.
 */
using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
    [Serializable]
    public class MigrationMessageAlreadyAcceptedException : IxmenexException
    {
        public MigrationMessageAlreadyAcceptedException()
        {
        }

        public MigrationMessageAlreadyAcceptedException(string message)
            : base(message)
        {
            
        }

        /// <summary>
        /// The server's exception reaches the client serialized.
        /// </summary>
        protected MigrationMessageAlreadyAcceptedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
