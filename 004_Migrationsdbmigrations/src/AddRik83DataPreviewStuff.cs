/*
 * Creates the DX_RIK83_SUBJECT_TYPE lookup with twenty subject rows and the RIK83_DATA_HELPER
 * table, which links a worker and a study year to an optional subject. DX_JOB then moves from
 * boolean flags to a single JOB_GROUP number. The JOB_GROUP updates read IS_DIRECTOR,
 * IS_REAL_DIRECTOR and IS_TEACHER, so those flag columns are dropped only at the end.
 */
using System.Collections.Generic;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(109)]
    public class AddRik83DataPreviewStuff : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddTable("DX_RIK83_SUBJECT_TYPE",
                              new Column("ID", typeof(long), ColumnProperties.PrimaryKey),
                              new Column("TEXT", typeof(string), 100, ColumnProperties.NotNull | ColumnProperties.Unique));
            // Committed so the new table exists before the inserts that follow.
            CommitChanges();

            // Keys 9 to 28 are used as the IDs directly, and each text must be unique because the
            // TEXT column was created Unique.
            var data = new Dictionary<int, string>
            {
                {9,  "1-3 (4) и подготовительных классов"},
                {10, "русского языка и литературы"},
                {11, "нерусского языка и литературы"},
                {12, "истории, права, обществознания, экономики"},
                {13, "математики"},
                {14, "информатики"},
                {15, "физики"},
                {16, "химии"},
                {17, "географии"},
                {18, "биологии"},
                {19, "английского языка"},
                {20, "немецкого языка"},
                {21, "французского языка"},
                {22, "других иностранных языков"},
                {23, "музыки и пения"},
                {24, "изобразительного искусства, черчения"},
                {25, "основ безопасности жизнедеятельности"},
                {26, "физической культуры"},
                {27, "трудового обучения"},
                {28, "прочих предметов"},
            };
            foreach (var pair in data)
            {
                Database.ExecuteNonQuery(string.Format("insert into DX_RIK83_SUBJECT_TYPE (ID, TEXT) values ({0}, '{1}')", pair.Key, pair.Value));
            }

            Database.AddTable("RIK83_DATA_HELPER",
                              new Column("ID", typeof(long), ColumnProperties.PrimaryKey),
                              new Column("WORKER_ID", typeof(long)),
                              new Column("STUDY_YEAR_ID", typeof(long)),
                              new Column("PROFILE_SUBJECT_ID", typeof(long), ColumnProperties.Null),
                              new Column("Row36", typeof(bool), 1, ColumnProperties.NotNull, 0),
                              new Column("Row37", typeof(bool), 1, ColumnProperties.NotNull, 0),
                              new Column("Row39", typeof(bool), 1, ColumnProperties.NotNull, 0)
                             );
            // The helper table is committed before AddVersion and the foreign keys change it.
            CommitChanges();

            AddVersion("RIK83_DATA_HELPER");

            // PROFILE_SUBJECT_ID was created nullable, so rows with no subject still satisfy its
            // key to DX_RIK83_SUBJECT_TYPE.
            Database.AddForeignKey("RIK83_DATA_HELPER", "WORKER_ID", "WORKER", "ID");
            Database.AddForeignKey("RIK83_DATA_HELPER", "STUDY_YEAR_ID", "STUDY_YEAR", "ID");
            Database.AddForeignKey("RIK83_DATA_HELPER", "PROFILE_SUBJECT_ID", "DX_RIK83_SUBJECT_TYPE", "ID");

            // заодно добавляем в должности секретаря 3 группу, а в завхозы 1-ю
            Database.AddColumn("DX_JOB", "JOB_GROUP", typeof(byte), 1, ColumnProperties.NotNull, 4);
            // The default of 4 is the group a job keeps unless an update below matches it. The
            // commit makes the new column visible to those updates.
            CommitChanges();
            // Where a job matches several rules, the later update wins. For example, a job with
            // is_director=1 and is_teacher=1 ends in group 2, and ids 36–39, 88 and 136 end in
            // group 3 whatever their flags.
            Database.ExecuteNonQuery("update DX_JOB set JOB_GROUP=1 where is_director=1 or id=9");
            Database.ExecuteNonQuery("update DX_JOB set JOB_GROUP=0 where is_real_director=1");
            Database.ExecuteNonQuery("update DX_JOB set JOB_GROUP=2 where is_teacher=1");
            Database.ExecuteNonQuery("update DX_JOB set JOB_GROUP=3 where id in (36, 37, 38, 39, 88, 136)");
            Database.ExecuteNonQuery("insert into DX_JOB (ID, JOB_GROUP, TEXT) values (150, 2, 'Тьютор')");

            // The flags are removed only after every JOB_GROUP value derived from them has been
            // written.
            Database.RemoveColumn("DX_JOB", "IS_REAL_DIRECTOR");
            Database.RemoveColumn("DX_JOB", "IS_DIRECTOR");
            Database.RemoveColumn("DX_JOB", "IS_TEACHER");
            Database.RemoveColumn("DX_JOB", "HAS_RATING");
        }

        public override void Down()
        {
        }
    }
}
