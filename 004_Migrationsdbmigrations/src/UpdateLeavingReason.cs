/*
 * Migration 36 moves the leaving-reason and leaving-place lookups into new DX_ tables and points
 * REASON_TO_PLACE_TYPE at them. For each lookup it creates the DX_ table, copies id and text,
 * swaps the foreign key, and drops the old table, committing between steps. It then drops
 * DICTIONARY and the TEXT, SHORT_TEXT and INNER_ID columns of REASON_TO_PLACE_TYPE.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(36)]
    public class UpdateLeavingReason : IXMENEXMigration
    {
        public override void Up()
        {
            // придется лепить таблицы вручную, т.к. мы их сейчас удаляем, а после выше по коду создаем
           
            //reason class
            Database.AddTable("DX_LEAVING_REASON_TYPE",
                             new Column("id", typeof(long), ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                 new Column("text", typeof(string), 35, ColumnProperties.NotNull)
                                  );

            CommitChanges();
            // Ids are copied unchanged, so existing REASON_ID values still resolve when the new
            // foreign key is added. A null text, or one longer than 35 characters, makes this
            // insert fail.
            Database.ExecuteNonQuery("insert into DX_LEAVING_REASON_TYPE(ID,TEXT) select id,text from LEAVING_REASON_TYPE");
            
            
            
            CommitChanges();
            // The old key must be removed here, before LEAVING_REASON_TYPE is dropped below.
            Database.RemoveForeignKey("FKREASON_ID_REASON_TO_PLACE_TYP", "REASON_TO_PLACE_TYPE");
            Database.AddForeignKey("REASON_TO_PLACE_TYPE", "REASON_ID", "DX_LEAVING_REASON_TYPE", "ID");

            CommitChanges();
            Database.RemoveTable("LEAVING_REASON_TYPE");

            CommitChanges();
            //place class
            Database.AddTable("DX_LEAVING_PLACE_TYPE",
                             new Column("id", typeof(long), ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                 new Column("text", typeof(string), 80, ColumnProperties.NotNull)
                                  );
           
            CommitChanges();
            // Places get the same copy, with their text limited to 80 characters.
            Database.ExecuteNonQuery("insert into DX_LEAVING_PLACE_TYPE(ID,TEXT) select id,text from LEAVING_PLACE_TYPE");

            CommitChanges();
             Database.RemoveForeignKey("FKPLACE_ID_REASON_TO_PLACE_TYPE", "REASON_TO_PLACE_TYPE");
             Database.AddForeignKey("REASON_TO_PLACE_TYPE", "PLACE_ID", "DX_LEAVING_PLACE_TYPE", "ID");

            CommitChanges();
            Database.RemoveTable("LEAVING_PLACE_TYPE");

            Database.RemoveTable("DICTIONARY");

            CommitChanges();
            //reason to place class
            
            Database.RemoveColumn("REASON_TO_PLACE_TYPE", "TEXT");
            Database.RemoveColumn("REASON_TO_PLACE_TYPE", "SHORT_TEXT");
            Database.RemoveColumn("REASON_TO_PLACE_TYPE", "INNER_ID");
        }

        public override void Down()
        {
        }
    }
}
