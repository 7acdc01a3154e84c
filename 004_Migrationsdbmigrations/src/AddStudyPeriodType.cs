/*
 * Migration 33 adds a study-period lookup, links every school class to it, and adds short labels
 * to both mark-type tables. Each step creates a structure and commits before filling it, because
 * the inserts and updates need the new tables and columns to exist.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(33)]
    public class AddStudyPeriodType : IXMENEXMigration
    {
        public override void Up()
        {
            // id is the primary key and both columns are NOT NULL, so the three inserts below must
            // use distinct ids and non-null text.
            Database.AddTable("dx_study_period_type",
                              new Column("id", typeof(byte), ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                              new Column("text", typeof(string), 40, ColumnProperties.NotNull)
                );

            CommitChanges();

            Database.ExecuteNonQuery("insert into dx_study_period_type (id, text) values (0, 'Четверть')");
            Database.ExecuteNonQuery("insert into dx_study_period_type (id, text) values (1, 'Полугодие')");
            Database.ExecuteNonQuery("insert into dx_study_period_type (id, text) values (2, 'Триместр')");

            CommitChanges();

            Database.AddColumn("school_class", "study_period_type_id", typeof(byte));
            Database.AddForeignKey("school_class", "study_period_type_id", "dx_study_period_type", "id");

            CommitChanges();

            // There is no where clause, so every existing class gets period type 0. The foreign
            // key added above requires that row, which was inserted and committed just before.
            Database.ExecuteNonQuery("update school_class set study_period_type_id = 0");

            CommitChanges();
            
            Database.AddColumn("dx_standard_mark_type", "short_text", typeof(string), 10);

            CommitChanges();

            // Short labels for the existing standard mark types with ids 0 to 6. An id with no row
            // matches nothing and is skipped.
            Database.ExecuteNonQuery("update dx_standard_mark_type set short_text = '1ч' where id = 0");
            Database.ExecuteNonQuery("update dx_standard_mark_type set short_text = '2ч' where id = 1");
            Database.ExecuteNonQuery("update dx_standard_mark_type set short_text = '3ч' where id = 2");
            Database.ExecuteNonQuery("update dx_standard_mark_type set short_text = '4ч' where id = 3");
            Database.ExecuteNonQuery("update dx_standard_mark_type set short_text = 'год' where id = 4");
            Database.ExecuteNonQuery("update dx_standard_mark_type set short_text = 'экз' where id = 5");
            Database.ExecuteNonQuery("update dx_standard_mark_type set short_text = 'итог' where id = 6");

            // New types 7 to 11 cover the half-year and trimester periods, which match the
            // lookup's non-quarter period types. They are inserted together with their short_text.
            Database.ExecuteNonQuery("insert into dx_standard_mark_type (id, text, short_text) values (7, '1-е полугодие', '1п')");
            Database.ExecuteNonQuery("insert into dx_standard_mark_type (id, text, short_text) values (8, '2-е полугодие', '2п')");
            Database.ExecuteNonQuery("insert into dx_standard_mark_type (id, text, short_text) values (9, '1-й триместр', '1т')");
            Database.ExecuteNonQuery("insert into dx_standard_mark_type (id, text, short_text) values (10, '2-й триместр', '2т')");
            Database.ExecuteNonQuery("insert into dx_standard_mark_type (id, text, short_text) values (11, '3-й триместр', '3т')");

            CommitChanges();

            Database.AddColumn("mark_type", "short_text", typeof(string), 10);

            CommitChanges();

            // These rows are matched on the exact description text. Only rows whose description
            // equals one of these labels get a short label here.
            Database.ExecuteNonQuery("update mark_type set short_text = '1ч' where description = '1-я четверть'");
            Database.ExecuteNonQuery("update mark_type set short_text = '2ч' where description = '2-я четверть'");
            Database.ExecuteNonQuery("update mark_type set short_text = '3ч' where description = '3-я четверть'");
            Database.ExecuteNonQuery("update mark_type set short_text = '4ч' where description = '4-я четверть'");
            Database.ExecuteNonQuery("update mark_type set short_text = 'год' where description = 'Годовая'");
            Database.ExecuteNonQuery("update mark_type set short_text = 'экз' where description = 'Экзаменационная'");
            Database.ExecuteNonQuery("update mark_type set short_text = 'итог' where description = 'Итоговая'");

            // Any row still without a label gets the first 10 characters of its description, which
            // fits the 10-character column. Oracle takes the substr form; other databases take the
            // standard SQL substring syntax.
            if (Helpers.IsOracleMigration(Database))
            {
                Database.ExecuteNonQuery("update mark_type set short_text = substr(description, 1, 10) where short_text is null");
            }
            else
            {
                Database.ExecuteNonQuery("update mark_type set short_text = substring(description from 1 for 10) where short_text is null");
            }
        }

        public override void Down()
        {
        }
    }
}
