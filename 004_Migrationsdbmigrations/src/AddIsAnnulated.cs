/*
 * Adds a non-null boolean IS_ANNULATED column to ORDER_INFO, creates the id-only tables
 * ORD_DIR_GRANTED and ORD_DIR_CANCEL, and registers order types 110 and 111 for the
 * DirectorGrantedOrder and DirectorCancelledOrder classes, which share one prefix.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(73)]
    public class AddIsAnnulated : IXMENEXMigration
    {
        public override void Up()
        {
            // Existing rows receive the default 0, which a NotNull column added to a populated
            // table needs.
            Database.AddColumn("ORDER_INFO", "IS_ANNULATED", typeof(bool), 1, ColumnProperties.NotNull, 0);
            Database.AddTable("ORD_DIR_GRANTED", new Column("id", typeof(long), ColumnProperties.PrimaryKey));
            Database.AddTable("ORD_DIR_CANCEL", new Column("id", typeof(long), ColumnProperties.PrimaryKey));
            Database.ExecuteNonQuery(@"insert into dx_order_type (id, prefix, order_class, text) values (110, 'МУ-01-', 'DirectorGrantedOrder', 'Приказ о приеме на работу директора')");
            Database.ExecuteNonQuery(@"insert into dx_order_type (id, prefix, order_class, text) values (111, 'МУ-01-', 'DirectorCancelledOrder', 'Приказ о прекращении трудового договора директора')");
        }
        public override void Down()
        {
        }
    }
}
