/*
 * Rewrites one d_property_type text stored with doubled spaces into its single-spaced form, with
 * triggers off, on databases that Helpers.IsSampleDatabase rejects. Only a row whose text matches
 * exactly changes.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(120)]
    public class FixPropertyType : IXMENEXMigration
    {
        public override void Up()
        {
            if (!Helpers.IsSampleDatabase(Database))
            {
                Helpers.EnableTriggers(Database, false);
                Database.ExecuteNonQuery("update d_property_type set text='Совместная собственность общественных и религиозных организаций (объединений) и иностранная собственность' where text='Совместная собственность общественных и  религиозных организаций  (объединений) и иностранная собственность'");
                Helpers.EnableTriggers(Database, true);
            }
        }

        public override void Down()
        {
        }
    }
}
