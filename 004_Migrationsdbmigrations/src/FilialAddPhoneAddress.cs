/*
 * Migration 56 adds a PHONE column of length 15 and an ADDRESS_ID column to OU_FILIAL, links
 * ADDRESS_ID to ADDRESS.ID by a foreign key, and then commits.
 */
using Migrator;

namespace Migrations.db.migrations
{
    /// <summary>
    /// филиалам добавляем телефоны и адреса.
    /// 
    /// </summary>
    [Migration(56)]
    public class FilialAddPhoneAddress : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("OU_FILIAL", "PHONE", typeof(string), 15);
            Database.AddColumn("OU_FILIAL", "ADDRESS_ID", typeof(long));
            Database.AddForeignKey("OU_FILIAL", "ADDRESS_ID", "ADDRESS", "ID");
            CommitChanges();
        }

        public override void Down()
        {
        }
    }
}
