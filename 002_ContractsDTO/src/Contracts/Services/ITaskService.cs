using System;
using System.Collections.Generic;
using Contracts.DTO;

namespace Contracts.Services
{
    /// <summary>
    /// Tracks long-running operations by the id that Start returns.
    /// </summary>
    public interface ITaskService
    {
        /// <summary>
        /// Возвращает все запущенные задачи
        /// </summary>
        IList<DtoTask> GetStartedTasks();
        /// <summary>
        /// Запускает длительную операцию, возвращает ID запущенной задачи
        /// </summary>
        /// <param name="action">действие, выполняемое до запущенной операции</param>
        /// <param name="stopAction">действие по завершению/прерыванию длительной операции</param>
        /// <param name="percents">описатели количества процентов этапов работ в длительной операции</param>
        long Start(Action<TaskAsyncResult> action, Action stopAction, IDictionary<string, double> percents);
        /// <summary>
        /// Прерывает/останавливает выполнение длительной операции с заданным id
        /// </summary>
        /// <param name="taskId">id длительной операции</param>
        void Stop(long taskId);

        /// <summary>
        /// Looks up one task by the id that Start returned.
        /// </summary>
        DtoTask GetTask(long taskId);
    }
}
