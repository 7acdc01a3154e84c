/*
 * Reworks rows of the generic Dictionary table and the columns that point at them. It renames
 * OrphanHomeType texts, inserts an InvalidType row, corrects two discriminators, builds a
 * social-privilege reason document table and renames several referencing columns. It then passes
 * each discriminator with its table-to-column map to MigrateDictionary. A map value is either one
 * column name, an array of column names when one table holds several references, or null when no
 * tables are listed. The Commit and BeginTransaction pairs put schema changes in place before the
 * statements that depend on them.
 */
using System.Collections.Generic;
using Migrator;


namespace Migrations.db.migrations
{
    [Migration(6)]
    public class ConvertDictType1 : IXMENEXMigration
    {
        public override void Up()
        {

            // Key is the current text and value is the new text; dictionary keys are unique, so
            // each old text is updated once.
            var oldTexts = new Dictionary<string, string>();
            oldTexts.Add("Детский дом", "В детском доме");
            oldTexts.Add("Детский дом - школа", "В детском доме-школе ");
            oldTexts.Add("Опекаемый", "У опекуна ");
            oldTexts.Add("Патронатная семья", "В патронатной семье");
            oldTexts.Add("Приемная семья", "В приемной семье");
            oldTexts.Add("Семейный детский дом", "В семейном детском доме");
            oldTexts.Add("Социальный приют", "В социальном приюте ");
            oldTexts.Add("Школа - интернат", "В школе-интернат");

            // {0} is the new text, written to both TEXT and Short_Text; {1} is the old text,
            // matched only within the OrphanHomeType discriminator.
            string updateSql =
                "update Dictionary set TEXT = '{0}', Short_Text='{0}' where  TEXT = '{1}' and DISCRIMINATOR = 'OrphanHomeType'";

            foreach (var key in oldTexts.Keys)
            {
                // For example, the key "Приемная семья" yields set TEXT='В приемной семье',
                // Short_Text='В приемной семье' where TEXT='Приемная семья'.
                Database.ExecuteNonQuery(string.Format(updateSql, oldTexts[key], key));
            }


            // Inserted with ID 0 and INNER_ID 100 before the second map hands InvalidType to
            // MigrateDictionary.
            Database.ExecuteNonQuery("insert into DICTIONARY(ID,TEXT,DISCRIMINATOR, INNER_ID) values (0,'Глубокая умственная отсталость','InvalidType',100)");

            //Опечатки...
            Database.ExecuteNonQuery("update dictionary d set d.discriminator='OutClassActivityPlaceType' where d.discriminator='OutclassActivityPlaceType'");
            // Both discriminator renames run before the maps below, which use the corrected names
            // OutClassActivityPlaceType and AttReasonDocumentType.
            Database.ExecuteNonQuery("update dictionary d set d.discriminator='AttReasonDocumentType' where d.discriminator='AttestationReasonDocumentType'");





            // The table is committed and a new transaction opened before the insert fills it with
            // the texts of ReasonDocumentType rows whose inner_id is below 5.
            Database.AddTable("d_social_priv_reason_doc_type", new Column("text", typeof(string), 13, ColumnProperties.PrimaryKey));
            Database.Commit();
            Database.BeginTransaction();
            Database.ExecuteNonQuery("insert into d_social_priv_reason_doc_type select d.text from dictionary d where d.discriminator='ReasonDocumentType' and d.inner_id<5");



            // ACHIEVEMENT.LEVEL_ID appears in the first map under AchievementLevelType; this
            // foreign key is dropped before that pass.
            Database.RemoveForeignKey("FK_LEVEL_ID_IN_ACHIEVEMENT", "ACHIEVEMENT");

            // These renames are committed, and a new transaction is begun, before the dictionary
            // passes run.
            Database.RenameColumn("AFTER_SCHOOL", "AFTER_SCHOOL_ACTIVITY", "AFTER_SCHOOL_ACTIVITY_TYPE");
            Database.RenameColumn("EDUCATION_DOCUMENT", "STUDIED_IN", "EDUCATED_IN_TYPE");
            Database.RenameColumn("OUT_CLASS_ACTIVITY", "ACTIVITY", "OUT_CLASS_ACTIVITY_TYPE");
            Database.RenameColumn("OUT_CLASS_ACTIVITY", "ACTIVITY_PLACE", "OUT_CLASS_ACTIVITY_PLACE_TYPE");
            Database.RenameColumn("QUALIFICATION_UPGRADE", "INSTITUTION", "UPG_ORGANISATION_TYPE");
            Database.RenameColumn("WORKER_BONUS", "BONUS_TYPE", "WORKER_BONUS_TYPE");

            Database.Commit();
            Database.BeginTransaction();

            // Maps each discriminator to its referencing tables and columns. Inner maps declared
            // with dynamic or object are interchangeable, since dynamic is object as a generic
            // type argument. A string[] value, such as ATTESTATION with OLD_RATING_ID and
            // RATING_ID under WorkerRating, lists several columns of one table. A null value
            // passes no table map for that discriminator.
            var typesAndColumns =
                new Dictionary<string, Dictionary<string, object>>
                    {
                        {"AchievementLevelType", new Dictionary<string, dynamic>{{"ACHIEVEMENT","LEVEL_ID"}}},
                        {"AttitudeToMilitary", new Dictionary<string, object>{{"MILITARY_REGISTRATION", "HOW_TO_SERVE_IN_ARMY_ID"}}},
                        {"BearingType", new Dictionary<string, dynamic> {{"PHYSICAL_DATA","BEARING_ID"}}},
                        {"BehaviorDeviationType", new Dictionary<string, dynamic>{{"DEVIATION", "BEHAVIOR_ID"}}},
                        {"BossInstitutionType", new Dictionary<string, dynamic>{{"OU_PASSPORT", "BOSS_INSTITUTION_ID"}}},
                        {"CitizenshipType", new Dictionary<string, dynamic> {{"WORKER","CITIZENSHIP_ID"}}},
                        {"ClassProfileType", new Dictionary<string, dynamic> {{"SCHOOL_CLASS","PROFILE_ID"}}},
                        {"EducationDocumentType", new Dictionary<string, dynamic>{{"POST_GRADUATE_DOCUMENT", "EDUCATION_DOC_ID"},{"QUALIFICATION_UPGRADE", "DOCUMENT_TYPE_ID"}}},
                        {"FamilyFeatureType", new Dictionary<string, dynamic> {{"FAMILY", "FAMILY_FEATURE_ID"}}},
                        {"FamilyIncomeType", new Dictionary<string, dynamic> {{"FAMILY","INCOME_ID"}}},
                        {"FlatType", new Dictionary<string, dynamic>{{"VACANCY","FLAT_ID"}}},
                        {"HealthDeviationType", new Dictionary<string, dynamic>{{"DEVIATION","HEALTH_ID"}}},
                        {"HealthGroupType", new Dictionary<string, dynamic>{{"PHYSICAL_DATA","HEALTH_GROUP_ID"}}},
                        {"HearingType", new Dictionary<string, dynamic>{{"PHYSICAL_DATA","HEARING_ID"}}},
                        {"JuridicalFormType", new Dictionary<string, object>{{"OU_PASSPORT", "JURIDICAL_FORM_ID"},{"ORGANIZATIONS_IN_OU", "PROPERTY_ID"}}},
                        {"LanguageKnowledgeType", new Dictionary<string, dynamic> {{"FOREIGN_LANGUAGE","KNOWLEDGE_ID"}}},
                        {"MaritalStatusType", new Dictionary<string, dynamic>{{"WORKER", "MARITAL_STATUS_ID"}}},
                        {"OrphanHomeType", new Dictionary<string, object>{{"ORPHAN", "HOME_ID"}}},
                        {"PrikazOrganType", new Dictionary<string, dynamic>{{"ATTESTATION","ORDER_ORGAN_ID"}}},
                        {"PropertyType", new Dictionary<string, dynamic>{{"OU_PASSPORT","WHOSE_PROPERTY_ID"}}},
                        {"PTLessonGroupType", new Dictionary<string, dynamic>{{"PHYSICAL_DATA","PTLESSON_GROUP_ID"}}},
                        {"RetrainingDocumentType", new Dictionary<string, object>{{"RETRAINING", "RETRAINING_DOCUMENT_ID"}}},
                        {"SpeechDefectType", new Dictionary<string, object>{{"PHYSICAL_DATA", "SPEECH_DEFECT_ID"}}},
                        {"SubjectArea", new Dictionary<string, object>{{"AREA_IN_FEDERAL_PLAN","SUBJECT_AREA_ID"}}},
                        {"SubjectVacancyType", new Dictionary<string, dynamic>{{"VACANCY","SUBJECT_VACANCY_ID"}}},
                        {"UpgradeType", new Dictionary<string, dynamic>{{"QUALIFICATION_UPGRADE", "UPGRADE_TYPE_ID"}}},
                        {"VacationType", new Dictionary<string, object>{{"VACATION", "EXTRA_VACATION_TYPE_ID"}}},
                        {"WorkerRating", new Dictionary<string, object>{{"ATTESTATION", new[]{"OLD_RATING_ID", "RATING_ID"}},{"BASIC_ORDER", new[]{"OLD_RATING_ID", "RATING_ID"}},{"STAVKA", "RATING_ID"}}},
                        {"QualificationType", new Dictionary<string, dynamic> {{"WORKER","QUALIFICATION_ID"}, {"STAVKA","WORKER_CLASS_ID"}, {"BASIC_ORDER", new[]{"WORKER_CLASS_ID", "OLD_WORKER_CLASS_ID"}}}},
                        {"JobCharacter", new Dictionary<string, dynamic> {{"BASIC_ORDER", new[]{"JOB_CHARACTER_ID", "OLD_JOB_CHARACTER_ID"}},{"JOB_CONDITION","JOB_CHARACTER_ID"}}},
                        {"WhereFromType", new Dictionary<string, object>{{"BASIC_ORDER", "WHERE_FROM_ID"}}},
                        {"OuSelfControlType", null},
                        {"SelfControlOrganType", null},
                        {"ParentControlOrgan", null},
                        {"ParentControlType", null},
                        {"PedagogControlOrgan", null},
                        {"PedagogicalControlType", null},
                        {"StudentControlOrgan", null},
                        {"StudentControlType", null},
                        {"ServicesControlType", null},
                        {"WorkersControlType", null},
                        {"AfterSchoolActivityType", null},
                        {"EducatedIn", null},
                        {"FamilyMemberType", null},
                        {"OutClassActivityType", null},
                        {"OutClassActivityPlaceType", null},
                        {"StudentBonusType", null},
                        {"UpgOrganisationType", null},
                        {"WorkerBonusType", null}

                    };


            // Every entry of the first map goes through MigrateDictionary with SubType.A1.
            foreach (var pair in typesAndColumns)
            {
                MigrateDictionary(SubType.A1, pair.Key, pair.Value);
            }

            // Second map, passed with SubType.A2. ReasonDocumentType covers five tables, with two
            // BASIC_ORDER columns in an array.
            var typesAndColumns2 =
                new Dictionary<string, Dictionary<string, object>>
                    {
                        {"EducationDocType", new Dictionary<string, object> {{"EDUCATION_DOCUMENT", "EDUCATION_DOC_ID"}}},
                        {"PostGraduateEducationType", new Dictionary<string, object> {{"PART_TIME_STUDYING", "STUDYING_IN_ID"}, {"POST_GRADUATE_DOCUMENT", "POST_GRADUATE_TYPE_ID"}}},
                        {"AchievementResultType", new Dictionary<string, object>{{"ACHIEVEMENT","RESULT_ID"}}},
                        {"ActionType", new Dictionary<string, object>{{"ACHIEVEMENT","ACTION_ID"}}},
                        {"ReasonDocumentType", new Dictionary<string, object> {{"BASIC_ORDER", new[]{"REASON_Document_ID","PROTOCOL_Document_ID"}},{"ATTESTATION","PROTOCOL_DOCUMENT_ID"},{"RETRAINING", "REASON_DOCUMENT_ID"},{"SOCIAL_PRIVILEGE","REASON_DOCUMENT_ID"},{"QUALIFICATION_UPGRADE", "REASON_DOCUMENT_ID"}}},
                        {"AttReasonDocumentType", new Dictionary<string, object> {{"ATTESTATION", "REASON_DOCUMENT_ID"}}},
                        {"InvalidType", new Dictionary<string, object> {{"DEVIATION", "INVALID_ID"}}}
                    };

            foreach (var pair in typesAndColumns2)
            {
                MigrateDictionary(SubType.A2, pair.Key, pair.Value);
            }

            // Commits the dictionary passes before two more text-keyed tables are created.
            CommitChanges();


            // Both tables use a text primary key of width 255 and are created without rows here.
            Database.AddTable("d_services_control_organ", new Column("text", typeof(string), 255, ColumnProperties.PrimaryKey));
            Database.AddTable("d_workers_control_organ", new Column("text", typeof(string), 255, ColumnProperties.PrimaryKey));
            return;

        }



        public override void Down()
        {
        }
    }
}
