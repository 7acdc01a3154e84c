/*
 * Migration 37 inserts one row into D_BEHAVIOR_DEVIATION_TYPE, supplying only the TEXT column.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(37)]
    public class AddDeviation : IXMENEXMigration
    {
        public override void Up()
        {
            Database.ExecuteNonQuery("insert into D_BEHAVIOR_DEVIATION_TYPE(TEXT) values ('Состоит на учете в КДН')");
        }

        public override void Down()
        {
        }
    }
}
