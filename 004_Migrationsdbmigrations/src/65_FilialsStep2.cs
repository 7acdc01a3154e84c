using System;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(65)]
    public class FilialsStep2 : IXMENEXMigration
    {
        /// <summary>
        /// Up has no body, so this date and the two classes below are never used by this migration.
        /// </summary>
        private static readonly DateTime infinity = new DateTime(9999, 12, 31);

        public override void Up()
        { 
        }

        public override void Down() { }
    }

    /// <summary>
    /// Информация о предметах по филиалу
    /// </summary>
    class SubjectHoursInfo
    {
        /// <summary>
        /// Id учебного плана для класса
        /// </summary>
        public long StudyPlanForClassId { get; set; }
        /// <summary>
        /// Id недельных часов по филиалу
        /// </summary>
        public long Id { get; set; }
    }
    /// <summary>
    /// Информация о обучающемся
    /// </summary>
    class StudentInfo
    {
        /// <summary>
        /// Id в родительской ОУ
        /// </summary>
        public long OuStudentId { get; set; }
        /// <summary>
        /// Id в филиале
        /// </summary>
        public long FilialStudentId { get; set; }
    }
}
