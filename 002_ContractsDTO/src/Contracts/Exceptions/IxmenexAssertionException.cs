/*
 * A failed check; the protected SerializationInfo constructor lets the exception be rebuilt when
 * it is deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
    /// <summary>
    /// A KAssert check that failed.
    /// </summary>
    [Serializable]
    public class IxmenexAssertionException : IxmenexException
    {
        public IxmenexAssertionException(string message) : base(message)
        {
        }

        protected IxmenexAssertionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
