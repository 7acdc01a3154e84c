/*
 * Migration 42 adds a boolean IS_REAL_DIRECTOR column to DX_JOB and commits it. It then sets the
 * column to 1 only for job IDs 1, 2 and 4.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(42)]
    public class AddRealDirectorFlag : IXMENEXMigration
    {
        public override void  Up()
        {
            Database.AddColumn("DX_JOB", "IS_REAL_DIRECTOR", typeof(bool));
            CommitChanges();
            Database.ExecuteNonQuery("update dx_job set IS_REAL_DIRECTOR = 1 where ID in (1,2,4)");
            CommitChanges();
        }

        public override void Down()
        {
        }
    }
}
