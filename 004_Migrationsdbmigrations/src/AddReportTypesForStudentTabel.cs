/*
 * Inserts three report types with the fixed ids 31, 32 and 33 into DX_REPORT_TYPE, using one
 * ExecuteNonQuery call for each, as Migrator version 74.
 */
namespace Migrations.db.migrations
{
    [Migrator.Migration(74)]
    public class AddReportTypesForStudentTabel : IXMENEXMigration
    {
        public override void Up()
        {
            Database.ExecuteNonQuery(@"insert into DX_REPORT_TYPE (ID, TEXT) values (31, 'Табель успеваемости(по четвертям)')");
            Database.ExecuteNonQuery(@"insert into DX_REPORT_TYPE (ID, TEXT) values (32, 'Табель успеваемости(по триместрам)')");
            Database.ExecuteNonQuery(@"insert into DX_REPORT_TYPE (ID, TEXT) values (33, 'Табель успеваемости(по семестрам)')");
        }

        public override void Down()
        {
        }
    }
}
