/*
 * Inserts advanced learning type 9 into dx_advanced_learning_type on databases that
 * Helpers.IsSampleDatabase rejects, with triggers switched off just around that insert.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(123)]
    public class AddPureGumPLessonProfile : IXMENEXMigration
    {
        public override void Up()
        {
            if (!Helpers.IsSampleDatabase(Database))
            {
                Helpers.EnableTriggers(Database, false);
                Database.ExecuteNonQuery("insert into dx_advanced_learning_type (id, text) values (9, 'Гуманитарный')");
                Helpers.EnableTriggers(Database, true);
            }
        }

        public override void Down()
        {
        }
    }
}
