using System.Collections.Generic;
using Contracts.DTO;

namespace Contracts.Services
{
    public interface IClientTaskService
    {
        /// <summary>
        /// Возвращает список запущенных операций.
        /// </summary>
        /// <returns></returns>
        IList<DtoTask> GetStartedTasks();

        /// <summary>
        /// Прерывание выполнения операции.
        /// </summary>
        /// <param name="taskId"></param>
        void Stop(long taskId);

        /// <summary>
        /// Возвращает состояние операции
        /// </summary>
        DtoTask GetTask(long taskId);
    }
}
