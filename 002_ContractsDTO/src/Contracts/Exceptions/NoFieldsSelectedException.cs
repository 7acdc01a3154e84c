/*
 * Exception with no message constructors, so its Message always falls back to the default
 * Exception text.
 */
using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
    [Serializable]
    public class NoFieldsSelectedException : IxmenexException
    {
        public NoFieldsSelectedException()
        {}

        protected NoFieldsSelectedException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
