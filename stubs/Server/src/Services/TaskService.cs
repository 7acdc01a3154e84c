// Stand-in for the application server: TaskService, the long operations the client follows by id.
using Contracts;
using Contracts.DTO;
using Contracts.Exceptions;
using Contracts.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System;

namespace Server.Services
{
    public class TaskService : ServiceBase, ITaskService
    {
        private class TaskRecord
        {
            public long Id;
            public string UserName;
            public TaskStatus Status;
            public readonly TaskAsyncResult Result = new TaskAsyncResult();
            public string Error;
            public Action StopAction;
        }

        private static readonly Dictionary<long, TaskRecord> tasks = new Dictionary<long, TaskRecord>();

        public IList<DtoTask> GetStartedTasks()
        {
            lock (tasks)
            {
                return tasks.Values.Where(t => t.Status == TaskStatus.Started).Select(ToDto).ToList();
            }
        }

        /// <summary>
        /// Runs the action on a thread of its own. The action reports its progress through the
        /// result it is given and leaves its outcome in FinalResult; it ends early once the result
        /// names who aborted it.
        /// </summary>
        public long Start(Action<TaskAsyncResult> action, Action stopAction, IDictionary<string, double> percents)
        {
            TaskRecord task;
            lock (tasks)
            {
                task = new TaskRecord
                {
                    Id = tasks.Count + 1,
                    UserName = Data.CurrentUser != null ? Data.CurrentUser.Name : string.Empty,
                    Status = TaskStatus.Started,
                    StopAction = stopAction
                };
                tasks.Add(task.Id, task);
            }
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    action(task.Result);
                    lock (tasks)
                        if (task.Status == TaskStatus.Started) task.Status = TaskStatus.Success;
                }
                catch (Exception e)
                {
                    lock (tasks)
                    {
                        task.Status = TaskStatus.Failed;
                        task.Error = task.Result.Error = e.Message;
                    }
                }
            });
            return task.Id;
        }

        public void Stop(long taskId)
        {
            TaskRecord task = Find(taskId);
            lock (tasks)
            {
                if (task.Status != TaskStatus.Started)
                    throw new TaskAlreadyFinishedException();
                task.Status = TaskStatus.Aborted;
                task.Result.AbortedByUsername = Data.CurrentUser != null ? Data.CurrentUser.Name : string.Empty;
            }
            if (task.StopAction != null) task.StopAction();
        }

        public DtoTask GetTask(long taskId)
        {
            TaskRecord task = Find(taskId);
            lock (tasks)
            {
                return ToDto(task);
            }
        }

        private static TaskRecord Find(long taskId)
        {
            lock (tasks)
            {
                TaskRecord task;
                if (!tasks.TryGetValue(taskId, out task))
                    throw new TaskUnknownException(taskId);
                return task;
            }
        }

        private static DtoTask ToDto(TaskRecord task)
        {
            return new DtoTask(task.Id, task.UserName, task.Status, task.Result, task.Error);
        }
    }
}
