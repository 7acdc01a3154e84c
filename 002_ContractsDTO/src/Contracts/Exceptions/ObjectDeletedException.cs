using System;


namespace Contracts.Exceptions
{
    /// <summary>
    /// Raised when a record that is being accessed has been deleted.
    /// </summary>
    [Serializable]
    public class ObjectDeletedException : IxmenexException
    {
        public ObjectDeletedException()
        { }

        public ObjectDeletedException(string message)
            : base(message)
        { }
    }
}
