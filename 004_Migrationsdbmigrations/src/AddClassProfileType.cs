/*
 * Adds a 'нет профиля' row to the TEXT-keyed D_CLASS_PROFILE_TYPE lookup and widens
 * SCHOOL_CLASS.CLASS_PROFILE_TYPE to 50 characters. The foreign key and primary key that version
 * 108 recreates are dropped first, so the column change and the insert run with no constraints in
 * place. Both constraints are then restored under the same names.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(113)]
    public class AddClassProfileType : IXMENEXMigration
    {
        public override void Up()
        {
            Database.ExecuteQuery("ALTER TABLE SCHOOL_CLASS DROP CONSTRAINT FK_SCHOOL_CLASS_CLASS_PROFILE_");

            CommitChanges();

            Database.ExecuteNonQuery("ALTER TABLE D_CLASS_PROFILE_TYPE DROP CONSTRAINT PK_D_CLASS_PROFILE_TYPE");

            CommitChanges();

            Database.ChangeColumn("SCHOOL_CLASS", "CLASS_PROFILE_TYPE", 50);

            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('нет профиля')");

            Database.ExecuteNonQuery("ALTER TABLE D_CLASS_PROFILE_TYPE ADD CONSTRAINT PK_D_CLASS_PROFILE_TYPE PRIMARY KEY (TEXT)");

            Database.AddForeignKey("FK_SCHOOL_CLASS_CLASS_PROFILE_", "School_Class", "CLASS_PROFILE_TYPE", "D_CLASS_PROFILE_TYPE", "TEXT");
        }

        public override void Down()
        {
        }
    }
}
