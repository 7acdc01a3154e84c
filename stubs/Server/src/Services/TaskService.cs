// Stand-in for the application server: TaskService.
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
        public DtoTask GetTask(long taskId) { throw new NotSupportedException(); }
    }
}
