/*
 * Migration 137 adds a nullable EGE_UID string column of length 36 to STUDENT via
 * Helpers.AddColumnWithExpTable; Down is empty.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(137)]
    public class AddEgeGuidToStudent : IXMENEXMigration
    {
        public override void Up()
        {
            Helpers.AddColumnWithExpTable(Database, "STUDENT", "EGE_UID", typeof(string), 36, ColumnProperties.Null, null);
        }

        public override void Down()
        {
        }
    }
}
