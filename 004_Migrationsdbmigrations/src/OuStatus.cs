/*
 * Creates OU_STATUS, which holds rows of an OU id, change date, status text and remark, and links
 * OU_ID to OU through FK_OU_STATUS_TO_OU. The commit comes before the foreign key so the new table
 * exists for it. OU also gains a non-null IS_ACTIVE flag defaulting to 1, so every existing OU row
 * starts active.
 */
using System;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(107)]
    public class OuStatus : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddTable("OU_STATUS",
                              new Column("ID", typeof(Int64), ColumnProperties.PrimaryKey),
                              new Column("OU_ID", typeof(Int64)),
                              new Column("CHANGE_DATE", typeof(DateTime)),
                              new Column("STATUS", typeof(string), 30),
                              new Column("REMARK", typeof(string), 250),
                              new Column("VERSION", typeof (Int64), 8, ColumnProperties.NotNull, 0)
                );

            CommitChanges();

            Database.AddForeignKey("FK_OU_STATUS_TO_OU", "OU_STATUS", "OU_ID", "OU", "ID");
            Database.AddColumn("Ou", "IS_ACTIVE", typeof (bool), 1, ColumnProperties.NotNull, 1);
        }

        public override void Down()
        {
        }
    }
}
