/*
 * Migration 135 adds two nullable DateTime columns, date_of_issue and expiry_date, to
 * MEDICAL_INSURANCE; Down is empty and removes nothing.
 */
using System;
using Migrator;

namespace Migrations.db.migrations
{
	[Migration(135)]
	public class AddDatesToMedicalInsurance : IXMENEXMigration
	{

		public override void Up()
		{
			Database.AddColumn("MEDICAL_INSURANCE", "date_of_issue", typeof(DateTime), ColumnProperties.Null);
			Database.AddColumn("MEDICAL_INSURANCE", "expiry_date", typeof(DateTime), ColumnProperties.Null);
		}

		public override void Down()
		{
		}

	}
}
