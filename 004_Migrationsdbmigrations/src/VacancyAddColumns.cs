/*
 * Migration 45 adds two date columns to VACANCY and commits them. It then makes STUDENT_ID in
 * STUDENT_CONTACT and WORKER_ID in WORKER_CONTACT nullable.
 */
using System;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(45)]
    public class VacancyAddColumns : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("VACANCY", "PERIOD_BEGIN_DATE",typeof(DateTime));
            Database.AddColumn("VACANCY", "PERIOD_END_DATE",typeof(DateTime));
            CommitChanges();           
            // After these changes, a contact row can exist without a student or worker id.
            Database.ChangeColumn("STUDENT_CONTACT", "STUDENT_ID",ColumnProperties.Null);
            Database.ChangeColumn("WORKER_CONTACT", "WORKER_ID",ColumnProperties.Null);
            CommitChanges();                
        }

        public override void Down()
        {
        }
    }
}
