/*
 * Migration 133 inserts DX_REPORT_TYPE rows 50, 51 and 52 for class list and progress report
 * layouts, without switching triggers off as migration 129 does.
 */
using Migrator;

namespace Migrations.db.migrations
{
	[Migration(133)]
	public class MoreStudentInClassReports : IXMENEXMigration
	{

		public override void Up()
		{
			Database.ExecuteNonQuery($"insert into DX_REPORT_TYPE (ID, TEXT) values (50, 'Список по классам(3 колонки)')");
			Database.ExecuteNonQuery($"insert into DX_REPORT_TYPE (ID, TEXT) values (51, 'Табель успеваемости(4 колонки)')");
			Database.ExecuteNonQuery($"insert into DX_REPORT_TYPE (ID, TEXT) values (52, 'Табель успеваемости(5 колонки)')");
		}

		public override void Down()
		{
		}

	}
}
