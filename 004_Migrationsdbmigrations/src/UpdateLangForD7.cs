/*
 * Migration 127 adds nine languages to DS_LANGUAGE_TYPE, sets D7REPORT_CODE 74 on the row with
 * INNER_ID 7, commits, then renumbers D7REPORT_CODE in TEXT order. Databases that
 * Helpers.IsSampleDatabase flags are skipped.
 */
using System.Linq;
using Migrator;

namespace Migrations.db.migrations
{
	[Migration(127)]
	public class UpdateLangForD7 : IXMENEXMigration
	{
		public override void Up()
		{
			if (!Helpers.IsSampleDatabase(Database))
			{
				// The four placeholders are filled from each object array in turn; every new row
				// gets D7REPORT_CODE 1 and IS_FOREIGN 0 until the renumbering below.
				var qrs = "insert into DS_LANGUAGE_TYPE (TEXT, D7REPORT_CODE, IS_FOREIGN, INNER_ID) values ('{0}', {1}, {2}, {3})";

				Helpers.ExecuteNonQuery(Database, qrs, new object[] { "Агульский", 1, 0, 84 });
				Helpers.ExecuteNonQuery(Database, qrs, new object[] { "Греческий", 1, 0, 85 });
				Helpers.ExecuteNonQuery(Database, qrs, new object[] { "Негидальский", 1, 0, 86 });
				Helpers.ExecuteNonQuery(Database, qrs, new object[] { "Орокский (Уйльта)", 1, 0, 87 });
				Helpers.ExecuteNonQuery(Database, qrs, new object[] { "Удэгейский", 1, 0, 88 });
				Helpers.ExecuteNonQuery(Database, qrs, new object[] { "Ульчский", 1, 0, 89 });
				Helpers.ExecuteNonQuery(Database, qrs, new object[] { "Цахурский", 1, 0, 90 });
				Helpers.ExecuteNonQuery(Database, qrs, new object[] { "Шорский", 1, 0, 91 });
				Helpers.ExecuteNonQuery(Database, qrs, new object[] { "Энецкий", 1, 0, 92 });

				Database.ExecuteNonQuery($"update DS_LANGUAGE_TYPE set D7REPORT_CODE = 74 where INNER_ID=7"); //Ойротский язык - одинаков для Майминского района и алтайского языка

				CommitChanges();

				// Rows with D7REPORT_CODE -1 are left out, so they keep -1 through the
				// renumbering.
				var innerIDs = Helpers.ExecuteAndReadQuery(Database, "select INNER_ID from DS_LANGUAGE_TYPE " +
					" where D7REPORT_CODE != -1 order by TEXT", r => new { INNER_ID = r.GetInt32(0) }).ToList();

				// Codes start at 2 and follow TEXT order. E.g. three eligible languages sorted A,
				// B, C get codes 2, 3 and 4, so the 74 set above and the new rows' 1 are also
				// replaced.
				var id = 2;
				foreach (var innerid in innerIDs)
				{
					Database.ExecuteNonQuery($"update DS_LANGUAGE_TYPE set D7REPORT_CODE = {id++} where INNER_ID = {innerid.INNER_ID}");
				}
			}
		}

		public override void Down()
		{
		}
	}
}
