/*
 * Creates the Filial_Info table, which links a child OU id to a parent OU id and records a
 * document's series, number, validity dates and issuer. No foreign keys or indexes are added here,
 * and the empty Down leaves the table in place.
 */
using System;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(64)]
    public class FilialsStep1 : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddTable("Filial_Info",
                new Column("id", typeof(long), ColumnProperties.PrimaryKey),
                new Column("child_ou_id", typeof(long)),
                new Column("parent_ou_id", typeof(long)),
                new Column("DOCUMENT_SERIA", typeof(string), 50),
                new Column("DOCUMENT_NUMBER", typeof(string), 50),
                new Column("DOCUMENT_BEGIN_DATE", typeof(DateTime)),
                new Column("DOCUMENT_END_DATE", typeof(DateTime)),
                new Column("WHO_GAVE_IT", typeof(string), 150));
        }

        public override void Down() { }
    }
}
