using System;

namespace Contracts.DTO
{
    /// <summary>
    /// Информация о запущенной задаче
    /// </summary>
    [Serializable]
    public class TaskInfo
    {
        /// <summary>
        /// The private setter means TaskId is set only by the constructor and cannot change
        /// afterwards.
        /// </summary>
        public long TaskId { get; private set; }

        public TaskInfo(long taskId)
        {
            TaskId = taskId;
        }
    }
}
