using System;

namespace Contracts.DTO.Migration
{
    /// <summary>
    /// Класс описывает сообщение о миграции
    /// </summary>
    [Serializable]
    public class DtoMigrationRecord : DtoIdentified 
    {
        /// <summary>
        /// Для МОУО
        /// </summary>
        public string GeneratedFor { get; set; }

        /// <summary>
        /// Поколение
        /// </summary>
        public int Generation { get; set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Дата принятия (подтверждения)
        /// </summary>
        public string ReceiveDate { get; set; }

        /// <summary>
        /// Состояние
        /// </summary>
        public MigrationStatus Status { get; set; }

        /// <summary>
        /// Код миграции(Outbound)
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Статус оправки сообщений о формировании из МОУО
        /// </summary>
        public string MigrationStatusText
        {
            // Computed from Status on every read, so it always matches the current state.
            get
            {
                return Status.GetText();
            }
        }
    }
}
