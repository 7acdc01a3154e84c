/*
 * Adds a 57-character CITIZENSHIP_TYPE column to STUDENT, then ties it by foreign key to the TEXT
 * column of D_CITIZENSHIP_TYPE.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(61)]
    public class AddCitizenshipToStudent : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("STUDENT", "CITIZENSHIP_TYPE", typeof(string), 57);
            Database.AddForeignKey("FK_STUDENT_CITIZENSHIP_T", "STUDENT", "CITIZENSHIP_TYPE", "D_CITIZENSHIP_TYPE", "TEXT");
        }

        public override void Down() { }
    }
}
