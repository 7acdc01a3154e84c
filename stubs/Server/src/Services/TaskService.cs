// Stand-in for the application server: TaskService. The tasks are the server's own (report
// validation): kept in the data for the run.
using System.Linq;
using Contracts;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class TaskService : ServiceBase, ITaskService
    {
        // Members nothing calls yet.
        public IList<DtoTask> GetStartedTasks() { throw new NotSupportedException(); }
        public long Start(Action<TaskAsyncResult> action, Action stopAction, IDictionary<string, double> percents) { throw new NotSupportedException(); }
        public void Stop(long taskId) { throw new NotSupportedException(); }

        /// <summary>The stand-in's tasks (report validation) run to their end as they start.</summary>
        public DtoTask GetTask(long taskId)
        {
            return Data.Tasks.Single(t => t.Id == taskId);
        }
    }
}
