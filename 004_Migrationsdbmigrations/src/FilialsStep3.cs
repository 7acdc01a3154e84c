/*
 * Renames column UPK of OU_FILIAL to UKP; Down is empty, so the rename stays.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(66)]
    public class FilialsStep3 : IXMENEXMigration
    {
        public override void Up()
        {
            Database.RenameColumn("OU_FILIAL", "UPK", "UKP");
        }

        public override void Down()
        {
        }
    }
}
