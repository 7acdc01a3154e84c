/*
 * Removes OU property type 114 together with all its values and moves type 115 into folder 17 as
 * PROPERTY_TYPE 1. Types 149, 153 and 205 are renamed, and ORDERBY values 1 to 10 are assigned to
 * types 115, 150–154, 183, 184, 204 and 205. Triggers stay off for the whole run.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(124)]
    public class OuPropsAvto : IXMENEXMigration
    {
        public override void Up()
        {
            Helpers.EnableTriggers(Database, false);
            Database.ExecuteNonQuery("delete from OU_PROPERTY  where OU_PROPERTY_TYPE_ID =114");
            // Values for type 114 are deleted and committed before the type row itself, so none
            // still refer to it.
            CommitChanges();
            Database.ExecuteNonQuery("delete from OU_PROPERTY_TYPE  where id=114");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set PARENT_FOLDER_ID = 17 where id=115");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set PROPERTY_TYPE = 1 where id=115");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set TEXT = 'Тракторы(всего)' where id=153");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set TEXT = 'Автомобили(всего)' where id=149");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set TEXT = 'Автомобили(для учебных целей)' where id=205");
            // The resulting order is 205=1, 150=2, 151=3, 152=4, 153=5, 115=6, 154=7, 183=8,
            // 184=9, 204=10.
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set ORDERBY = 1 where id=205");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set ORDERBY = 2 where id=150");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set ORDERBY = 3 where id=151");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set ORDERBY = 4 where id=152");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set ORDERBY = 5 where id=153");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set ORDERBY = 7 where id=154");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set ORDERBY = 2 where id=150");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set ORDERBY = 6 where id=115");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set ORDERBY = 8 where id=183");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set ORDERBY = 9 where id=184");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set ORDERBY = 10 where id=204");
            Helpers.EnableTriggers(Database, true);
        }

        public override void Down()
        {
        }
    }
}
