/*
 * Migration 136 adds to EXP_STUDENT and EXP_MEDICAL_INSURANCE the same columns, with the same
 * types, nullability and default, that migrations 132 and 135 add to STUDENT and
 * MEDICAL_INSURANCE, and is skipped when Helpers.IsOracleMigration is true.
 */
using System;
using Migrator;

namespace Migrations.db.migrations
{
	[Migration(136)]
	public class FixExtract132And135 : IXMENEXMigration
	{
		public override void Up()
		{
			//Синхронизация таблиц
			if (!Helpers.IsOracleMigration(Database))
			{
				Database.AddColumn("EXP_STUDENT", "IS_FREE_FOOD", typeof(bool), 1, ColumnProperties.NotNull, 0);
				Database.AddColumn("EXP_MEDICAL_INSURANCE", "date_of_issue", typeof(DateTime), ColumnProperties.Null);
				Database.AddColumn("EXP_MEDICAL_INSURANCE", "expiry_date", typeof(DateTime), ColumnProperties.Null);
			}
		}

		public override void Down()
		{
		}
	}
}
