/*
 * Hands all the work to Helpers.RecreateExpTables on the current Database and makes no other
 * change.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(115)]
    public class ConvertFbExpToGlobalTemporary : IXMENEXMigration
    {
        public override void Up()
        {
            Helpers.RecreateExpTables(Database);
        }

        public override void Down()
        {
        }
    }
}
