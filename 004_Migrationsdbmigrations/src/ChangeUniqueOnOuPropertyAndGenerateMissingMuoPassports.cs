/*
 * Replaces the UNQ1_OU_PROPERTY rule with a unique constraint of the same name over
 * OU_PROPERTY_TYPE_ID, OU_ID and STUDY_YEAR_ID. Then, on a database identified as a region server,
 * it makes sure that server has a muo_passport row. The old object is removed with DropIndex on
 * Oracle and with RemoveForeignKey elsewhere, and that removal has to come before the new
 * constraint reuses the name.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(75)]
    public class ChangeUniqueOnOuPropertyAndGenerateMissingMuoPassports : IXMENEXMigration
    {
        public override void Up()
        {
            if (Helpers.IsOracleMigration(Database)) 
            {
                Database.DropIndex("UNQ1_OU_PROPERTY");
            }
            else
            {
                Database.RemoveForeignKey("UNQ1_OU_PROPERTY", "OU_PROPERTY");                
            }
            Database.AddUniqueConstraint("UNQ1_OU_PROPERTY", "OU_PROPERTY", new[]{"OU_PROPERTY_TYPE_ID", "OU_ID", "STUDY_YEAR_ID"});            

            // Counts RegionAppServer application servers whose security key has a non-null private
            // key. Only a count of exactly 1 marks a region database, so a count of 0 or 2 skips
            // the passport step.
            var isRegionDb = System.Convert.ToInt32(Database.ExecuteScalar(
                @"select count(a.id)
from application_server a, security_key sk
where sk.private_key is not null
and sk.application_server_id=a.id
and a.discriminator='RegionAppServer'")) == 1;

            if (isRegionDb)
            {
                var muoPassportExists = !(System.Convert.ToInt32(Database.ExecuteScalar(
                    @"select count(mp.id)
from application_server a, security_key sk, muo_passport mp
where sk.private_key is not null
and sk.application_server_id=a.id
and mp.application_server_id=a.id")) == 0);
                if (!muoPassportExists)
                {
                    // The id comes from GenIdExpression on HIBERNATE_SEQUENCE. The server id comes
                    // from a subquery that has to return a single row for the insert to work.
                    var insertMuoPassportCommand = string.Format(
                        @"insert into muo_passport (id, application_server_id) values ({0},
(select a.id from application_server a, security_key sk
where sk.private_key is not null
and sk.application_server_id=a.id))",
                                                             Database.GenIdExpression("HIBERNATE_SEQUENCE"));
                    Database.ExecuteQuery(insertMuoPassportCommand);
                }
            }
        }

        public override void Down()
        {

        }
    }
}
