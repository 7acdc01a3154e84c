/*
 * Migration 130 gives each worker with a null Ixmenex_Code a code made of a six-digit number, a
 * slash and the Ixmenex_Code of the worker's OU. Workers are grouped by that OU code, and each
 * group continues numbering after the highest existing worker code ending in the same OU code.
 */
using System;
using System.Linq;
using System.Text;
using Migrator;

namespace Migrations.db.migrations
{
	[Migration(130)]
	public class FillWorkerIxmenexCodes : IXMENEXMigration
	{
		public override void Up()
		{
			var noIxmenexCodeWorkers = Helpers.ExecuteAndReadQuery(Database, @"select w.Id, ou.Ixmenex_Code  from worker w, ou ou
                                                          where w.Ixmenex_Code is null
                                                          and w.ou_Id = ou.Id",
				r => new { Id = Convert.ToInt64(r.GetValue(0)), ouCode = r.GetString(1) }).ToList();

			var byOu = noIxmenexCodeWorkers.GroupBy(w => w.ouCode);
			foreach (var group in byOu)
			{
				var ouCodeLiteral = group.Key.Replace("'", "''");
				// Each underscore in LIKE matches exactly one character, so only codes with six
				// leading characters, a slash and this OU code are counted.
				var cmdText = $"select max(w.Ixmenex_Code) from Worker w where w.Ixmenex_Code like '______/{ouCodeLiteral}'";
				var lastCode = Database.ExecuteScalar(cmdText).ToString();
				// An empty result means the OU has no numbered workers yet, so numbering then
				// starts from 000001.
				if(string.IsNullOrEmpty(lastCode))
					lastCode = "000000";

				var iterator = 1;
				// E.g. a last code of 000041/123 gives num 41, so this group's workers get
				// 000042/123, 000043/123 and so on, in query order.
				var num = long.Parse(lastCode.Substring(0, 6));

				foreach (var wkr in group)
				{
					var kiasuocode = $"{(num + iterator).ToString("000000")}/{group.Key}";
					var kiasuocodeLiteral = kiasuocode.Replace("'", "''");
					var cmd2 = $"update Worker w set w.Ixmenex_Code = '{kiasuocodeLiteral}' where w.Id = {wkr.Id}";
					Database.ExecuteNonQuery(cmd2);
					iterator++;
				}
			}
		}

		public override void Down()
		{
		}
	}
}
