/*
 * Adds string columns OKOPF and OKFS, each of length 50, to OU_PASSPORT and to a second passport
 * table. That table is EXPRONO3.OU_PASSPORT when Helpers.IsOracleMigration is true and
 * EXP_OU_PASSPORT otherwise.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(76)]
    public class AddMissingOuCodes : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("OU_PASSPORT", "OKOPF", typeof(string), 50);
            Database.AddColumn("OU_PASSPORT", "OKFS", typeof(string), 50);

            if (Helpers.IsOracleMigration(Database))
            {
                Database.AddColumn("EXPRONO3.OU_PASSPORT", "OKOPF", typeof(string), 50);
                Database.AddColumn("EXPRONO3.OU_PASSPORT", "OKFS", typeof(string), 50);
            }
            else
            {
                Database.AddColumn("EXP_OU_PASSPORT", "OKOPF", typeof(string), 50);
                Database.AddColumn("EXP_OU_PASSPORT", "OKFS", typeof(string), 50);
            }
        }

        public override void Down()
        {
        }
    }
}
