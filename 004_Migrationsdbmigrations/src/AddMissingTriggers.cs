/*
 * Brings export tables and triggers in line with the OU_STATUS and RIK83_DATA_HELPER tables from
 * versions 107 and 109 and with EGE_STAT. Outside Oracle migrations, triggers are added for these
 * three tables and a leftover COMMENT column in OU_STATUS is renamed to REMARK. On every database,
 * matching export tables are built, the export vacancy column is widened and the export OU table
 * gains IS_ACTIVE. Where Helpers.IsOuDatabase holds, SendTableData then queues every row of the
 * three tables in MIGRATION_RECORD.
 */
using System;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(110)]
    public class AddMissingTriggers : IXMENEXMigration
    {
        public override void Up()
        {
            if (!Helpers.IsOracleMigration(Database))
            {
                Helpers.AddTriggers(Database, "EGE_STAT");
                Helpers.AddTriggers(Database, "OU_STATUS");
                Helpers.AddTriggers(Database, "RIK83_DATA_HELPER");
            }

            // Export tables sit in the EXPRONO3 schema on Oracle and carry an EXP_ prefix
            // elsewhere; for example, EGE_STAT becomes EXPRONO3.EGE_STAT or EXP_EGE_STAT.
            var expPrefix = Helpers.IsOracleMigration(Database) ? "EXPRONO3." : "EXP_";

            Database.AddTable(expPrefix + "EGE_STAT",
                              new Column("ID", typeof(Int64), ColumnProperties.PrimaryKey),
                              new Column("EGE_SUBJECT_ID", typeof(Int64)),
                              new Column("PARTICIPANTS", typeof(Int32)),
                              new Column("PASSED", typeof(Int32)),
                              new Column("AVERAGE", typeof(string), 10),
                              new Column("OU_ID", typeof(Int64)),
                              new Column("YEAR_ID", typeof(Int64)),
                              new Column("VERSION", typeof (Int64), 8, ColumnProperties.NotNull, 0)
                );

            Database.ChangeColumn(expPrefix + "vacancy", "SUBJECT_VACANCY_TYPE", 100);

            Database.AddTable(expPrefix + "OU_STATUS",
                              new Column("ID", typeof(Int64), ColumnProperties.PrimaryKey),
                              new Column("OU_ID", typeof(Int64)),
                              new Column("CHANGE_DATE", typeof(DateTime)),
                              new Column("STATUS", typeof(string), 30),
                              new Column("REMARK", typeof(string), 250),
                              new Column("VERSION", typeof(Int64), 8, ColumnProperties.NotNull, 0)
                );

            Database.AddColumn(expPrefix + "OU", "IS_ACTIVE", typeof(bool), 1, ColumnProperties.NotNull, 1);

            Database.AddTable(expPrefix + "RIK83_DATA_HELPER",
                              new Column("ID", typeof(long), ColumnProperties.PrimaryKey),
                              new Column("WORKER_ID", typeof(long)),
                              new Column("STUDY_YEAR_ID", typeof(long)),
                              new Column("PROFILE_SUBJECT_ID", typeof(long), ColumnProperties.Null),
                              new Column("Row36", typeof(bool), 1, ColumnProperties.NotNull, 0),
                              new Column("Row37", typeof(bool), 1, ColumnProperties.NotNull, 0),
                              new Column("Row39", typeof(bool), 1, ColumnProperties.NotNull, 0),
                              new Column("VERSION", typeof(Int64), 8, ColumnProperties.NotNull, 0)
                );
            // The catalog lookup in RDB$RELATION_FIELDS makes the rename run only when OU_STATUS
            // still has a COMMENT column, so the ALTER is never issued against a table that
            // already uses REMARK.
            if (!Helpers.IsOracleMigration(Database))
            {
                string sql =
                    "select count(*) from RDB$RELATION_FIELDS r where upper(r.rdb$relation_name)='OU_STATUS' and upper(r.rdb$field_name)='COMMENT'";
                bool hasColumn = Convert.ToInt64(Database.ExecuteScalar(sql))>0;
                if (hasColumn)
                {
                    Database.ExecuteNonQuery("ALTER TABLE OU_STATUS ALTER COMMENT TO REMARK");
                }
            }

            // Each call queues all rows of one table, covering the same three tables that got
            // triggers and export copies above.
            if (Helpers.IsOuDatabase(Database))
            {
                // пациент-ноль: отправка ведущему таблиц с новыми данными
                SendTableData("EGE_STAT");
                SendTableData("OU_STATUS");
                SendTableData("RIK83_DATA_HELPER");
            }
        }

        /// <summary>
        /// Reads this server's id from the SECURITY_KEY row that holds a private key, then writes
        /// one MIGRATION_RECORD per ID with action INSERT, that id as actor and receiver 221. An
        /// empty table adds nothing.
        /// </summary>
        private void SendTableData(string tableName)
        {
            // ExecuteScalar returns the first column of the first row, so if several rows carry a
            // private key, only the first one returned is used.
            var ownAppServerId =
                Convert.ToInt64(
                    Database.ExecuteScalar("select sk.APPLICATION_SERVER_ID from SECURITY_KEY sk where sk.PRIVATE_KEY is not null"));

            // есть только у нас и ведущего, так что можно жестко прописать
            Helpers.ExecuteAndReadQuery(
                Database, string.Format("select a.ID from {0} a", tableName),
                r =>
                {
                    // Column 0 is the ID selected above and is read as a 64-bit value, matching
                    // the Int64 ID columns.
                    var id = r.GetInt64(0);

                    Database.ExecuteNonQuery(string.Format(
"insert into MIGRATION_RECORD (RECORD_TABLE, RECORD_ID, ACTION_TYPE, ACTOR_ID, RECEIVER_ID)\r\nvalues ('{0}', {1}, 'INSERT', {2}, 221)",
                        tableName, id, ownAppServerId));
                });
        }

        public override void Down()
        {
        }
    }
}
