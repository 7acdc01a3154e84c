/*
 * Exception that carries the task it refers to. It writes that task during serialization and reads
 * it back, so the client receives the task along with the error.
 */
using System;
using System.Runtime.Serialization;
using Contracts.DTO;

namespace Contracts.Exceptions
{
    [Serializable]
    public class TaskAlreadyFinishedException : IxmenexException
    {
        public DtoTask Task { get; private set; }

        public TaskAlreadyFinishedException()
        {
        }

        /// <summary>
        /// Only stores the task and passes no message to the base class.
        /// </summary>
        public TaskAlreadyFinishedException(DtoTask task)
        {
            Task = task;
        }

        /// <summary>
        /// The server's exception reaches the client serialized, with its task.
        /// </summary>
        protected TaskAlreadyFinishedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData; a missing key makes GetValue
            // throw during deserialization.
            Task = (DtoTask)info.GetValue("Task", typeof(DtoTask));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Task", Task);
        }
    }
}
