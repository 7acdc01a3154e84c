/*
 * Migration 44 renames three muo_passport columns, for job, phone and email, from the direcor_
 * spelling to director_. Their data is kept.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(44)]
    public class MuoPassportModification : IXMENEXMigration
    {
        public override void Up()
        {
            Database.RenameColumn("muo_passport", "direcor_job", "director_job");
            Database.RenameColumn("muo_passport", "direcor_phone", "director_phone");
            Database.RenameColumn("muo_passport", "direcor_email", "director_email");
        }

        public override void Down()
        {
            
        }
    }
}
