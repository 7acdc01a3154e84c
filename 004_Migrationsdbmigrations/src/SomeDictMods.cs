/*
 * Migration 57 edits the D_AFTER_SCHOOL_ACTIVITY_TYPE dictionary: it renames rows by matching
 * their old text, so an absent text changes nothing, then inserts one new entry giving only its
 * text.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(57)]
    public class SomeDictMods : IXMENEXMigration
    {
        public override void Up()
        {
            // D_AFTER_SCHOOL_ACTIVITY_TYPE правка и добавка
            Database.ExecuteNonQuery("update D_AFTER_SCHOOL_ACTIVITY_TYPE set text='Выезд за пределы РФ' where text='Продолжает обучение в педагогических классах'");
            Database.ExecuteNonQuery("insert into D_AFTER_SCHOOL_ACTIVITY_TYPE (text) values ('Колония, спецучреждение')");
        }

        public override void Down()
        {
        }
    }
}
