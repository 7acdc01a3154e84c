/*
 * Migration 128 sets short_text and subject_id on thirteen egesubject rows, changing only rows
 * whose subject_id is still null. It runs only when Helpers.IsOracleMigration is false and the ou
 * table has at least one row. Each dictionary key is an egesubject id; for each key, a count query
 * checks that the row still lacks a subject_id before its update runs. Triggers stay disabled for
 * the whole loop.
 */
using System;
using System.Collections.Generic;
using Migrator;

namespace Migrations.db.migrations
{
	[Migration(128)]
	public class FixMissingEgeSubjectSubjectIds : IXMENEXMigration
	{
		public override void Up()
		{
			// With no ou rows the whole block is skipped, so an empty database keeps its
			// egesubject rows untouched.
			var dbocount = Convert.ToInt32(Database.ExecuteScalar("select count(*) from ou"));
			if (!Helpers.IsOracleMigration(Database) && dbocount > 0)
			{
				// Keys 13 to 17 are absent, so egesubject rows with those ids are never changed
				// here.
				var ege_subjects_mappings = new Dictionary<int, string>() {
					{1, "update egesubject es set short_text ='Русский язык', subject_id = 1990 where es.id  = 1 and subject_id is null"},
					{2, "update egesubject es set short_text ='Математика', subject_id = 1986 where es.id  = 2 and subject_id is null"},
					{3, "update egesubject es set short_text ='Физика', subject_id = 1994 where es.id  = 3 and subject_id is null"},
					{4, "update egesubject es set short_text ='Химия', subject_id = 1995 where es.id  = 4 and subject_id is null"},
					{5, "update egesubject es set short_text ='Информатика и ИКТ', subject_id = 1982 where es.id  = 5 and subject_id is null"},
					{6, "update egesubject es set short_text ='Биология', subject_id = 1972 where es.id  = 6 and subject_id is null"},
					{7, "update egesubject es set short_text ='История', subject_id = 1979 where es.id  = 7 and subject_id is null"},
					{8, "update egesubject es set short_text ='География', subject_id = 1973 where es.id  = 8 and subject_id is null"},
					{9, "update egesubject es set short_text ='Английский язык', subject_id = 1976 where es.id  = 9 and subject_id is null"},
					{10, "update egesubject es set short_text ='Немецкий язык', subject_id = 1977 where es.id  = 10 and subject_id is null"},
					{11, "update egesubject es set short_text ='Французский язык', subject_id = 1978 where es.id  = 11 and subject_id is null"},
					{12, "update egesubject es set short_text ='Обществознание', subject_id = 1987 where es.id  = 12 and subject_id is null"},
					{18, "update egesubject es set short_text ='Литература', subject_id = 1983 where es.id  = 18 and subject_id is null"},
				};

				Helpers.EnableTriggers(Database, false);
				foreach (var sbjs in ege_subjects_mappings)
				{
					// The count repeats the update's own null check, so a row that already has a
					// subject_id, or an id that does not exist, runs no update.
					var scalar = Database.ExecuteScalar($"select count(es.id) from egesubject es where es.id = {sbjs.Key} and es.subject_id is null");
					if (int.Parse(scalar.ToString()) > 0)
					{
						// The update statement is run through ExecuteScalar, and its return value
						// is ignored.
						Database.ExecuteScalar(sbjs.Value);
					}
				}
				// Re-enabling comes only after every mapping has been handled, so no update in the
				// loop fires triggers.
				Helpers.EnableTriggers(Database, true);
			}
		}

		public override void Down()
		{
		}
	}
}
