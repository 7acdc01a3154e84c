/*
 * Migration 40 normalizes mark data. Student marks that are null or 255 become 0, and mark types
 * without a standard mark type get STANDARD_MARK_TYPE_ID 255.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(40)]
    public class MarkTypesAndValues : IXMENEXMigration
    {
        public override void Up()
        {
            Database.ExecuteNonQuery("update student_mark m set m.mark=0 where m.mark is null");
            Database.ExecuteNonQuery("update student_mark m set m.mark=0 where m.mark=255");
            Database.ExecuteNonQuery("update mark_type mt set mt.STANDARD_MARK_TYPE_ID=255 where mt.STANDARD_MARK_TYPE_ID is null");
        }

        public override void Down()
        {
        }
    }
}
