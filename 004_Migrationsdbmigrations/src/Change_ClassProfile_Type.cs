/*
 * Replaces every row of the D_CLASS_PROFILE_TYPE lookup with fourteen new names keyed by TEXT.
 * Because SCHOOL_CLASS.CLASS_PROFILE_TYPE references the lookup, the steps run in a fixed order.
 * The foreign key and primary key are dropped, every class's profile is cleared, the old rows are
 * deleted and TEXT is resized to 50. The new names are then inserted and both constraints are
 * recreated.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(108)]
    public class Change_ClassProfile_Type : IXMENEXMigration
    {
        public override void Up()
        {
            Database.ExecuteQuery("ALTER TABLE SCHOOL_CLASS DROP CONSTRAINT FK_SCHOOL_CLASS_CLASS_PROFILE_");

            CommitChanges();

            Database.ExecuteNonQuery("ALTER TABLE D_CLASS_PROFILE_TYPE DROP CONSTRAINT PK_D_CLASS_PROFILE_TYPE");

            // Setting the profile to null lets the old lookup rows be deleted and keeps every
            // class valid when the foreign key returns, since null passes the check. Each class's
            // previous profile is lost.
            Database.ExecuteNonQuery("update School_Class set CLASS_PROFILE_TYPE = null");

            CommitChanges();

            Database.ExecuteNonQuery("delete from D_CLASS_PROFILE_TYPE");

            CommitChanges();

            // TEXT is resized while the table is empty and unconstrained; 50 characters holds the
            // longest of the new names.
            Database.ChangeColumn("D_CLASS_PROFILE_TYPE", "TEXT", 50);

            CommitChanges();

            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('Информационно-технологический')");

            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('Агротехнологический')");

            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('Индустриально-технологический')");

            // This value is stored with its trailing space, so a class must use exactly that text,
            // space included, to match the key.
            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('Другой технологический ')");

            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('Физико-математический')");

            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('Физико-химический')");

            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('Химико-биологический')");

            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('Биолого-географический')");

            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('Социально-экономический')");

            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('Социально-гуманитарный')");

            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('Филологический')");

            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('Художественно-эстетический')");

            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('Оборонно-спортивный')");

            Database.ExecuteNonQuery(
                        @"insert into  D_CLASS_PROFILE_TYPE (TEXT)
            values ('Другой')");

            // Because the key is added after the inserts, the fourteen names must be distinct, and
            // they are.
            Database.ExecuteNonQuery("ALTER TABLE D_CLASS_PROFILE_TYPE ADD CONSTRAINT PK_D_CLASS_PROFILE_TYPE PRIMARY KEY (TEXT)");

            // The foreign key is recreated under the name dropped at the start, which version 113
            // then drops again by that name.
            Database.AddForeignKey("FK_SCHOOL_CLASS_CLASS_PROFILE_", "School_Class", "CLASS_PROFILE_TYPE", "D_CLASS_PROFILE_TYPE", "TEXT");
        }

        public override void Down()
        {
        }
    }
}
