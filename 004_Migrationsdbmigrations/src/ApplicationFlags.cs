/*
 * Migration 41 creates a FLAGS table whose primary key ID also references APPLICATION_SERVER.ID,
 * so each server has at most one row. It adds a numeric FLAG column and inserts one row for ID
 * 1012, which must already exist in APPLICATION_SERVER.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(41)]
    public class ApplicationFlags : IXMENEXMigration
    {
        public override void Up()
        {
           Database.AddTable( "FLAGS",
                              new Column("ID", typeof(long), ColumnProperties.PrimaryKey)
                             );
           Database.AddColumn("FLAGS", "FLAG", typeof(long));
           Database.AddForeignKey("FLAGS", "ID", "APPLICATION_SERVER", "ID");
           CommitChanges();
           Database.ExecuteNonQuery("insert into FLAGS (ID,FLAG) values (1012,1) ");
           CommitChanges();
        }

        public override void Down()
        {
        }
    }
}
