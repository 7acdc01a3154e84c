/*
 * Migration 39 splits a student's single AFTER_SCHOOL_ACTIVITY_ID link into three nullable links
 * to After_School, named Basic, Full and Corr. Each existing link is copied into one of the three
 * based on the record's graduate document type, or on its activity text when that type is null.
 * The old column is then dropped, and After_School rows that no student still references are
 * deleted. DX_GRADUATE_DOCUMENT_TYPE gets three flags that use the same id groups as the copy.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(39)]
    public class AfterSchoolActivityModifications : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("STUDENT", "After_Basic_School_Activity_ID", typeof(long), ColumnProperties.Null);
            Database.AddColumn("STUDENT", "After_Full_School_Activity_ID", typeof(long), ColumnProperties.Null);
            Database.AddColumn("STUDENT", "After_Corr_School_Activity_ID", typeof(long), ColumnProperties.Null);

            // Each new column gets its own foreign key to After_School.ID, so it can hold only an
            // existing After_School id or null.
            Database.AddForeignKey("FK_AFT_BASIC_SCH_ACTIVITY_ID", "STUDENT", "After_Basic_School_Activity_ID", "After_School", "ID");
            Database.AddForeignKey("FK_AFT_FULL_SCH_ACTIVITY_ID", "STUDENT", "After_Full_School_Activity_ID", "After_School", "ID");
            Database.AddForeignKey("FK_AFT_CORR_SCH_ACTIVITY_ID", "STUDENT", "After_Corr_School_Activity_ID", "After_School", "ID");

            CommitChanges();
           
            // Document types 3, 4 and 6 go to the Basic link. For example, an after_school row
            // with type 4 lands in After_Basic_School_Activity_ID, while a row with a null type
            // and 'Обучается в ВУЗе' lands in the Full link.
            Database.ExecuteNonQuery(@"update student set After_Basic_School_Activity_ID=AFTER_SCHOOL_ACTIVITY_ID
                        where AFTER_SCHOOL_ACTIVITY_ID in (select a.id from after_school a where a.GRADUATE_DOCUMENT_TYPE_ID in (3, 4, 6))");
            Database.ExecuteNonQuery(@"update student set After_Basic_School_Activity_ID=AFTER_SCHOOL_ACTIVITY_ID
                        where AFTER_SCHOOL_ACTIVITY_ID in (select a.id from after_school a where a.GRADUATE_DOCUMENT_TYPE_ID is null
                                                    and a.after_school_activity_type in ('Обучается в 10 классе', 'Обучается в ПТУ', 'Обучается в ССУЗ', 'Обучается в вечерней школе'))");
            Database.ExecuteNonQuery(@"update student set After_Full_School_Activity_ID=AFTER_SCHOOL_ACTIVITY_ID
                        where AFTER_SCHOOL_ACTIVITY_ID in (select a.id from after_school a where a.GRADUATE_DOCUMENT_TYPE_ID in (0, 1, 2, 5))");
            Database.ExecuteNonQuery(@"update student set After_Full_School_Activity_ID=AFTER_SCHOOL_ACTIVITY_ID
                        where AFTER_SCHOOL_ACTIVITY_ID in (select a.id from after_school a where a.GRADUATE_DOCUMENT_TYPE_ID is null
                                                    and a.after_school_activity_type in ('Обучается в ВУЗе'))");
            // A student whose record fits none of these rules keeps all three links null. That
            // covers an unlisted document type, or a null type with other activity text.
            Database.ExecuteNonQuery(@"update student set After_Corr_School_Activity_ID=AFTER_SCHOOL_ACTIVITY_ID
                        where AFTER_SCHOOL_ACTIVITY_ID in (select a.id from after_school a where a.GRADUATE_DOCUMENT_TYPE_ID = 7)");

            // All the copies above must finish before this point, because they read
            // AFTER_SCHOOL_ACTIVITY_ID.
            Database.RemoveForeignKey("FKAFTER_SCHOOL_ACTIVITY_ID_STUD", "STUDENT");
            Database.RemoveColumn("student", "AFTER_SCHOOL_ACTIVITY_ID");
            
            // This deletes After_School rows that none of the three new columns reference. That
            // includes records whose link no rule above copied.
            Database.ExecuteNonQuery(@"delete from after_school a where not exists
                        (select s.after_basic_school_activity_id from student s WHERE s.after_basic_school_activity_id = a.id
                        union select s.after_full_school_activity_id from student s WHERE s.after_full_school_activity_id  = a.id
                        union select s.after_corr_school_activity_id from student s WHERE s.after_corr_school_activity_id = a.id)");

            // The NOT NULL flags are added to a table that already has rows, so each gets a
            // default of false for existing rows.
            Database.AddColumn("DX_GRADUATE_DOCUMENT_TYPE", new Column("After_Basic_School", typeof(bool), 1, ColumnProperties.NotNull, 0));
            Database.AddColumn("DX_GRADUATE_DOCUMENT_TYPE", new Column("After_Full_School", typeof(bool), 1, ColumnProperties.NotNull, 0));
            Database.AddColumn("DX_GRADUATE_DOCUMENT_TYPE", new Column("After_Corr_School", typeof(bool), 1, ColumnProperties.NotNull, 0));

            CommitChanges();

            // These id groups are the same ones used to route the student links, so each flag
            // agrees with where the existing data was placed.
            Database.ExecuteNonQuery(@"update DX_GRADUATE_DOCUMENT_TYPE set After_Basic_School=1 where Id in (3, 4, 6)");
            Database.ExecuteNonQuery(@"update DX_GRADUATE_DOCUMENT_TYPE set After_Full_School=1 where Id in (0, 1, 2, 5)");
            Database.ExecuteNonQuery(@"update DX_GRADUATE_DOCUMENT_TYPE set After_Corr_School=1 where Id = 7");            
        }

        public override void Down()
        {
        }
    }
}
