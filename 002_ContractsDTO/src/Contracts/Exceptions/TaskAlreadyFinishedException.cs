using System;
using Contracts.DTO;

namespace Contracts.Exceptions
{
    /// <summary>
    /// Raised when acting on a task that is already finished; carries that task when given.
    /// </summary>
    [Serializable]
    public class TaskAlreadyFinishedException : IxmenexException
    {
        public DtoTask Task { get; private set; }

        public TaskAlreadyFinishedException()
        {
        }

        public TaskAlreadyFinishedException(DtoTask task)
        {
            Task = task;
        }
    }
}
