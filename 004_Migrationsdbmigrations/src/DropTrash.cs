/*
 * Drops the ABSENCE column and its data from STUDENT_MARK; the empty Down does not restore it.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(68)]
    public class DropTrash : IXMENEXMigration
    {
        public override void Up()
        {
            Database.RemoveColumn("STUDENT_MARK", "ABSENCE");
        }

        public override void Down() { }
    }
}
