// Stand-in for the application server: TaskService. The tasks are the server's own long operations
// (report validation, queries): kept in the data for the run.
using System.Linq;
using Contracts;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System.Threading;
using System;

namespace Server.Services
{
    public class TaskService : ServiceBase, ITaskService
    {
        // Members nothing calls yet.
        public IList<DtoTask> GetStartedTasks() { throw new NotSupportedException(); }

        /// <summary>
        /// Runs the action on a thread of the pool; the task is Started until it ends, then Success,
        /// or Failed with the exception's message, unless it was stopped first.
        /// </summary>
        public long Start(Action<TaskAsyncResult> action, Action stopAction, IDictionary<string, double> percents)
        {
            var result = new TaskAsyncResult();
            var userName = Data.CurrentUser == null ? null : Data.CurrentUser.Name;
            long id;
            lock (Data.Tasks)
            {
                id = Data.Tasks.Count == 0 ? 1 : Data.Tasks.Max(t => t.Id) + 1;
                Data.Tasks.Add(new DtoTask(id, userName, TaskStatus.Started, result, null));
            }
            ThreadPool.QueueUserWorkItem(state =>
            {
                var status = TaskStatus.Success;
                string error = null;
                try
                {
                    action(result);
                }
                catch (Exception e)
                {
                    status = TaskStatus.Failed;
                    error = e.Message;
                }
                SetStatus(id, status, error);
            });
            return id;
        }

        public void Stop(long taskId)
        {
            SetStatus(taskId, TaskStatus.Aborted, null);
        }

        public DtoTask GetTask(long taskId)
        {
            lock (Data.Tasks)
                return Data.Tasks.Single(t => t.Id == taskId);
        }

        /// <summary>
        /// A task that has ended keeps its status.
        /// </summary>
        private static void SetStatus(long taskId, TaskStatus status, string error)
        {
            lock (Data.Tasks)
            {
                int index = Data.Tasks.FindIndex(t => t.Id == taskId);
                var task = Data.Tasks[index];
                if (task.Status == TaskStatus.Started)
                    Data.Tasks[index] = new DtoTask(task.Id, task.UserName, status, task.Result, error);
            }
        }
    }
}
