/*
 * Table names used to build the export SQL. Each constant's value is the name of a database table.
 * ExtractLogic uses each value in two ways: as the table to read from, and, with its Prefix in
 * front, as the table to write into. Some join columns are built from these values by adding
 * "_ID", so changing a value also changes which column the statements join on. Reflection in
 * ExtractLogic.DynamicTableNames reads every public static string field here.
 */
namespace DB.Extract
{
    /// <summary>
    /// Only const strings belong here. GetConstStringsFromType calls GetRawConstantValue on every
    /// public static string field, and that call throws for a static readonly field.
    /// </summary>
    public class DTN
    {
        /// <summary>
        /// Each value matches its constant's name, with one exception (UKP). The values go straight
        /// into SQL text without quoting.
        /// </summary>
        public const string ACHIEVEMENT = "ACHIEVEMENT";
        public const string ADDRESS = "ADDRESS";
        public const string AFTER_SCHOOL = "AFTER_SCHOOL";
        public const string ATTESTATION = "ATTESTATION";
        public const string AWARD = "AWARD";
        /// <summary>
        /// Exported BASE_ORDER rows are the ID filter for every ORD_* table below. Each ORD_* row
        /// is copied when its ID equals the ID of an exported BASE_ORDER row.
        /// </summary>
        public const string BASE_ORDER = "BASE_ORDER";
        public const string CABINET_SECURITY = "CABINET_SECURITY";
        public const string CLASS_COMPLECT = "CLASS_COMPLECT";
        public const string DEVIATION = "DEVIATION";
        public const string EDUCATION_DOCUMENT = "EDUCATION_DOCUMENT";
        /// <summary>
        /// FillAll copies this table whole, along with FLAGS, VERSION and SCHEMAINFO.
        /// </summary>
        public const string EGESUBJECT = "EGESUBJECT";
        /// <summary>
        /// FillByFK(EGE_STAT, OU) joins on EGE_STAT.OU_ID. That column name comes from the OU value
        /// plus "_ID".
        /// </summary>
        public const string EGE_STAT = "EGE_STAT";
        public const string FAMILY = "FAMILY";
        public const string FAMILY_MEMBER = "FAMILY_MEMBER";
        public const string FILIAL_INFO = "FILIAL_INFO";
        public const string FLAGS = "FLAGS";
        public const string FOREIGN_LANGUAGE = "FOREIGN_LANGUAGE";
        public const string FOREIGN_MARKS = "FOREIGN_MARKS";
        public const string GENERATED_UPDATE = "GENERATED_UPDATE";
        public const string LESSON = "LESSON";
        public const string LESSONS_IN_GROUP = "LESSONS_IN_GROUP";
        public const string MARK_TYPE = "MARK_TYPE";
        public const string MEDICAL_INSURANCE = "MEDICAL_INSURANCE";
        /// <summary>
        /// This table is in ExtractLogic.tablesWithBlob, so its copy statement has no DISTINCT. Its
        /// rows are picked by receiver_id, not by a foreign key.
        /// </summary>
        public const string MIGRATION_MESSAGE = "MIGRATION_MESSAGE";
        public const string MILITARY_REGISTRATION = "MILITARY_REGISTRATION";
        public const string MUO_PASSPORT = "MUO_PASSPORT";
        public const string MUO_PROPERTY = "MUO_PROPERTY";
        public const string OCCUPATION = "OCCUPATION";
        public const string ORDER_INFO = "ORDER_INFO";
        /// <summary>
        /// This table and the two after it are in tablesWithBlob, so they are copied without
        /// DISTINCT.
        /// </summary>
        public const string ORD_ARBITRARY = "ORD_ARBITRARY";
        public const string ORD_ARBITRARY_STUDENT = "ORD_ARBITRARY_STUDENT";
        public const string ORD_ARBITRARY_WORKER = "ORD_ARBITRARY_WORKER";
        public const string ORD_ASSIGN_CLASS = "ORD_ASSIGN_CLASS";
        public const string ORD_ATTESTATION_FINISHED = "ORD_ATTESTATION_FINISHED";
        public const string ORD_BASE_GRANT_EXAM = "ORD_BASE_GRANT_EXAM";
        public const string ORD_BASE_OU_OUT = "ORD_BASE_OU_OUT";
        public const string ORD_BASIC_SCHOOL_EXTERN_OUT = "ORD_BASIC_SCHOOL_EXTERN_OUT";
        public const string ORD_BASIC_SCHOOL_OUT = "ORD_BASIC_SCHOOL_OUT";
        public const string ORD_BUSINESS_TRIP = "ORD_BUSINESS_TRIP";
        public const string ORD_CANCEL = "ORD_CANCEL";
        public const string ORD_CHANGE_STUDY_TYPE = "ORD_CHANGE_STUDY_TYPE";
        public const string ORD_CHANGE_TO_DEFAULT = "ORD_CHANGE_TO_DEFAULT";
        public const string ORD_CHANGE_TO_EXTERN = "ORD_CHANGE_TO_EXTERN";
        public const string ORD_CHANGE_TO_FAMILY = "ORD_CHANGE_TO_FAMILY";
        public const string ORD_CHANGE_TO_INDIVIDUAL = "ORD_CHANGE_TO_INDIVIDUAL";
        public const string ORD_ENTER_NEW = "ORD_ENTER_NEW";
        public const string ORD_ENTER_OLD = "ORD_ENTER_OLD";
        public const string ORD_EXCLUDE = "ORD_EXCLUDE";
        public const string ORD_EXCLUDE_FROM_OU = "ORD_EXCLUDE_FROM_OU";
        public const string ORD_FULL_SCHOOL_EXTERN_OUT = "ORD_FULL_SCHOOL_EXTERN_OUT";
        public const string ORD_FULL_SCHOOL_OUT = "ORD_FULL_SCHOOL_OUT";
        public const string ORD_GRANT_BASIC_EXAM = "ORD_GRANT_BASIC_EXAM";
        public const string ORD_GRANT_BASIC_EXTERN_EXAM = "ORD_GRANT_BASIC_EXTERN_EXAM";
        public const string ORD_GRANT_FULL_EXAM = "ORD_GRANT_FULL_EXAM";
        public const string ORD_GRANT_FULL_EXTERN_EXAM = "ORD_GRANT_FULL_EXTERN_EXAM";
        public const string ORD_INCLUDE_STUDENT = "ORD_INCLUDE_STUDENT";
        public const string ORD_JOB_CANCEL = "ORD_JOB_CANCEL";
        public const string ORD_JOB_GRANTED = "ORD_JOB_GRANTED";
        public const string ORD_DIR_CANCEL = "ORD_DIR_CANCEL";
        public const string ORD_DIR_GRANTED = "ORD_DIR_GRANTED";
        public const string ORD_JOB_SUGGESTED = "ORD_JOB_SUGGESTED";
        public const string ORD_JOB_SWITCH = "ORD_JOB_SWITCH";
        public const string ORD_LEAVE_OU = "ORD_LEAVE_OU";
        public const string ORD_MOVE_CLASS_UP_DOWN = "ORD_MOVE_CLASS_UP_DOWN";
        public const string ORD_MOVE_NEXT_CLASS_EXTERN = "ORD_MOVE_NEXT_CLASS_EXTERN";
        public const string ORD_MOVE_TO_NEXT_CLASS = "ORD_MOVE_TO_NEXT_CLASS";
        public const string ORD_MOVE_TO_OTHER_CLASS = "ORD_MOVE_TO_OTHER_CLASS";
        public const string ORD_MOVE_TO_PARALLEL_CLASS = "ORD_MOVE_TO_PARALLEL_CLASS";
        public const string ORD_NAME_CHANGE = "ORD_NAME_CHANGE";
        public const string ORD_SPRAVKA_BASIC_OUT = "ORD_SPRAVKA_BASIC_OUT";
        public const string ORD_SPRAVKA_FULL_OUT = "ORD_SPRAVKA_FULL_OUT";
        public const string ORD_STAY_ANOTHER_YEAR = "ORD_STAY_ANOTHER_YEAR";
        /// <summary>
        /// STUDENT_TO_ORDER rows are exported through this table's exported IDs, using column
        /// STUDENT_ORDER_ID.
        /// </summary>
        public const string ORD_STUDENT = "ORD_STUDENT";
        public const string ORD_STUDENT_BONUS = "ORD_STUDENT_BONUS";
        public const string ORD_TRIAL_MOVE_CANCEL = "ORD_TRIAL_MOVE_CANCEL";
        public const string ORD_TRIAL_MOVE_NEXT_CLASS = "ORD_TRIAL_MOVE_NEXT_CLASS";
        public const string ORD_VACATION = "ORD_VACATION";
        /// <summary>
        /// WORKER_TO_ORDER rows are exported through this table's exported IDs, using column
        /// WORKER_ORDER_ID.
        /// </summary>
        public const string ORD_WORKER = "ORD_WORKER";
        public const string ORD_WORKER_BONUS = "ORD_WORKER_BONUS";
        public const string ORGANIZATIONS_IN_OU = "ORGANIZATIONS_IN_OU";
        public const string ORPHAN = "ORPHAN";
        /// <summary>
        /// OU is the anchor for most of the export. FillByFK(x, OU) joins x.OU_ID to the exported
        /// OU rows.
        /// </summary>
        public const string OU = "OU";
        public const string OU_STATUS = "OU_STATUS";
        public const string OUT_CLASS_ACTIVITY = "OUT_CLASS_ACTIVITY";
        public const string OU_CONTROL_FORM = "OU_CONTROL_FORM";
        public const string OU_DOCUMENT = "OU_DOCUMENT";
        /// <summary>
        /// The constant's name differs from its value. Statements and DynamicTableNames use the
        /// value "OU_FILIAL". For example, FillByFK(UKP, OU) joins OU_FILIAL.OU_ID.
        /// </summary>
        public const string UKP = "OU_FILIAL";
        /// <summary>
        /// Rows are picked in the inverse direction: an OU_PASSPORT row is copied when its ID
        /// equals some exported OU.PASSPORT_ID.
        /// </summary>
        public const string OU_PASSPORT = "OU_PASSPORT";
        public const string OU_PROPERTY = "OU_PROPERTY";
        public const string PARENT = "PARENT";
        public const string PART_TIME_STUDYING = "PART_TIME_STUDYING";
        public const string PHYSICAL_DATA = "PHYSICAL_DATA";
        public const string POST_GRADUATE_DOCUMENT = "POST_GRADUATE_DOCUMENT";
        public const string QUALIFICATION_UPGRADE = "QUALIFICATION_UPGRADE";
        public const string RECEIVED_UPDATE = "RECEIVED_UPDATE";
        public const string RETRAINING = "RETRAINING";
        /// <summary>
        /// A default join column built from this value would be ROLES_ID. ExtractLogic therefore
        /// passes "ROLE_ID" explicitly for ROLE_TO_PRIVILEGE.
        /// </summary>
        public const string ROLES = "ROLES";
        public const string ROLE_TO_PRIVILEGE = "ROLE_TO_PRIVILEGE";
        public const string SCHOOL_CLASS = "SCHOOL_CLASS";
        public const string SCHOOL_PREPARATION = "SCHOOL_PREPARATION";
        public const string SCHOOL_PREPARATION_REPAIR = "SCHOOL_PREPARATION_REPAIR";
        public const string SCHEMAINFO = "SCHEMAINFO";
        /// <summary>
        /// The export copies this table with PRIVATE_KEY set to null.
        /// </summary>
        public const string SECURITY_KEY = "SECURITY_KEY";
        public const string SOCIAL_PRIVILEGE = "SOCIAL_PRIVILEGE";
        public const string STAVKA = "STAVKA";
        public const string STAZH = "STAZH";
        /// <summary>
        /// The default FK column from this value is STUDENT_ID. ACHIEVEMENT, AWARD, PARENT and the
        /// other student detail tables use it.
        /// </summary>
        public const string STUDENT = "STUDENT";
        public const string STUDENT_CONTACT = "STUDENT_CONTACT";
        public const string STUDENT_DOCUMENT = "STUDENT_DOCUMENT";
        public const string STUDENT_GROUP = "STUDENT_GROUP";
        public const string STUDENT_IN_CLASS = "STUDENT_IN_CLASS";
        public const string STUDENT_IN_CLASS_GROUP = "STUDENT_IN_CLASS_GROUP";
        public const string STUDENT_IN_OU = "STUDENT_IN_OU";
        public const string STUDENT_MARK = "STUDENT_MARK";
        public const string STUDENT_TO_ORDER = "STUDENT_TO_ORDER";
        public const string STUDY_PLAN = "STUDY_PLAN";
        public const string STUDY_PLAN_FOR_CLASS = "STUDY_PLAN_FOR_CLASS";
        public const string SUBJECT = "SUBJECT";
        public const string SUBJECT_HOURS = "SUBJECT_HOURS";
        public const string TEST = "TEST";
        public const string TEST_TO_EGE_SUBJECT = "TEST_TO_EGE_SUBJECT";
        public const string TEST_PARTICIPANT = "TEST_PARTICIPANT";
        /// <summary>
        /// The default column would be USERS_ID, so USER_TO_ROLE is joined on "USER_ID" passed
        /// explicitly.
        /// </summary>
        public const string USERS = "USERS";
        public const string USER_TO_ROLE = "USER_TO_ROLE";
        public const string VACANCY = "VACANCY";
        public const string VACATION = "VACATION";
        public const string VERSION = "VERSION";
        /// <summary>
        /// WORKER_ID, built from this value, links the worker detail tables and the
        /// RIK83_DATA_HELPER table.
        /// </summary>
        public const string WORKER = "WORKER";
        public const string WORKER_AWARD = "WORKER_AWARD";
        public const string WORKER_BONUS = "WORKER_BONUS";
        public const string WORKER_CONTACT = "WORKER_CONTACT";
        public const string WORKER_DOCUMENT = "WORKER_DOCUMENT";
        public const string WORKER_TO_ORDER = "WORKER_TO_ORDER";
        public const string WORKER_TO_SUBJECT = "WORKER_TO_SUBJECT";
        /// <summary>
        /// This table is in tablesWithBlob, so its copy statement has no DISTINCT.
        /// </summary>
        public const string XMLPROPERTIES = "XMLPROPERTIES";

        /// <summary>
        /// Reflection still lists this value in DynamicTableNames. ScriptExp uses the same text as
        /// a literal and joins it on WORKER_ID.
        /// </summary>
        public const string RIK83_DATA_HELPER = "RIK83_DATA_HELPER";
    }
}
