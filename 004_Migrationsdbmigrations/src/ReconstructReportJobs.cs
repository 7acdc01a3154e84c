/*
 * Reshapes the report job tables depending on Helpers.IsOracleMigration. On Oracle, the six
 * REPORT_JOB and CALC_REPORT triggers are dropped and both tables are emptied. Three CALC_REPORT
 * columns are then removed and REPORT_JOB gains CALC_REPORT_ID. On other databases both tables are
 * removed outright.
 */
using System;
using System.Linq;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(119)]
    public class ReconstructReportJobs : IXMENEXMigration
    {
        public override void Up()
        {
            if (Helpers.IsOracleMigration(Database))
            {
                // oracle, наоборот, сохраняет в зависимые таблицы ссылки, очищать нельзя
                // поэтому удаляем триггеры, убиваем данные...
                var triggers =
                    new[]
                       {
                           "DEL_REPORT_JOB", "INS_REPORT_JOB", "UPD_REPORT_JOB",
                           "DEL_CALC_REPORT", "INS_CALC_REPORT", "UPD_CALC_REPORT"
                       }.ToList();
                // The triggers are dropped before the deletes, so removing rows fires none of
                // them. Each named trigger must exist for its drop to succeed.
                triggers.ForEach(t =>
                                     {
                                         Database.ExecuteNonQuery(string.Format("drop trigger {0}", t));
                                     });

                // и добавляем столбец (за пределами миграции там много изменений в запутанных связях
                Database.ExecuteNonQuery("delete from REPORT_JOB");
                Database.ExecuteNonQuery("delete from CALC_REPORT");

                // The columns are removed only once CALC_REPORT is empty.
                Database.RemoveColumn("CALC_REPORT", "study_year_id");
                Database.RemoveColumn("CALC_REPORT", "application_server_id");
                Database.RemoveColumn("CALC_REPORT", "report_type");
                Database.AddColumn("REPORT_JOB", new Column("CALC_REPORT_ID", typeof(Int64)));
            }
            else
            {
                Database.RemoveTable("CALC_REPORT");
                Database.RemoveTable("REPORT_JOB");
            }
        }

        public override void Down()
        {
        }
    }
}
