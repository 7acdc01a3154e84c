/*
 * Migration 38 merges job_condition into stavka. It adds the eight job_condition fields to stavka,
 * commits, and fills them from the row each stavka references. It then drops both foreign keys,
 * stavka's JOB_CONDITION_ID column, and finally the job_condition table.
 */
using System;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(38)]
    public class JoinStavkaAndJobCondition : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("STAVKA", "MONEY", typeof(int));
            Database.AddColumn("STAVKA", "TRIAL_PERIOD", typeof(string), 50);
            Database.AddColumn("STAVKA", "CONTRACT_NUMBER", typeof(string), 90);
            Database.AddColumn("STAVKA", "CONTRACT_DATE", typeof(DateTime));
            Database.AddColumn("STAVKA", "DEPARTMENT", typeof(string), 150);
            Database.AddColumn("STAVKA", "REASON", typeof(string), 50);
            Database.AddColumn("STAVKA", "EXTRA_MONEY", typeof(int));
            Database.AddColumn("STAVKA", "JOB_CHARACTER", typeof(string), 9);

            CommitChanges();
            // Each subquery looks up job_condition by id. A stavka whose JOB_CONDITION_ID is null
            // or matches no row gets null in all eight columns.
            Database.ExecuteNonQuery(@"update stavka s set
            s.MONEY=(select jc.MONEY from job_condition jc where jc.id=s.JOB_CONDITION_ID),
            s.TRIAL_PERIOD=(select jc.TRIAL_PERIOD from job_condition jc where jc.id=s.JOB_CONDITION_ID),
            s.CONTRACT_NUMBER=(select jc.CONTRACT_NUMBER from job_condition jc where jc.id=s.JOB_CONDITION_ID),
            s.CONTRACT_DATE=(select jc.CONTRACT_DATE from job_condition jc where jc.id=s.JOB_CONDITION_ID),
            s.DEPARTMENT=(select jc.DEPARTMENT from job_condition jc where jc.id=s.JOB_CONDITION_ID),
            s.REASON=(select jc.REASON from job_condition jc where jc.id=s.JOB_CONDITION_ID),
            s.EXTRA_MONEY=(select jc.EXTRA_MONEY from job_condition jc where jc.id=s.JOB_CONDITION_ID),
            s.JOB_CHARACTER=(select jc.JOB_CHARACTER from job_condition jc where jc.id=s.JOB_CONDITION_ID)");
            
            // This copy must finish before these drops, because it reads both JOB_CONDITION_ID and
            // job_condition.
            Database.RemoveForeignKey("FK_JOB_CONDITION_JOB_CHARACTER", "job_condition");
            Database.RemoveForeignKey("FK_JOB_CONDITION_ID_IN_STAVKA","stavka");

            Database.RemoveColumn("stavka", "JOB_CONDITION_ID");

            CommitChanges();
            // The commit above separates the column and key removal from dropping the table
            // itself.
            Database.RemoveTable("job_condition");

        }

        public override void Down()
        {
        }
    }
}
