/*
 * Creates two lookup tables for report kinds and job statuses, a CALC_REPORT table for stored
 * report bodies and a REPORT_JOB table for report runs, then fills the lookups and adds
 * REPORT_JOB's foreign keys. The order of steps matters. The tables are created and committed
 * before any rows are inserted. The lookup rows go in before the keys that point at them, so the
 * constraints are checked against IDs that already exist. CALC_REPORT gets no foreign keys here,
 * and Down is empty.
 */
using System;
using System.Collections.Generic;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(67)]
    public class AddReportJob : IXMENEXMigration
    {
        public override void Up()
        {
            // The lookup IDs are typed as byte to match the byte REPORT_TYPE and STATUS_TYPE
            // columns that reference them.
            Database.AddTable("DX_REPORT_TYPE", 
                new Column("ID", typeof(byte), ColumnProperties.PrimaryKey), 
                new Column("TEXT", typeof(string), 100));
            Database.AddTable("DX_STATUS_TYPE",
                new Column("ID", typeof(byte), ColumnProperties.PrimaryKey),
                new Column("TEXT", typeof(string), 30));

            // Holds a computed report as raw bytes in REPORT, keyed by study year, server and
            // report type, with a type name of up to 50 characters.
            Database.AddTable("CALC_REPORT",
                new Column("ID", typeof (long), ColumnProperties.PrimaryKey),
                new Column("STUDY_YEAR_ID", typeof (long)), 
                new Column("APPLICATION_SERVER_ID", typeof (long)),
                new Column("REPORT_TYPE", typeof (byte)),
                new Column("DTO_REPORT_TYPE_NAME", typeof (string), 50),
                new Column("REPORT", typeof (Byte[])));

            // One row per report request. The three dates are plain DateTime columns, and
            // REPORT_TYPE and STATUS_TYPE take codes from the two lookup tables. REMARK is stored
            // as bytes, not as text.
            Database.AddTable("REPORT_JOB",
                new Column("ID", typeof (long), ColumnProperties.PrimaryKey),
                new Column("QUERY_DATE", typeof (DateTime)),
                new Column("BEGIN_DATE", typeof (DateTime)),
                new Column("END_DATE", typeof (DateTime)),
                new Column("STUDY_YEAR_ID", typeof (long)), 
                new Column("APPLICATION_SERVER_ID", typeof (long)),
                new Column("REPORT_TYPE", typeof (byte)),
                new Column("STATUS_TYPE", typeof (byte)),
                new Column("REMARK", typeof (Byte[])));
              
            // Commits the new tables so the inserts below run against a committed schema.
            CommitChanges();
            // Each key becomes the ID and each value the TEXT of one DX_REPORT_TYPE row, so keys 0
            // to 30 give 31 rows. Each text must fit the 100-character TEXT column.
            var reportTypes = new Dictionary<byte, string>
                    {
                        { (byte)0, @"ОШ-1"},
                        { (byte)1, @"РИК-76"},
                        { (byte)2, @"РИК-76 (филиалы)"},
                        { (byte)3, @"РИК-76 (интернаты)"},
                        { (byte)4, @"Распределение выпускников"},
                        { (byte)5, @"СВ-1"},
                        { (byte)6, @"Список инвалидов"},
                        { (byte)7, @"Отчет учителя-предметника"},
                        { (byte)8, @"Списки прибывших"},
                        { (byte)9, @"Списки выбывших"},
                        { (byte)10, @"Д-8"},
                        { (byte)11, @"Д-12"},
                        { (byte)12, @"Л. карта"},
                        { (byte)13, @"Т2"},
                        { (byte)14, @"Д-7"},
                        { (byte)15, @"Д-9"},
                        { (byte)16, @"Д-6"},
                        { (byte)17, @"Отчет по движению учащихся"},
                        { (byte)18, @"Отчет по классному руководству"},
                        { (byte)19, @"Возрастной состав руководящих и педагогических работников"},
                        { (byte)20, @"Информация для расчета субвенций за классное руководство"},
                        { (byte)21, @"Распределение нагрузки по предметам"},
                        { (byte)22, @"Распределение нагрузки по учителям"},
                        { (byte)23, @"Список по классам"},
                        { (byte)24, @"Отчет классного руководителя"},
                        { (byte)25, @"Отчет ОУ по итогам периода"},
                        { (byte)26, @"Д-4"},
                        { (byte)27, @"РИК-83"},
                        { (byte)28, @"РИК-83 (город)"},
                        { (byte)29, @"РИК-83 (село)"},
                        { (byte)30, @"РИК-83 (вечерние школы)"}
                    };
            foreach (var reportType in reportTypes)
            {
                // Builds one insert per entry; for example, key 5 gives insert into DX_REPORT_TYPE
                // (ID, TEXT) values (5, 'СВ-1').
                var insert = String.Format("insert into DX_REPORT_TYPE (ID, TEXT) values ({0}, '{1}')", reportType.Key, reportType.Value);
                Database.ExecuteNonQuery(insert);
            }

            {
                // Codes 0 to 7 give eight status rows, and each text must fit the 30-character
                // TEXT column of DX_STATUS_TYPE.
                var statusTypes = new Dictionary<byte, string>
                                      {
                                          {(byte) 0, @"Не посчитан"},
                                          {(byte) 1, @"Посчитан"},
                                          {(byte) 2, @"Принят и заблокирован"},
                                          {(byte) 3, @"Ожидает коррекции"},
                                          {(byte) 4, @"Не нужен"},
                                          {(byte) 5, @"Считается"},
                                          {(byte) 6, @"Ожидает подсчета"},
                                          {(byte) 7, @"Ошибка"}
                                      };

                foreach (var statusType in statusTypes)
                {
                    // For example, key 2 yields values (2, 'Принят и заблокирован').
                    var insert = String.Format("insert into DX_STATUS_TYPE (ID, TEXT) values ({0}, '{1}')", statusType.Key, statusType.Value);
                    Database.ExecuteNonQuery(insert);
                }
            }

            // Keys are added only after both lookups are filled, so that any REPORT_JOB codes must
            // match rows that already exist. STUDY_YEAR and APPLICATION_SERVER must already have
            // an ID column for these keys to be created.
            Database.AddForeignKey("FK_REPORT_JOB_TO_STUDY_YEAR", "REPORT_JOB", "STUDY_YEAR_ID", "STUDY_YEAR", "ID");
            Database.AddForeignKey("FK_REPORT_JOB_TO_APP_SERVER_ID", "REPORT_JOB", "APPLICATION_SERVER_ID", "APPLICATION_SERVER", "ID");
            Database.AddForeignKey("FK_REPORT_JOB_TO_REPORT_TYPE", "REPORT_JOB", "REPORT_TYPE", "DX_REPORT_TYPE", "ID");
            Database.AddForeignKey("FK_REPORT_JOB_TO_STATUS_TYPE", "REPORT_JOB", "STATUS_TYPE", "DX_STATUS_TYPE", "ID");
        }

        /// <summary>
        /// Empty, so none of the four tables or their rows are removed when rolling back.
        /// </summary>
        public override void Down() { }
    }
}
