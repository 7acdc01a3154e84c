/*
 * Migration 125 moves five dx_job rows to other job groups and inserts two new jobs with fixed ids
 * 151 and 152. Triggers are disabled for all these statements, and databases that
 * Helpers.IsSampleDatabase flags are skipped.
 */
using Migrator;

namespace Migrations.db.migrations
{
	//Неправильная должность у юриста, паспортиста, юрисконсульта
	[Migration(125)]
	public class JobJobGroupFix2092 : IXMENEXMigration
	{
		public override void Up()
		{
			if (!Helpers.IsSampleDatabase(Database))
			{
				Helpers.EnableTriggers(Database, false);

				// Each update matches rows by id, so an id missing from dx_job simply changes no
				// row.
				Database.ExecuteNonQuery($"update dx_job set job_group=3 where id=32"); //Работники прокуратуры
				Database.ExecuteNonQuery($"update dx_job set job_group=3 where id in (42, 53)"); //Работники, Руководящие работники - руководители структурных подразделений
				Database.ExecuteNonQuery($"update dx_job set job_group=3 where id=56"); //Вожатый
				Database.ExecuteNonQuery($"update dx_job set job_group=4 where id=136"); //Руководитель 

				Database.ExecuteNonQuery($"insert into DX_JOB (ID, JOB_GROUP, TEXT) values (151, 3, 'Паспортист')");
				Database.ExecuteNonQuery($"insert into DX_JOB (ID, JOB_GROUP, TEXT) values (152, 3, 'Юрисконсульт')");

				// Triggers come back on only after both inserts have run.
				Helpers.EnableTriggers(Database, true);
			}
		}

		public override void Down()
		{
		}
	}
}
