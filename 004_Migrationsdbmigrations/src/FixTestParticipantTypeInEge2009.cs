/*
 * Migration 80 sets PARTICIPANTS_TYPE to 32 on TEST row 1 on non-Oracle databases, with triggers
 * switched off only for that update.
 */
using Migrator.Framework;

namespace Migrations.db.migrations
{
    [Migration(80)]
    public class FixTestParticipantTypeInEge2009 : IXMENEXMigration
    {
        public override void Up()
        {
            if (!Helpers.IsOracleMigration(Database))
            {
                Helpers.EnableTriggers(Database, false);
                Database.ExecuteNonQuery("update TEST set PARTICIPANTS_TYPE=32 where id=1");
                Helpers.EnableTriggers(Database, true);
            }
        }

        public override void Down()
        {
        }
    }
}
