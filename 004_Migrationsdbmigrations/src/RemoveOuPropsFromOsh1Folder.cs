/*
 * Deletes OU property types 3113 and 3114 with their values when the OU table has at least one
 * row. The values go first, so no OU_PROPERTY row is left pointing at a removed type. Triggers are
 * switched off before the count and back on afterwards, whether or not anything was deleted.
 */
using System;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(121)]
    public class RemoveOuPropsFromOsh1Folder : IXMENEXMigration
    {
        public override void Up()
        {
            Helpers.EnableTriggers(Database, false);
            int OuCount = Convert.ToInt32(Database.ExecuteScalar("select count(1) from ou"));
            if (OuCount > 0)
            {//если это ведущий, то таблица приедет вместе со всеми данными
                Database.ExecuteNonQuery("delete from  OU_PROPERTY op where op.OU_PROPERTY_TYPE_ID=3113");
                Database.ExecuteNonQuery("delete from  OU_PROPERTY op where op.OU_PROPERTY_TYPE_ID=3114");
                Database.ExecuteNonQuery("delete from  OU_PROPERTY_TYPE opt where opt.ID = 3113");
                Database.ExecuteNonQuery("delete from  OU_PROPERTY_TYPE opt where opt.ID = 3114");
            }
            Helpers.EnableTriggers(Database, true);
        }

        public override void Down()
        {
        }
    }
}
