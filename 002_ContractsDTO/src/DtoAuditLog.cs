/*
 * One audit log record: identifiers, event type, server code, timestamps, user and text. It can be
 * rendered as a semicolon-separated export line.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoAuditLog
    {
        public static string ExportHeader
        {
            get
            {
                // A fixed header of eight semicolon-separated columns. string.Format receives no
                // arguments, so the literal is returned unchanged.
                return string.Format("Id;Тип события;Код сервера;Код ОУ/МУО;Время на сервере;Время на клиенте;Имя пользователя;Текст события");
            }
        }

        public string ExportString
        {
            get
            {
                // Columns follow the header order. Values use the current culture's formatting, so
                // the form of the dates depends on the machine. ShortText is not exported.
                return string.Format(
                    "{0};{1};{2};{3};{4};{5};{6};{7}",
                    Id,
                    EventTypeRus,
                    AppServerCode,
                    IxmenexCode,
                    ServerTime,
                    ClientTime,
                    UserName,
                    Text);
            }
        }

        public long Id { get; set; }

        public AuditEventType EventType { get; set; }

        public string AppServerCode { get; set; }

        public string IxmenexCode { get; set; }

        public DateTime ServerTime { get; set; }

        public DateTime ClientTime { get; set; }

        public string UserName { get; set; }

        public string ShortText { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// The Russian text of the event type comes from the ToRusString extension on EventType.
        /// </summary>
        public string EventTypeRus
        {
            get
            {
                return EventType.ToRusString();
            }
        }
    }
}
