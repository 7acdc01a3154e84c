/*
 * Migration 81 sets the text of OU_PROPERTY_TYPE rows 3046 and 3050 to the same label; running it
 * again changes nothing.
 */
using Migrator.Framework;

namespace Migrations.db.migrations
{
    [Migration(81)]
    public class _081_FixOuPropTable14 : IXMENEXMigration
    {
        public override void Up()
        {
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set text = 'в том числе платных' where id=3046");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set text = 'в том числе платных' where id=3050");
        }

        public override void Down()
        {
        }
    }
}
