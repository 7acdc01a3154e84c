/*
 * Adds a non-null boolean PATRONETED column to ORPHAN and fills existing rows with the default 0.
 */
namespace Migrations.db.migrations
{
    [Migrator.Migration(72)]
    public class AddPatroneted : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("ORPHAN", "PATRONETED", typeof(bool), 1, Migrator.ColumnProperties.NotNull, 0);
        }

        public override void Down()
        {
        }
    }
}
