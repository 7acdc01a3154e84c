/*
 * Adds report type 34 to DX_REPORT_TYPE, sets new text on OU_PROPERTY_TYPE rows 3044, 3046, 3048
 * and 3050 and on rows 3045 and 3049, and lets LESSONS_IN_GROUP.STUDENT_GROUP_ID hold null.
 */
namespace Migrations.db.migrations
{
    [Migrator.Migration(77)]
    public class AddEgeReportType : IXMENEXMigration
    {
        public override void Up()
        {
            Database.ExecuteNonQuery(@"insert into DX_REPORT_TYPE (ID, TEXT) values (34, 'Участие в ЕГЭ')");
            Database.ExecuteNonQuery(@"update OU_PROPERTY_TYPE set text = 'в том числе платные' where id in (3044, 3046, 3048, 3050)");
            Database.ExecuteNonQuery(@"update OU_PROPERTY_TYPE set text = 'в них обучающихся' where id in (3045, 3049)");
            Database.ChangeColumn("LESSONS_IN_GROUP", "STUDENT_GROUP_ID", Migrator.ColumnProperties.Null);
        }

        public override void Down()
        {
        }
    }
}
