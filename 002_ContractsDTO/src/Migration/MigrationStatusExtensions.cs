/*
 * Turns each MigrationStatus value into a Russian display string through an extension method,
 * which DtoMigrationRecord.MigrationStatusText calls on its Status.
 */
using System;

namespace Contracts.DTO.Migration
{
    /// <summary>
    /// Текстовые представления состояний миграции
    /// </summary>
    [Serializable]
    public static class MigrationStatusExtensions
    {
        public static string GetText(this MigrationStatus status)
        {
            switch (status)
            {
                case MigrationStatus.Accepted:
                    return "Принято";
                case MigrationStatus.Created:
                    return "Создано";
                case MigrationStatus.CreatedAndConfirmed:
                    return "создано и подтверждено";
                // Any value not listed above, including an integer cast to the enum, falls back to
                // the unknown-status text.
                default:
                    return "Неизвестный статус";
            }
        }
    }
}
