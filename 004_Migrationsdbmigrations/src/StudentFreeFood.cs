/*
 * Migration 132 adds a non-null boolean IS_FREE_FOOD column of size 1 to STUDENT, with default 0.
 */
using Migrator;

namespace Migrations.db.migrations
{
	[Migration(132)]
	public class StudentFreeFood : IXMENEXMigration
	{
		public override void Up()
		{
			Database.AddColumn("STUDENT", "IS_FREE_FOOD", typeof(bool), 1, ColumnProperties.NotNull, 0);
		}

		public override void Down()
		{
		}
	}
}
