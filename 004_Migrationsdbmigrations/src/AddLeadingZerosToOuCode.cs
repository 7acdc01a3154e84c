/*
 * Pads five-character codes in OU.IXMENEX_CODE and APPLICATION_SERVER.CODE with one leading zero,
 * because LIKE '_____' matches exactly five characters; for example '12345' becomes '012345', and
 * other lengths are left as they are.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(62)]
    public class AddLeadingZerosToOuCode : IXMENEXMigration
    {
        public override void Up()
        {
            Database.ExecuteNonQuery("update OU set IXMENEX_CODE='0'||IXMENEX_CODE where IXMENEX_CODE like '_____'");
            Database.ExecuteNonQuery("update APPLICATION_SERVER set CODE='0'||CODE where CODE like '_____'");
        }

        public override void Down() { }
    }
}
