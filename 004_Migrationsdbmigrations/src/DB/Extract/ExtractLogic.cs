/*
 * Builds an ordered list of SQL INSERT…SELECT statements. Together they copy the data of chosen
 * application servers from source tables into tables named with a prefix. ScriptExp yields the
 * statements one by one. Most of them come from small builders (FillByFK, FillByInvFK, FillById,
 * FillAll, FillByNull), and each builder names the target through Exp. Many statements filter
 * source rows by joining them to export tables that earlier statements have filled, so the order
 * of yields is a dependency order: servers, users and roles, OUs, reference data, orders, then
 * workers and students. DISTINCT is left out for the tables in tablesWithBlob. Two
 * reflection-based lists expose every table name constant in DTN and STN.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DB.Extract
{
    /// <summary>
    /// Holds no state except Prefix and the static caches. It has no database access and only
    /// produces SQL text.
    /// </summary>
    public class ExtractLogic : IExtractLogic
    {
        #region  IExtractLogic Members

        /// <summary>
        /// Set Prefix before enumerating ScriptExp. Exp reads Prefix each time a statement is
        /// produced.
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// This is a lazy iterator, so no statement text exists until the caller enumerates it. The
        /// statements must run in the order yielded, because later ones read the prefixed tables
        /// that earlier ones fill.
        /// </summary>
        public IEnumerable<string> ScriptExp(IEnumerable<long> appServersId)
        {
            // Ids are longs, so they are joined without quotes. For example, {5, 12} becomes
            // "5,12". With no ids the statements contain "in ()".
            string appServers =
                string.Join(",", appServersId.Select(t => t.ToString()).ToArray());

            // Copies every security key with PRIVATE_KEY replaced by null.
            yield return string.Format(
                "insert into {0} (ID, PUBLIC_KEY, PRIVATE_KEY, APPLICATION_SERVER_ID) " +
                "select ID, PUBLIC_KEY, null, APPLICATION_SERVER_ID from {1};",
                Exp(DTN.SECURITY_KEY), DTN.SECURITY_KEY);
            yield return string.Format(
                "insert into {0} select * from {1} t where t.ID in ({2});",
                Exp("APPLICATION_SERVER"), "APPLICATION_SERVER", appServers);
            // Copies the child servers of the chosen ones. "ID not in" skips chosen servers that
            // the previous statement already copied. For example, with chosen 5, a server 9 whose
            // APPLICATION_SERVER_ID is 5 is copied here.
            yield return string.Format(
                "insert into {0} select * from {1} where APPLICATION_SERVER_ID in ({2}) and ID not in ({2});",
                Exp("APPLICATION_SERVER"), "APPLICATION_SERVER", appServers);
            // Joins USERS.APPLICATION_SERVER_ID to the servers exported so far, which are the
            // chosen servers and their children.
            yield return FillByFK(DTN.USERS, "APPLICATION_SERVER");
            yield return FillByFK(DTN.ROLES, "APPLICATION_SERVER");
            yield return FillByFK(DTN.USER_TO_ROLE, DTN.USERS, "USER_ID");
            // Adds default roles. NOT EXISTS skips any role that the previous statement already
            // copied.
            yield return string.Format(
                "insert into {0} select * from {1} t where t.is_default=1 and not exists (select s.ID from {0} s where s.ID=t.ID)",
                Exp(DTN.ROLES), DTN.ROLES);
            // Must come after the default-role insert so those roles' privileges are also copied.
            yield return FillByFK(DTN.ROLE_TO_PRIVILEGE, DTN.ROLES, "ROLE_ID");
            // Picks OUs by SCHOOL_APP_SERVER_ID, not by the default OU column.
            yield return string.Format(
                "insert into {0} select * from {1} t where t.SCHOOL_APP_SERVER_ID in (select ID from {2});",
                Exp(DTN.OU), DTN.OU, Exp("APPLICATION_SERVER"));

                yield return FillAll(DTN.EGESUBJECT);
                yield return FillByFK(DTN.EGE_STAT, DTN.OU);
                yield return FillByFK(DTN.OU_STATUS, DTN.OU);
                yield return FillAll(DTN.FLAGS);
                yield return FillAll(DTN.VERSION);
                yield return FillAll(DTN.SCHEMAINFO);

                yield return FillByFK(DTN.MUO_PASSPORT, "APPLICATION_SERVER");
                yield return FillByFK(DTN.MUO_PROPERTY, DTN.MUO_PASSPORT);

                // Copies tests of the exported servers (chosen and children) through a direct
                // join.
                yield return string.Format("insert into {0} select t.* from {1} t, {2} a where t.APP_SERVER_ID=a.ID;",
                    Exp(DTN.TEST), DTN.TEST, Exp("APPLICATION_SERVER"));
                // Copies tests of the parents of the chosen servers. NOT EXISTS keeps the previous
                // statement's rows from being inserted twice.
                yield return string.Format(
                    "insert into {0} select * from {1} t where t.app_server_id in (select application_server_id from {2} where id in ({3})) and not exists (select s.ID from {0} s where s.ID=t.ID)",
                    Exp(DTN.TEST), DTN.TEST, "APPLICATION_SERVER", appServers);
                // Tests of the grandparents of the chosen servers. A test that one of these three
                // statements copied already is skipped.
                yield return string.Format(
                    "insert into {0} select * from {1} t where t.app_server_id in (select a.application_server_id from {2} a, {2} ap where a.id=ap.application_server_id and ap.id in ({3})) and not exists (select s.ID from {0} s where s.ID=t.ID)",
                    Exp(DTN.TEST), DTN.TEST, "APPLICATION_SERVER", appServers);
                // Fills the server export with every remaining server. It has to come after the
                // user, OU and test statements, which filter by the exported servers and would
                // otherwise match all of them.
                yield return string.Format(
                    "insert into {0} select * from {1} t where not exists (select s.ID from {0} s where s.ID=t.ID);",
                    Exp("APPLICATION_SERVER"), "APPLICATION_SERVER");
                yield return FillByFK(DTN.TEST_TO_EGE_SUBJECT, DTN.TEST);
                // Matches receiver_id against the chosen ids only, not their children.
                yield return string.Format("insert into {0} select * from {1} where receiver_id in ({2})",
                                           Exp(DTN.MIGRATION_MESSAGE), DTN.MIGRATION_MESSAGE, appServers);
                yield return FillByFK(DTN.FILIAL_INFO, DTN.OU, "PARENT_OU_ID");

                yield return FillByFK(DTN.ORDER_INFO, DTN.OU);
                // A BASE_ORDER row is copied when its ID equals an exported ORDER_INFO ID. The
                // ORD_* tables then use exported BASE_ORDER the same way.
                yield return FillById(DTN.BASE_ORDER, DTN.ORDER_INFO);



                yield return FillByFK(DTN.CABINET_SECURITY, DTN.OU);
                yield return FillByFK(DTN.SCHOOL_PREPARATION, DTN.OU);
                yield return FillByFK(DTN.SCHOOL_PREPARATION_REPAIR, DTN.SCHOOL_PREPARATION);

                yield return FillByInvFK(DTN.OU_PASSPORT, DTN.OU, "PASSPORT_ID");


                yield return FillByFK(DTN.SUBJECT, DTN.OU);
                // Also copies subjects whose OU_ID is null, in addition to the per-OU subjects
                // above.
                yield return FillByNull(DTN.SUBJECT, "OU_ID");
                yield return FillByFK(DTN.ORGANIZATIONS_IN_OU, DTN.OU_PASSPORT);
                yield return FillByFK(DTN.OU_CONTROL_FORM, DTN.OU_PASSPORT);
                yield return FillByFK(DTN.OU_DOCUMENT, DTN.OU_PASSPORT);
                yield return FillByFK(DTN.UKP, DTN.OU);

                yield return FillByFK(DTN.OU_PROPERTY, DTN.OU);

                yield return FillByFK(DTN.VACANCY, DTN.OU);
                yield return FillByFK(DTN.STUDY_PLAN, DTN.OU);
                yield return FillByFK(DTN.STUDY_PLAN_FOR_CLASS, DTN.STUDY_PLAN);
                yield return FillByFK(DTN.SUBJECT_HOURS, DTN.STUDY_PLAN_FOR_CLASS);
                // Classes follow the exported study plans, not OUs directly.
                yield return FillByFK(DTN.SCHOOL_CLASS, DTN.STUDY_PLAN);

                yield return FillByFK(DTN.STUDENT_GROUP, DTN.SCHOOL_CLASS);
                yield return FillByFK(DTN.CLASS_COMPLECT, DTN.STUDY_PLAN);

                // Адреса УШ
                yield return FillByInvFK(DTN.ADDRESS, DTN.OU_PASSPORT, "ADDRESS_ID");
                // Адреса Орг.
                yield return FillByInvFK(DTN.ADDRESS, DTN.MUO_PASSPORT, "ADDRESS_ID");
                // Адреса ОУ из ДПР.
                yield return FillByInvFK(DTN.ADDRESS, DTN.UKP, "ADDRESS_ID");

                yield return FillByFK(DTN.LESSON, DTN.SUBJECT_HOURS);
                yield return FillByFK(DTN.LESSONS_IN_GROUP, DTN.LESSON);
                yield return FillByFK(DTN.MARK_TYPE, DTN.LESSON);

                // ORD_STUDENT and ORD_WORKER must be filled before STUDENT_TO_ORDER and
                // WORKER_TO_ORDER further down, which join on them.
                yield return FillById(DTN.ORD_STUDENT, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_WORKER, DTN.BASE_ORDER);

                yield return FillById(DTN.ORD_ARBITRARY, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_ARBITRARY_STUDENT, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_ARBITRARY_WORKER, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_ASSIGN_CLASS, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_ATTESTATION_FINISHED, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_BASE_GRANT_EXAM, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_BASE_OU_OUT, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_BASIC_SCHOOL_EXTERN_OUT, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_BASIC_SCHOOL_OUT, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_BUSINESS_TRIP, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_CANCEL, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_CHANGE_STUDY_TYPE, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_CHANGE_TO_DEFAULT, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_CHANGE_TO_EXTERN, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_CHANGE_TO_FAMILY, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_CHANGE_TO_INDIVIDUAL, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_ENTER_NEW, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_ENTER_OLD, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_EXCLUDE, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_EXCLUDE_FROM_OU, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_FULL_SCHOOL_EXTERN_OUT, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_FULL_SCHOOL_OUT, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_GRANT_BASIC_EXAM, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_GRANT_BASIC_EXTERN_EXAM, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_GRANT_FULL_EXAM, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_GRANT_FULL_EXTERN_EXAM, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_INCLUDE_STUDENT, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_JOB_CANCEL, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_JOB_GRANTED, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_DIR_CANCEL, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_DIR_GRANTED, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_JOB_SUGGESTED, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_JOB_SWITCH, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_LEAVE_OU, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_MOVE_CLASS_UP_DOWN, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_MOVE_NEXT_CLASS_EXTERN, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_MOVE_TO_NEXT_CLASS, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_MOVE_TO_OTHER_CLASS, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_MOVE_TO_PARALLEL_CLASS, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_NAME_CHANGE, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_SPRAVKA_BASIC_OUT, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_SPRAVKA_FULL_OUT, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_STAY_ANOTHER_YEAR, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_STUDENT_BONUS, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_TRIAL_MOVE_CANCEL, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_TRIAL_MOVE_NEXT_CLASS, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_VACATION, DTN.BASE_ORDER);
                yield return FillById(DTN.ORD_WORKER_BONUS, DTN.BASE_ORDER);

                yield return FillByFK(DTN.WORKER, DTN.OU);

                // Links are chosen by exported worker order (WORKER_ORDER_ID), not by exported
                // worker.
                yield return FillByFK(DTN.WORKER_TO_ORDER, DTN.ORD_WORKER, "WORKER_ORDER_ID");
                yield return FillByFK(DTN.OCCUPATION, DTN.WORKER);
                yield return FillByFK(DTN.ATTESTATION, DTN.WORKER);
                yield return FillByFK(DTN.EDUCATION_DOCUMENT, DTN.WORKER);
                yield return FillByFK(DTN.FAMILY_MEMBER, DTN.WORKER);
                yield return FillByFK(DTN.FOREIGN_LANGUAGE, DTN.WORKER);
                yield return FillByFK(DTN.MILITARY_REGISTRATION, DTN.WORKER);
                yield return FillByFK(DTN.PART_TIME_STUDYING, DTN.WORKER);
                yield return FillByFK(DTN.POST_GRADUATE_DOCUMENT, DTN.WORKER);
                yield return FillByFK(DTN.QUALIFICATION_UPGRADE, DTN.WORKER);
                yield return FillByFK(DTN.SOCIAL_PRIVILEGE, DTN.WORKER);
                yield return FillByFK(DTN.STAVKA, DTN.WORKER);
                yield return FillByFK(DTN.STAZH, DTN.WORKER);
                yield return FillByFK(DTN.RETRAINING, DTN.WORKER);
                yield return FillByFK(DTN.VACATION, DTN.WORKER);
                yield return FillByFK(DTN.WORKER_AWARD, DTN.WORKER);
                yield return FillByFK(DTN.WORKER_BONUS, DTN.WORKER);
                yield return FillByFK(DTN.WORKER_TO_SUBJECT, DTN.WORKER);

                yield return FillByFK(DTN.WORKER_CONTACT, DTN.WORKER);
                yield return FillByFK(DTN.WORKER_DOCUMENT, DTN.WORKER);
                // The two-argument form joins on WORKER.MEDICAL_INSURANCE_ID.
                yield return FillByInvFK(DTN.MEDICAL_INSURANCE, DTN.WORKER);
                yield return FillByInvFK(DTN.ADDRESS, DTN.WORKER, "LIVE_ADDRESS_ID");
                yield return FillByInvFK(DTN.ADDRESS, DTN.WORKER, "REG_ADDRESS_ID");


                yield return FillByFK(DTN.STUDENT_TO_ORDER, DTN.ORD_STUDENT, "STUDENT_ORDER_ID");
                // Copies students referenced by exported student-order links. Such a student may
                // belong to an OU that is not exported.
                yield return FillByInvFK(DTN.STUDENT, DTN.STUDENT_TO_ORDER, "STUDENT_ID");
                // Copies students of the exported OUs who have no exported order link. Students
                // that do have a link were copied by the previous statement, so this condition
                // keeps them from being inserted twice.
                yield return string.Format(
                    @"insert into {0} select s.* from {1} s, {2} o
                  where o.id = s.ou_id
                  and (not exists (select 1 from {3} j where s.ID=j.STUDENT_ID))", 
                  Exp(DTN.STUDENT), DTN.STUDENT, Exp(DTN.OU), Exp(DTN.STUDENT_TO_ORDER));

                yield return FillByFK(DTN.ACHIEVEMENT, DTN.STUDENT);
                yield return FillByFK(DTN.AWARD, DTN.STUDENT);

                // Marks follow exported MARK_TYPE rows through MARK_TYPE_ID, not students.
                yield return FillByFK(DTN.STUDENT_MARK, DTN.MARK_TYPE);

                yield return FillByFK(DTN.OUT_CLASS_ACTIVITY, DTN.STUDENT);
                yield return FillByFK(DTN.STUDENT_CONTACT, DTN.STUDENT);
                yield return FillByFK(DTN.STUDENT_DOCUMENT, DTN.STUDENT);
                yield return FillByFK(DTN.STUDENT_IN_CLASS, DTN.STUDENT);


                yield return FillByFK(DTN.STUDENT_IN_CLASS_GROUP, DTN.STUDENT_IN_CLASS);


                // Joins on STUDENT_IN_CLASS_ID, so it must come after STUDENT_IN_CLASS.
                yield return FillByFK(DTN.TEST_PARTICIPANT, DTN.STUDENT_IN_CLASS);
                yield return FillByFK(DTN.STUDENT_IN_OU, DTN.OU);
                yield return FillByFK(DTN.FOREIGN_MARKS, DTN.STUDENT);
                yield return FillByFK(DTN.PARENT, DTN.STUDENT);
                yield return FillByFK(DTN.PHYSICAL_DATA, DTN.STUDENT);
                yield return FillByFK(DTN.XMLPROPERTIES, DTN.STUDENT);
                yield return FillByInvFK(DTN.MEDICAL_INSURANCE, DTN.STUDENT);
                yield return FillByInvFK(DTN.ADDRESS, DTN.STUDENT, "LIVE_ADDRESS_ID");
                yield return FillByInvFK(DTN.ADDRESS, DTN.STUDENT, "REG_ADDRESS_ID");
                // The three AFTER_SCHOOL statements rely on FillByInvFK's NOT EXISTS. A row
                // referenced by more than one column is inserted only once.
                yield return FillByInvFK(DTN.AFTER_SCHOOL, DTN.STUDENT, "AFTER_BASIC_SCHOOL_ACTIVITY_ID");
                yield return FillByInvFK(DTN.AFTER_SCHOOL, DTN.STUDENT, "AFTER_FULL_SCHOOL_ACTIVITY_ID");
                yield return FillByInvFK(DTN.AFTER_SCHOOL, DTN.STUDENT, "AFTER_CORR_SCHOOL_ACTIVITY_ID");
                // The default column is STUDENT.DEVIATION_ID. Likewise, ORPHAN and FAMILY use
                // ORPHAN_ID and FAMILY_ID.
                yield return FillByInvFK(DTN.DEVIATION, DTN.STUDENT);
                yield return FillByInvFK(DTN.ORPHAN, DTN.STUDENT);
                yield return FillByInvFK(DTN.FAMILY, DTN.STUDENT);

                // The string literal equals DTN.RIK83_DATA_HELPER. Rows are joined by WORKER_ID.
                yield return FillByFK("RIK83_DATA_HELPER", DTN.WORKER);
        }

        /// <summary>
        /// Gives callers the same prefixed name the statements write into.
        /// </summary>
        public string ExportTableName(string table)
        {
            return Exp(table);
        }

        /// <summary>
        /// For these tables Distinct returns an empty string, so their SELECTs keep every joined
        /// row, duplicates included.
        /// </summary>
        static readonly List<string> tablesWithBlob = new List<string>()
        {
            DTN.ORD_ARBITRARY, DTN.XMLPROPERTIES, DTN.ORD_ARBITRARY_STUDENT, DTN.ORD_ARBITRARY_WORKER, DTN.MIGRATION_MESSAGE
        };


        private string FillByNull(string targetTable, string nullField)
        {

            // Selects whole rows of targetTable where nullField is null. It uses DISTINCT unless
            // the table is in tablesWithBlob.
            return string.Format("insert into {0} select {3} * from {1} where {2} is null;", Exp(targetTable), targetTable, nullField, Distinct(targetTable));
        }

        /// <summary>
        /// Returns "distinct" for most tables and an empty string for the blob list. The result
        /// goes into the "select {4} s.*" position.
        /// </summary>
        private static string Distinct(string table)
        {
            if (tablesWithBlob.Contains(table))
                return String.Empty;
            return "distinct";
        }

        private string FillById(string targetTable, string filledTable)
        {
            // For example, (ORD_CANCEL, BASE_ORDER) gives "insert into <Prefix>ORD_CANCEL select
            // distinct s.* from ORD_CANCEL s, <Prefix>BASE_ORDER j where s.ID=j.ID;".
            return FillBySameField(targetTable, filledTable, "ID");
        }

        private string FillBySameField(string targetTable, string filledTable, string field)
        {
            Check(targetTable, filledTable, field);
            return string.Format(
                        "insert into {0} select {4} s.* from {1} s, {2} j where s.{3}=j.{3};",
                        Exp(targetTable), targetTable, Exp(filledTable), field, Distinct(targetTable));
        }

        /// <summary>
        /// The join column is the filled table's name plus "_ID". For example, (OU_STATUS, OU)
        /// joins s.OU_ID=j.ID.
        /// </summary>
        private string FillByFK(string targetTable, string filledTable)
        {
            return FillByFK(targetTable, filledTable, filledTable + "_ID");
        }

        /// <summary>
        /// Child from parent: the source row's joinByField must equal an exported row's ID. There
        /// is no NOT EXISTS, so calling this twice for the same target inserts the matches twice.
        /// </summary>
        private string FillByFK(string targetTable, string filledTable, string joinByField)
        {
            Check(targetTable, filledTable, joinByField);
            return string.Format(
                        "insert into {0} select {4} s.* from {1} s, {2} j where s.{3}=j.ID;",
                        Exp(targetTable), targetTable, Exp(filledTable), joinByField, Distinct(targetTable));
        }

        /// <summary>
        /// The default column is on the exported table and is named after the target. For example,
        /// (DEVIATION, STUDENT) uses j.DEVIATION_ID.
        /// </summary>
        private string FillByInvFK(string targetTable, string filledTable)
        {
            return FillByInvFK(targetTable, filledTable, targetTable + "_ID");
        }
        /// <summary>
        /// Parent from child: an exported row holds joinByField pointing to the source row's ID.
        /// For example, (ADDRESS, STUDENT, "LIVE_ADDRESS_ID") gives "... from ADDRESS s,
        /// EXP_STUDENT j where s.ID=j.LIVE_ADDRESS_ID and not exists (...);". A row that an
        /// earlier statement copied, such as one address both live and registration, is skipped.
        /// </summary>
        private string FillByInvFK(string targetTable, string filledTable, string joinByField)
        {
            Check(targetTable, filledTable, joinByField);
            return string.Format(
                        "insert into {0} select {4} s.* from {1} s, {2} j where s.ID=j.{3} and not exists (select e.ID from {0} e where e.ID=s.ID);",
                        Exp(targetTable), targetTable, Exp(filledTable), joinByField, Distinct(targetTable));
        }


        private string FillAll(string targetTable)
        {
            Check(targetTable, targetTable, string.Empty);
            // Copies the whole table with no filter and no DISTINCT.
            return string.Format("insert into {0} select * from {1}", Exp(targetTable), targetTable);
        }

        /// <summary>
        /// Plain concatenation. A null or empty Prefix leaves the name unchanged, so the target
        /// would be the source table itself.
        /// </summary>
        private string Exp(string table)
        {
            return Prefix + table;
        }

        /// <summary>
        /// Filled on first access by the properties below and then reused.
        /// </summary>
        private static IList<string> dynamicTableNames = null;
        private static IList<string> staticTableNames = null;

        /// <summary>
        /// Holds every public static string value of DTN, including "OU_FILIAL" for UKP and
        /// RIK83_DATA_HELPER. Reflection does not promise field order, so callers should not rely
        /// on the order of this list.
        /// </summary>
        public static IList<string> DynamicTableNames
        {
            get
            {
                if (dynamicTableNames == null)
                {
                    dynamicTableNames = GetConstStringsFromType(typeof(DTN));
                }
                return dynamicTableNames;
            }
        }

        /// <summary>
        /// Built the same way as DynamicTableNames, over the constants of STN.
        /// </summary>
        public static IList<string> StaticTableNames
        {
            get
            {
                if (staticTableNames == null)
                {
                    staticTableNames = GetConstStringsFromType(typeof(STN));
                }
                return staticTableNames;
            }
        }

        private static IList<string> GetConstStringsFromType(Type type)
        {
            IList<string> names = new List<string>();
            System.Reflection.FieldInfo[] fields = type.GetFields(
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            foreach (System.Reflection.FieldInfo field in fields)
            {
                // The type check skips non-string constants. GetRawConstantValue throws for a
                // string field that is not const.
                if (field.FieldType == typeof(string))
                    names.Add((string)field.GetRawConstantValue());
            }

            return names;
        }


        #endregion

        /// <summary>
        /// ExtractLogic never changes the generated SQL here. FillBySameField, both FillByFK
        /// overloads, the three-argument FillByInvFK and FillAll call this before building their
        /// text, and a subclass can override it to inspect or reject a pair. FillAll passes the
        /// table twice with an empty field.
        /// </summary>
        protected virtual void Check(string targetTable, string sourceTable, string byField)
        {
        }
    }
}
