using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;

namespace Contracts.Services
{
    public interface IAuditService
    {
        /// <summary>
        /// The message overload adds free text to the same event type.
        /// </summary>
        void Save(AuditEventType eventType);

        void Save(AuditEventType eventType, string message);


        /// <summary>
        /// Получить весь Лог
        /// </summary>
        IList<DtoAuditLog> GetLog();

        
        /// <summary>
        /// The filtered form of GetLog.
        /// </summary>
        IList<DtoAuditLog> GetLog(DtoAuditFilter auditFilter);

        /// <summary>
        /// Экспортирует в файл выгрузку из логов
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        /// <param name="auditLog">Объекты для выгрузки</param>
        /// <returns>Id временного файла</returns>
        long Export(string fileName, IList<DtoAuditLog> auditLog);

        /// <summary>
        /// Экспортирует в файл выгрузку из логов с фильтром 
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        /// <param name="auditFilter">Фильтр выгружаемых данных</param>
        /// <returns>Id временного файла</returns>
        long ExportFiltered(string fileName, DtoAuditFilter auditFilter);

        /// <summary>
        /// Экспортирует в файл всю выгрузку из логов
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        /// <returns>Id временного файла</returns>
        long ExportAll(string fileName);

        /// <summary>
        /// Чистит лог записей до определенной даты
        /// </summary>
        /// <param name="dateTime">Дата до которой чистится лог</param>
        void ClearLog(System.DateTime dateTime);
    }
}
