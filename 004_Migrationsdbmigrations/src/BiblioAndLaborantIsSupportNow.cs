/*
 * Moves DX_JOB row 87 into JOB_GROUP 1 and rows 40, 41 and 52 into group 3, using the column added
 * in version 109.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(112)]
    public class BiblioAndLaborantIsSupportNow : IXMENEXMigration
    {
        public override void Up()
        {
            Database.ExecuteNonQuery("update dx_job set job_group=1 where id=87");
            Database.ExecuteNonQuery("update dx_job set job_group=3 where id in (40, 41, 52)");
        }

        public override void Down()
        {
        }
    }
}
