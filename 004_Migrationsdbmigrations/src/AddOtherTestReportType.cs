/*
 * Migration 129 inserts report type 49 into DX_REPORT_TYPE, with triggers switched off just before
 * the insert and back on right after it.
 */
using Migrator;

namespace Migrations.db.migrations
{
	[Migration(129)]
	public class AddOtherTestReportType : IXMENEXMigration
	{
		public override void Up()
		{
			Helpers.EnableTriggers(Database, false);
			Database.ExecuteNonQuery($"insert into DX_REPORT_TYPE (ID, TEXT) values (49, 'Участие в тестировании')");
			Helpers.EnableTriggers(Database, true);
		}

		public override void Down()
		{
		}
	}
}
