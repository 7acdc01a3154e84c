/*
 * Widens CALC_REPORT.DTO_REPORT_TYPE_NAME to 150 characters through Database.ChangeColumn; no data
 * is touched.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(118)]
    public class ChangeCalcReportColumnSize : IXMENEXMigration
    {
        public override void Up()
        {
            Database.ChangeColumn("CALC_REPORT", "DTO_REPORT_TYPE_NAME", 150);
        }

        public override void Down()
        {
        }
    }
}
