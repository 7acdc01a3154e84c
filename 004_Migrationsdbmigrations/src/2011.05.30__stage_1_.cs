/*
 * Runs migrations 52 to 54. AddTests adds a coded participant-type lookup, the TEST,
 * TEST_TO_EGE_SUBJECT and TEST_PARTICIPANT tables, then drops student.ege_id and the EGE table.
 * AddKinders adds two student columns and sets the flag on existing rows. ConvertAllWorkers copies
 * fields from stavka into ord_job_suggested for the rows tied to order_info entries whose number
 * starts with a fixed prefix, one UPDATE per column pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Migrator;

namespace Migrations.db.migrations
{
    /// <summary>
    /// Tests (тестирование)
    /// </summary>
    [Migration(52)]
    public class AddTests : IXMENEXMigration
    {
        public override void Up()
        {
            // Справочники
            // Тип участника
            Database.AddTable(
                "DX_TEST_PARTICIPANTS_TYPE",
                new Column("ID", typeof (byte), ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                new Column("TEXT", typeof (string), 33));

            // On Oracle a TEST table may already be in the schema, and it is dropped here, before
            // the TEST table is created further down, so the two cannot clash.
            if (Helpers.IsOracleMigration(Database))
            {
                // в схеме могут быть остатки
                Database.RemoveTable("TEST");
            }

            CommitChanges();

            // Each key becomes TEXT and each value becomes the byte ID. The twelve single-grade
            // entries use 1 to 12, the three range entries use 21 to 23 and the last two use 31
            // and 32, all within the byte range. The longest key has 33 characters, exactly the
            // TEXT limit.
            var dict = new Dictionary<string, byte>
                           {
                               { "1-е классы", 1 },
                               { "2-е классы", 2 },
                               { "3-е классы", 3 },
                               { "4-е классы", 4 },
                               { "5-е классы", 5 },
                               { "6-е классы", 6 },
                               { "7-е классы", 7 },
                               { "8-е классы", 8 },
                               { "9-е классы", 9 },
                               { "10-е классы", 10 },
                               { "11-е классы", 11 },
                               { "12-е классы", 12 },
                               { "Первая ступень (1-4 классы)", 21 },
                               { "Вторая ступень (5-9 классы)", 22 },
                               { "Третья ступень (10-12 классы)", 23 },
                               { "Выпускные из основной школы", 31 },
                               { "Выпускные из полной средней школы", 32 }
                           };

            // Each ID is written out explicitly, so the order in which the dictionary hands out
            // its pairs does not change the result.
            foreach (var p in dict)
            {
                Database.ExecuteNonQuery(string.Format("insert into DX_TEST_PARTICIPANTS_TYPE (id, text) values({0}, '{1}')", p.Value, p.Key));
            }

            Database.AddTable(
                "TEST",
                new Column("ID", typeof (long), ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                new Column("CODE", typeof (string), 50),
                new Column("TEXT", typeof (string), 50),
                new Column("SHORT_TEXT", typeof (string), 255),
                new Column("PARTICIPANTS_TYPE", typeof (byte)),
                new Column("APP_SERVER_ID", typeof (long), ColumnProperties.NotNull),
                new Column("PERIOD_BEGIN_DATE", typeof (DateTime)),
                new Column("PERIOD_END_DATE", typeof (DateTime)));
            AddVersion("TEST");
            Database.AddForeignKey("TEST", "APP_SERVER_ID", "APPLICATION_SERVER", "ID");
            // PARTICIPANTS_TYPE is a byte, like the lookup ID, and may be null.
            Database.AddForeignKey("TEST", "PARTICIPANTS_TYPE", "DX_TEST_PARTICIPANTS_TYPE", "ID");
            CommitChanges();

            Database.AddTable(
                "TEST_TO_EGE_SUBJECT",
                new Column("ID", typeof (long), ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                new Column("TEST_ID", typeof (long)),
                new Column("EGE_SUBJECT_ID", typeof (long)));

            // TEST_TO_EGE_SUBJECT links a test to the subjects it covers through its two foreign
            // keys.
            Database.AddForeignKey("TEST_TO_EGE_SUBJECT", "TEST_ID", "TEST", "ID");
            Database.AddForeignKey("TEST_TO_EGE_SUBJECT", "EGE_SUBJECT_ID", "EGESUBJECT", "ID");
            CommitChanges();

            Database.AddTable(
                "TEST_PARTICIPANT",
                new Column("ID", typeof (long), ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                new Column("STUDENT_IN_CLASS_ID", typeof (long)),
                new Column("TEST_ID", typeof (long)),
                new Column("EGE_SUBJECT_ID", typeof (long)),
                new Column("MARK5", typeof(int)),
                new Column("MARK100", typeof(int)));
            AddVersion("TEST_PARTICIPANT");
            Database.AddForeignKey("TEST_PARTICIPANT", "STUDENT_IN_CLASS_ID", "STUDENT_IN_CLASS", "ID");
            Database.AddForeignKey("TEST_PARTICIPANT", "TEST_ID", "TEST", "ID");
            Database.AddForeignKey("TEST_PARTICIPANT", "EGE_SUBJECT_ID", "EGESUBJECT", "ID");
            // The constraint lets a participant in a class have only one row per test and subject,
            // for example one MARK5 and MARK100 pair.
            Database.AddUniqueConstraint("UNIQUE_TEST_PART_SUBJ", "TEST_PARTICIPANT", new[] { "TEST_ID", "STUDENT_IN_CLASS_ID", "EGE_SUBJECT_ID" });

            // student.ege_id is removed and committed before the EGE table is dropped, so no
            // student column still names EGE when it goes.
            Database.RemoveColumn("student", "ege_id");
            CommitChanges();

            Database.RemoveTable("EGE");
        }

        public override void Down()
        {
        }
    }

    [Migration(53)]
    public class AddKinders : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("student", "IS_KINDER", typeof(bool));
            Database.AddColumn("student", "Kinder_Group", typeof(string), 20);
            CommitChanges();
            // The new flag is nullable, so existing students would hold null; this sets them to 0
            // after the column is committed.
            Database.ExecuteNonQuery("update Student set IS_KINDER = 0 where IS_KINDER is null");
            CommitChanges();
        }

        public override void Down()
        {
        }
    }

    [Migration(54)]
    public class ConvertAllWorkers : IXMENEXMigration
    {
        public override void Up()
        {
            // Each key is a column of ord_job_suggested to overwrite, and its value is the stavka
            // column to read from, for example JOB is set from s.JOB_ID.
            IDictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("begin_date", "period_begin_date");
            dictionary.Add("end_date", "period_end_date");
            dictionary.Add("contract_number", "contract_number ");
            dictionary.Add("CONTRACT_DATE", "CONTRACT_DATE ");
            dictionary.Add("DEPARTMENT", "DEPARTMENT");
            dictionary.Add("EXTRA_MONEY", "EXTRA_MONEY");
            dictionary.Add("JOB", "JOB_ID");
            dictionary.Add("JOB_CHARACTER", "JOB_CHARACTER");
            dictionary.Add("JOB_TYPE", "JOB_TYPE_ID");
            dictionary.Add("MONEY", "MONEY");
            dictionary.Add("WORKER_QUALIFICATION", "QUALIFICATION_TYPE");
            dictionary.Add("RATING", "WORKER_RATING");
            dictionary.Add("STAVKA_PERCENT", "STAVKA_PERCENT");
            dictionary.Add("TRIAL_PERIOD", "TRIAL_PERIOD");
            
            foreach (string key in dictionary.Keys)
            {
                // Each pass sets one column, taking the value from the stavka row whose id equals
                // the row's stavka_id. It only touches rows whose own id appears among the
                // order_info ids with the fixed number prefix, so fourteen UPDATEs run before the
                // single commit.
                Database.ExecuteNonQuery(string.Format(@"update ord_job_suggested   set
				{0} = (select s.{1} from stavka s
				where s.id = stavka_id)
				where id in (
				select t.id from order_info  t
				where t.number_ like 'конвертация работника%')"
                    ,key, dictionary[key]));
            }
            CommitChanges();
        }

        public override void Down()
        {
        }
    }
}
