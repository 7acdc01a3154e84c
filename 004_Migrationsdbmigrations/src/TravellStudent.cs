using Migrator;

namespace Migrations.db.migrations
{
    [Migration(70)]
    public class TravellStudent : IXMENEXMigration
    {
        public override void Up()
        {
           // Adds a non-null boolean TRAVELL_STUDENT column to STUDENT with default 0, so existing
           // rows get 0.
           Database.AddColumn("STUDENT", "TRAVELL_STUDENT", typeof(bool), 1, ColumnProperties.NotNull, 0); 
            CommitChanges();
        }

        public override void Down()
        {
        }
    }
}
