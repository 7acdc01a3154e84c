/*
 * Base exception whose Message returns a stored constructor message, or Exception.Message when
 * that field is null or empty.
 */
using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
    [Serializable]
    public class IxmenexException : Exception
    {
        protected string message;

        /// <summary>
        /// Hides Exception.Message rather than overriding it, so callers holding an Exception
        /// reference bypass this getter.
        /// </summary>
        public string Message
        {
            get { return String.IsNullOrEmpty(message) ? base.Message : message; }
        }

        public IxmenexException()
        {
            
        }

        public IxmenexException(string message, Exception innerException)
            : base(message, innerException)
        {
            this.message = message;
        }

        public IxmenexException(string message)
            : base(message)
        {
            this.message = message;
        }

        /// <summary>
        /// Leaves the message field null, so after deserialization Message returns the base text.
        /// </summary>
        protected IxmenexException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }
}
