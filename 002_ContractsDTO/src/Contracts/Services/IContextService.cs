using System;
using Contracts.DTO;

namespace Contracts.Services
{
    /// <summary>
    /// Предоставляет информацию о контекстных объектах для текущей сессии
    /// </summary>
    public interface IContextService
    {
        /// <summary>
        /// Сервер в котором мы работаем
        /// </summary>
        string AppServerCode { get; }

        /// <summary>
        /// Организация будет совпадать с ID сервера 
        /// </summary>
        long OuId { get; }

        /// <summary>
        /// МУО будет совпадать с МУО сервера
        /// </summary>
        long MuoId { get; }

        /// <summary>
        /// Текущий учебный план
        /// </summary>
        long StudyPlanId { get; }

        /// <summary>
        /// Имеет ли текущий пользователь привилегию
        /// </summary>
        bool HasPrivilege(Privilege privilege);

        /// <summary>
        /// Информация о текущем пользователе
        /// </summary>
        DtoUser CurrentUser { get; }

        /// <summary>
        /// Время на сервере
        /// </summary>
        DateTime Now { get; set; }

        /// <summary>
        /// The offset between server time and local time.
        /// </summary>
        TimeSpan TimeDiff { get; }

        /// <summary>
        /// Устанавливает переданную ОУ как текущую
        /// Нужно вызывать вначале для всех 
        /// </summary>        
        void ChangeOu(long ouId);

        /// <summary>
        /// Устанавливает переданный МУО как текущий
        /// Нужно вызывать вначале для всех 
        /// </summary>        
        void ChangeMuo(long muoId);

        /// <summary>
        /// Текущий учебный год
        /// </summary>
        long StudyYearId { get; }

        void ResetNow();

        /// <summary>
        /// Center, Ou or Muo, matching the server the session runs on.
        /// </summary>
        ApplicationServerType ServerType { get; }

        long GetAppServerId();

        /// <summary>
        /// The DTO form of the study year whose id StudyYearId returns.
        /// </summary>
        DtoStudyYear StudyYear { get; }
    }
}
