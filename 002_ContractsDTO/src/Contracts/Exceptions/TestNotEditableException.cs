/*
 * Exception type derived from IxmenexException, offering the usual constructors so callers can
 * attach a message or an inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
	[Serializable]
	public class TestNotEditableException : IxmenexException
	{
		public TestNotEditableException()
		{
		}

		public TestNotEditableException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public TestNotEditableException(string message) : base(message)
		{
		}

		/// <summary>
		/// Serialization uses this to rebuild the exception from stored data.
		/// </summary>
		protected TestNotEditableException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
