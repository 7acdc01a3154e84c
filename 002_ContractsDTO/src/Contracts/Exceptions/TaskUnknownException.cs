/*
 * Exception carrying a task id, which it writes to and restores from serialization data under the
 * "TaskId" key.
 */
using System;
using System.Runtime.Serialization;

namespace Contracts.Exceptions
{
    [Serializable]
    public class TaskUnknownException : IxmenexException
    {
        public TaskUnknownException()
        {
        }

        public TaskUnknownException(string message, Exception innerException)
            : base(message, innerException){}

        public TaskUnknownException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            TaskId = info.GetInt64("TaskId");
        }

        public TaskUnknownException(string message) : base(message){}

        /// <summary>
        /// Sets no message, so Message returns the default Exception text; the other
        /// non-serialization constructors leave TaskId at zero.
        /// </summary>
        public TaskUnknownException(long taskId)
        {
            TaskId = taskId;
        }

        public long TaskId { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // This key must match the one read in the serialization constructor.
            info.AddValue("TaskId", TaskId);
        }
    }
}
