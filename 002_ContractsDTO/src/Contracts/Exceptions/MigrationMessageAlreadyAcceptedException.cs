using System;

namespace Contracts.Exceptions
{
    /// <summary>
    /// Raised when a migration message has been accepted before.
    /// </summary>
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
    }
}
