/*
 * Migration 84 fills in the EGE subject data for test 1 on non-Oracle databases whose ou table has
 * rows. It deletes subject 13 together with its test participants and sets short names and subject
 * IDs on subjects 1 to 12 and 18. After a commit, it links test 1 to those thirteen subjects in
 * test_to_ege_subject. Triggers are switched off around the whole change and switched back on at
 * the end.
 */
using System;
using System.Collections.Generic;
using Migrator.Framework;

namespace Migrations.db.migrations
{
    [Migration(84)]
    public class AddEgeSubject: IXMENEXMigration
    {
        public override void Up()
        {
            // The count runs before the Oracle check, so the ou table is queried on every
            // database.
            int cou = Convert.ToInt32(Database.ExecuteScalar("select count(*) from ou"));
            // An empty ou table skips the migration just as an Oracle database does.
            if (!Helpers.IsOracleMigration(Database) && cou>0)
            {
                // Если в таблице Test_to_Ege_Subject еще нет связей с этим тестом, то наполняем ее
                Object count = Database.ExecuteScalar("select count(te.id) from test_to_ege_subject te where te.id = 323955945");
                // Only the first link ID, 323955945, is checked. If that row exists, the whole
                // block is skipped, including the deletes and updates, so a second run changes
                // nothing.
                if (int.Parse(count.ToString()) == 0)
                {
                    // The subject IDs linked here are 1 to 12 and 18, the same ones updated in q1.
                    // Subject 13, deleted below, gets no link. Link IDs run from 323955945 to
                    // 323955956 and then 323955958.
                    List<string> q2 = new List<string>()
                    {
                        "insert into  test_to_ege_subject (ID,TEST_ID,EGE_SUBJECT_ID) values ( 323955945, 1, 1)",
                        "insert into  test_to_ege_subject (ID,TEST_ID,EGE_SUBJECT_ID) values ( 323955946, 1, 2)",
                        "insert into  test_to_ege_subject (ID,TEST_ID,EGE_SUBJECT_ID) values ( 323955947, 1, 3)",
                        "insert into  test_to_ege_subject (ID,TEST_ID,EGE_SUBJECT_ID) values ( 323955948, 1, 4)",
                        "insert into  test_to_ege_subject (ID,TEST_ID,EGE_SUBJECT_ID) values ( 323955949, 1, 5)",
                        "insert into  test_to_ege_subject (ID,TEST_ID,EGE_SUBJECT_ID) values ( 323955950, 1, 6)",
                        "insert into  test_to_ege_subject (ID,TEST_ID,EGE_SUBJECT_ID) values ( 323955951, 1, 7)",
                        "insert into  test_to_ege_subject (ID,TEST_ID,EGE_SUBJECT_ID) values ( 323955952, 1, 8)"    ,
                        "insert into  test_to_ege_subject (ID,TEST_ID,EGE_SUBJECT_ID) values ( 323955953, 1, 9)",
                        "insert into  test_to_ege_subject (ID,TEST_ID,EGE_SUBJECT_ID) values ( 323955954, 1, 10)",
                        "insert into  test_to_ege_subject (ID,TEST_ID,EGE_SUBJECT_ID) values ( 323955955, 1, 11)",
                        "insert into  test_to_ege_subject (ID,TEST_ID,EGE_SUBJECT_ID) values ( 323955956, 1, 12)",
                        "insert into  test_to_ege_subject (ID,TEST_ID,EGE_SUBJECT_ID) values ( 323955958, 1, 18)",

                    };
                    List<string> q1 = new List<string>()
                    {
                       "update egesubject es set short_text ='Русский язык', subject_id = 1990 where es.id  = 1",
                      "update egesubject es set short_text ='Математика', subject_id = 1986 where es.id  = 2",
                       "update egesubject es set short_text ='Физика', subject_id = 1994 where es.id  = 3",
                       "update egesubject es set short_text ='Химия', subject_id = 1995 where es.id  = 4",
                       "update egesubject es set short_text ='Информатика и ИКТ', subject_id = 1982 where es.id  = 5",
                       "update egesubject es set short_text ='Биология', subject_id = 1972 where es.id  = 6",
                       "update egesubject es set short_text ='История', subject_id = 1979 where es.id  = 7",
                       "update egesubject es set short_text ='География', subject_id = 1973 where es.id  = 8",
                       "update egesubject es set short_text ='Английский язык', subject_id = 1976 where es.id  = 9",
                       "update egesubject es set short_text ='Немецкий язык', subject_id = 1977 where es.id  = 10",
                       "update egesubject es set short_text ='Французский язык', subject_id = 1978 where es.id  = 11",
                       "update egesubject es set short_text ='Обществознание', subject_id = 1987 where es.id  = 12",
                       "update egesubject es set short_text ='Литература', subject_id = 1983 where es.id  = 18"
                    };
                   
                    // В EGESubject заполняем SUBJECT_ID и краткие наименования
                    Helpers.EnableTriggers(Database, false); 
                    // The test_participant rows that carry ege_subject_id 13 are removed first, so
                    // that egesubject row 13 can then be deleted.
                    Database.ExecuteQuery("delete from test_participant tp where tp.ege_subject_id = 13");

                    Database.ExecuteQuery("delete from egesubject es where es.id = 13");
                    foreach (string t in q1)
                    {
                        Database.ExecuteQuery(t);
                    }
                    CommitChanges(); // Принудительно сбрасываем транзакцию чтобы не было обшибки связанной с тригерами.
                    // The links are inserted only after the updated subjects have been committed.
                    foreach (string t in q2)
                    {
                        Database.ExecuteQuery(t);
                    }
                    // Triggers are re-enabled only after the last insert. Every statement since
                    // EnableTriggers(Database, false) ran with triggers off.
                    Helpers.EnableTriggers(Database, true);
                }
            }
        }
        /// <summary>
        /// Down is empty, so these changes are not reverted.
        /// </summary>
        public override void Down()
        {
        }


    }
}
