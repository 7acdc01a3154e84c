/*
 * Builds a MUO property folder root with ID 0, places folder 127301765 under it and adds a new
 * 'Д-4' folder beside it. One property type with PROPERTY_TYPE 1 is then created in that folder.
 * Databases that Helpers.IsSampleDatabase accepts are skipped, and triggers stay off throughout.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(117)]
    public class AddMuoPropertyForD4_2009 : IXMENEXMigration
    {
        public override void Up()
        {
            Helpers.EnableTriggers(Database, false);
            if (!Helpers.IsSampleDatabase(Database))
            {
                // корень
                Database.ExecuteNonQuery("insert into MUO_PROPERTY_FOLDER (ID, TEXT, PARENT_FOLDER_ID) values (0, 'Все характеристики', null)");
                // The root row is inserted first, so the new PARENT_FOLDER_ID 0 points at an
                // existing row.
                Database.ExecuteNonQuery("update MUO_PROPERTY_FOLDER set PARENT_FOLDER_ID=0 where ID = 127301765");

                // раздел "Д-4"
                Database.ExecuteNonQuery("insert into MUO_PROPERTY_FOLDER (ID, TEXT, PARENT_FOLDER_ID) values (127301766, 'Д-4', 0)");

                // новая строка
                Database.ExecuteNonQuery("insert into MUO_PROPERTY_TYPE (ID, TEXT, PARENT_FOLDER_ID, PROPERTY_TYPE) values (127301782, 'Количество автотранспортных средств, предназначенных для перевозки учащихся и находящихся на балансе других организаций (предприятий)', 127301766, 1)");
            }
            Helpers.EnableTriggers(Database, true);
        }

        public override void Down()
        {
        }
    }
}
