/*
 * Moves further discriminators out of the generic Dictionary table through MigrateDictionary2.
 * First it renames two discriminators, drops constraints in the way, maps person sex ids to 0 and
 * 1, and deletes the Sex rows. Afterwards it rewrites BASIC_ORDER's leaving-reason column from
 * dictionary id to inner_id and builds DX_OSH_LEAVING_REASON from the same rows. It then adjusts
 * studying schedule and smena values, re-adds UNQ1_PERSON_DOC over new columns, and maps leftover
 * BASIC_ORDER ids to small codes.
 */
using System.Collections.Generic;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(7)]
    public class ConvertDictType2 : IXMENEXMigration
    {
        public override void Up()
        {
            // Same shape as the other migrations: discriminator to table to column or column
            // array. Table names appear in mixed case, and StudyType passes a one-element array.
            var typesAndColumns =
                new Dictionary<string, Dictionary<string, object>>
                    {
                        {"EducationType", new Dictionary<string, object>{{"WORKER", "education_id"}, {"Part_Time_Studying", "education_before_id"}, {"Parent", "education_id"}}},
                        {"EducationFormType", new Dictionary<string, object>{{"School_Class", "education_form_id"}}},
                        {"CorrectionClassType", new Dictionary<string, object>{{"School_Class", "correction_type_id"}}},
                        {"ContactType", new Dictionary<string, dynamic>{{"CONTACT","CONTACT_KIND_ID"}}},
                        {"DevelopmentDeviationType", new Dictionary<string, object>{{"Deviation", "development_id"}}},
                        {"DocumentType", new Dictionary<string, object>{{"Person_Document", "doc_type_id"}}},
                        {"GraduateDocumentType", new Dictionary<string, object>{{"After_School", "graduate_document_id"}}},
                        {"GraduateType", new Dictionary<string, object>{{"School_Class", "graduate_id"}}},
                        {"JobType", new Dictionary<string, object>{{"basic_order", new[] {"job_type_id", "old_job_type_id"}}, {"Stavka", "job_type_id"}}},
                        {"LessonType", new Dictionary<string, object>{{"Lesson", "lesson_type_id"}}},
                        {"SettlementType", new Dictionary<string, object>{{"ou_passport", "settlement_type_id"}}},
                        {"StandardMarkType", new Dictionary<string, object> {{"FOREIGN_MARKS", "MARK_TYPE_ID"}, {"MARK_TYPE", "STANDARD_MARK_ID"}}},
                        {"StudyType", new Dictionary<string, object>{{"basic_order", new[] {"PREVIOUS_STUDY_TYPE_ID"}}}},
                        {"SmenaType", new Dictionary<string, object>{{"School_Class", "smena_id"}}},
                        {"StudyingSchedule", new Dictionary<string, object>{{"School_Class", "scedule_id"}, {"Extra_properties", "scedule_id"}}},
                        {"AdvancedLearningType", new Dictionary<string, object>{{"Lesson", "adv_learning_type_id"}}},
                        {"ParentType", new Dictionary<string, object>{{"PARENT","PARENT_TYPE_ID"}}}
                    };

            Database.RemoveForeignKey("FKSTUDY_TYPE_ID_STUDENT_IN_PARA", "Student_IN_parallel");
            // Both renames run before the loop, so the map's StudyingSchedule and
            // AdvancedLearningType keys match existing rows.
            Database.ExecuteNonQuery("update dictionary set discriminator = 'StudyingSchedule' where discriminator = 'StudyingScedule'");
            Database.ExecuteNonQuery("update dictionary set discriminator = 'AdvancedLearningType' where discriminator = 'DeeperStudyType'");

            // The unique constraint and the sex foreign key are dropped and committed before the
            // person updates and the dictionary loop.
            Database.RemoveForeignKey("UNQ1_PERSON_DOC", "person_document");
            Database.RemoveForeignKey("FK_SEX_ID_IN_PERSON", "person");
            CommitChanges();
            // Null sex and id 2054 become 0, and 2055 becomes 1; any other value is left as it is.
            Database.ExecuteNonQuery("update person p set p.sex_id=0 where p.sex_id=2054 or p.sex_id is null");
            Database.ExecuteNonQuery("update person p set p.sex_id=1 where p.sex_id=2055");
            // The Sex rows are deleted only after the foreign key from person was dropped above.
            Database.ExecuteNonQuery("delete from dictionary d where d.discriminator='Sex'");
            foreach (var pair in typesAndColumns)
            {
                // Each map entry is handed to MigrateDictionary2.
                MigrateDictionary2(pair.Key, pair.Value);
            }



            // The foreign key is removed and committed so the column can hold inner_id values
            // rather than Dictionary ids.
            Database.RemoveForeignKey("FKLEAVING_REASON_TYPE_FOR_OSH_I", "BASIC_ORDER");
            CommitChanges();
            // A row holding a dictionary id gets that row's inner_id. If no Dictionary row has
            // that id, the subquery yields null.
            Database.ExecuteNonQuery(
                @"update BASIC_ORDER b 
                            set b.LEAVING_REASON_TYPE_FOR_OSH_ID =
                                (select d.inner_id from Dictionary d where d.id = b.LEAVING_REASON_TYPE_FOR_OSH_ID)  
                            where b.LEAVING_REASON_TYPE_FOR_OSH_ID is not null");
            // Created and committed before the insert fills it. Its ids are the same inner_id
            // values just written to BASIC_ORDER, so the two line up.
            Database.AddTable("DX_OSH_LEAVING_REASON", new Column("id", typeof(long), ColumnProperties.PrimaryKey),
                      new Column("text", typeof(string), 90));
            CommitChanges();
            Database.ExecuteNonQuery(@"insert into DX_OSH_LEAVING_REASON (ID,TEXT) 
                                select d.inner_id,d.Text from Dictionary d where DISCRIMINATOR = 'LeavingReasonTypeForOSH'");

            Database.ExecuteNonQuery(@"insert into DX_STUDYING_SCHEDULE (ID, TEXT) values (3, 'Смешанная')");
            // Classes with smena_type_id 3 or 4 move to 0 before those two dx_smena_type rows are
            // deleted.
            Database.ExecuteNonQuery("update school_class set smena_type_id = 0 where smena_type_id=3 or smena_type_id = 4");
            Database.ExecuteNonQuery("delete from dx_smena_type where id = 3 or id= 4");

            // Re-added after the MigrateDictionary2 pass, now over Document_type_id and Person_id,
            // so a person holds at most one document of each type.
            Database.AddUniqueConstraint("UNQ1_PERSON_DOC", "Person_document", new[] {"Document_type_id", "Person_id"});

            // old_job_type_id maps null and 2884 to 0 and 2885 to 1. previous_study_type_id maps
            // 2951, 2952, 2953 and 2958 to 3, 0, 1 and 2; other values are left unchanged.
            Database.ExecuteNonQuery("update BASIC_ORDER set old_job_type_id = 0  where old_job_type_id is null");
            Database.ExecuteNonQuery("update BASIC_ORDER set old_job_type_id = 0  where old_job_type_id = 2884");
            Database.ExecuteNonQuery("update BASIC_ORDER set old_job_type_id = 1  where old_job_type_id = 2885");
            Database.ExecuteNonQuery("update BASIC_ORDER set previous_study_type_id = 3  where previous_study_type_id = 2951");
            Database.ExecuteNonQuery("update BASIC_ORDER set previous_study_type_id = 0  where previous_study_type_id = 2952");
            Database.ExecuteNonQuery("update BASIC_ORDER set previous_study_type_id = 1  where previous_study_type_id = 2953");
            Database.ExecuteNonQuery("update BASIC_ORDER set previous_study_type_id = 2  where previous_study_type_id = 2958");

        }



        public override void Down()
        {
        }
    }
}
