/*
 * Migration 131 removes the UNQ1_WORKER_KIACUO_CODE constraint from WORKER, but only when
 * Helpers.IsOracleMigration returns false.
 */
using Migrator;

namespace Migrations.db.migrations
{
	[Migration(131)]
	public class DropUniqKeyWorker : IXMENEXMigration
	{
		public override void Up()
		{
			if(!Helpers.IsOracleMigration(Database))
				Database.RemoveForeignKey("UNQ1_WORKER_KIACUO_CODE", "WORKER");
		}

		public override void Down()
		{
		}
	}
}
