/*
 * Declares Privilege, a long-backed set of permission codes, and PrivilegeLevel, a bit-flag set of
 * levels. Every Privilege member has an explicit value, so members can be moved in the source
 * without changing their numbers. No two members share a value, so each number maps back to
 * exactly one name. The values fall into ranges: five-digit group codes from 10001 to 90502, the
 * МУО block at 100001–100005, small test values, 999998–999999, and the client-checked rights from
 * 1000001 up.
 */
using System;
using Contracts.Attributes;

namespace Contracts
{
    /// <summary>
    /// default(Privilege) is 0, the value of NullPrivilege, so an unset Privilege field equals that
    /// member.
    /// </summary>
    [RussianNames("Привилегия")]
    public enum Privilege : long
    {
        #region Техподдержка

        /// <summary>
        /// Support rights take 10001–10003, with the last digits counting up, so a fourth right in
        /// this group would be 10004.
        /// </summary>
        UserManagement = 10001,
        EventLogView = 10002,
        EventLogEdit = 10003,
        #endregion

        #region Классный руководитель

        /// <summary>
        /// Class-master rights fill 20001–20013 without gaps, but not in view/edit pairs:
        /// ViewEducationInClass is 20009, while EditEducationInClass sits at 20013, after the
        /// AsClassMaster rights.
        /// </summary>
        GetClassList = 20001,
        GetStudentsInClass = 20002,
        ViewSchoolClassProperties = 20003,
        EditSchoolClassProperties = 20004,
        ViewMarksForLesson = 20005,
        EditMarksForLesson = 20006,
        ViewSchoolClassGroup = 20007,
        EditSchoolClassGroup = 20008,
        ViewEducationInClass = 20009,
        ViewClassAsClassMaster = 20010,
        EditClassAsClassMaster = 20011,
        EditMarksForClassAsClassMaster = 20012,
        EditEducationInClass = 20013,
        #endregion

        #region Работа с учебным планом

        /// <summary>
        /// Study-plan rights fill 30001–30010, mostly as pairs with view odd and edit even, but
        /// 30007 and 30008 are single rights with no view twin.
        /// </summary>
        ViewStudyPlanList = 30001,
        EditStudyPlanList = 30002,
        ViewStudyPlanLoad = 30003,
        EditStudyPlanLoad = 30004,
        ViewStudyPlanLessonList = 30005,
        EditStudyPlanLessonList = 30006,
        EditStudyPlanLesson = 30007,
        AddStudyPlanStudyGroupInLesson = 30008,
        ViewStudyPlanOwnLessons = 30009,
        EditStudyPlanOwnLessons = 30010,
        #endregion

        #region Работа с приказами

        /// <summary>
        /// The hundreds digit splits the order rights: 400xx for general actions, 406xx for
        /// editing, 407xx and 408xx for creation, and 409xx for arbitrary orders and annulment.
        /// </summary>
        GetOrderList = 40001,
        CancelOrderStudent = 40002,
        CancelOrderWorker = 40003,
        CancelOrderCustom = 40004,
        ViewOrder = 40005,
        EditOrderEnterOld = 40601,
        EditOrderLeaveOu = 40602,
        EditOrderCustom = 40603,
        /// <summary>
        /// For 40701–40704 and 40707–40710, the last two digits equal the same-named OrderType
        /// member, e.g. 40708 and MoveToNextClassOrder 8; 40705 and 40706 are unused, and from
        /// 40711 the suffix differs, since MoveToNextExternClassOrder is 20.
        /// </summary>
        CreateOrderEnterOld = 40701,
        CreateOrderEnterNew = 40702,
        CreateOrderAssignClass = 40703,
        CreateOrderLeaveOu = 40704,
        CreateOrderMoveToParallelClass = 40707,
        CreateOrderMoveToNextClass = 40708,
        CreateOrderTrialMoveToNextClass = 40709,
        CreateOrderTrialMoveCancel = 40710,
        CreateOrderMoveToNextExternClass = 40711,
        CreateOrderStayAnotherYear = 40712,
        CreateOrderGrantExamBasicSchool = 40713,
        CreateOrderGrantExamFullSchool = 40714,
        CreateOrderGrantExamBasicExtern = 40715,
        CreateOrderGrantExamFullExtern = 40716,
        CreateOrderBasicSchoolOut = 40717,
        CreateOrderFullSchoolOut = 40718,
        CreateOrderFullSchoolExternOut = 40719,
        CreateOrderSpravkaBasicSchoolOut = 40720,
        CreateOrderSpravkaFullSchoolOut = 40721,
        CreateOrderChangeToExtern = 40722,
        CreateOrderChangeToIndividual = 40723,
        CreateOrderChangeToFamily = 40724,
        CreateOrderChangeToDefault = 40725,
        CreateOrderStudentBonus = 40726,
        CreateOrderNameChange = 40727,
        CreateOrderBasicSchoolExternOut = 40728,
        CreateOrderArbitaryStudent = 40729,
        /// <summary>
        /// The suffixes of 40801–40806 match JobGrantedOrder through BusinessTripOrder, which are
        /// 101–106, but AttestationFinishedOrder is 108 against 40807 here.
        /// </summary>
        CreateOrderJobGranted = 40801,
        CreateOrderJobCancel = 40802,
        CreateOrderJobSwitch = 40803,
        CreateOrderVacation = 40804,
        CreateOrderWorkerBonus = 40805,
        CreateOrderBussinessTrip = 40806,
        CreateOrderAttestationFinished = 40807,
        CreateOrderArbitaryWorker = 40808,
        CreateOrderDirectorGranted = 40809,
        CreateOrderDirectorCancelled = 40810,
        CreateOrderArbitary = 40901,
        AnnulateOrder = 40902,
        #endregion

        #region Данные об учащемся

        /// <summary>
        /// Read each code as 50, a section digit and a variant: the sections 1–4 sit in the
        /// hundreds place, and the last digit is 1 view, 2 edit, 3 view as class master, 4 edit as
        /// class master. So EditStudentHealthAsClassMaster is section 2, variant 4, giving 50204.
        /// </summary>
        ViewStudentPersonalData = 50101,
        EditStudentPersonalData = 50102,
        ViewStudentPersonalDataAsClassMaster = 50103,
        EditStudentPersonalDataAsClassMaster = 50104,
        ViewStudentHealth = 50201,
        EditStudentHealth = 50202,
        ViewStudentHealthAsClassMaster = 50203,
        EditStudentHealthAsClassMaster = 50204,
        ViewStudentStudy = 50301,
        EditStudentStudy = 50302,
        ViewStudentStudyAsClassMaster = 50303,
        EditStudentStudyAsClassMaster = 50304,
        ViewStudentOther = 50401,
        EditStudentOther = 50402,
        ViewStudentOtherAsClassMaster = 50403,
        EditStudentOtherAsClassMaster = 50404,
        #endregion

        #region Данные о сотруднике

        /// <summary>
        /// Same layout with 60 in front, but variant 3 is unused and variant 4 is the Own edit,
        /// e.g. EditWorkerOwnJobData is section 3, variant 4, giving 60304.
        /// </summary>
        ViewWorkerPersonalData = 60101,
        EditWorkerPersonalData = 60102,
        EditWorkerOwnPersonalData = 60104,
        ViewWorkerEducation = 60201,
        EditWorkerEducation = 60202,
        EditWorkerOwnEducation = 60204,
        ViewWorkerJobData = 60301,
        EditWorkerJobData = 60302,
        EditWorkerOwnJobData = 60304,
        ViewWorkerOtherData = 60401,
        EditWorkerOtherData = 60402,
        EditWorkerOwnOtherData = 60404,
        /// <summary>
        /// GetWorkerList is listed in this region but uses the separate value 70001.
        /// </summary>
        GetWorkerList = 70001,
        #endregion

        #region Информация о пределах обучения

        /// <summary>
        /// These two take 80001 and 80002, the only 8xxxx codes.
        /// </summary>
        GetParallelWithStudentList = 80001,
        GetOuAndInParallelStudentList = 80002,
        #endregion

        #region Паспорт учреждения

        /// <summary>
        /// Passport rights use 901xx for view/edit pairs (view odd, edit even) and 902xx for
        /// add/remove pairs (add odd, remove even), from AddSchoolClass 90201 to RemoveWorker
        /// 90212.
        /// </summary>
        ViewOuPassportGeneral = 90101,
        EditOuPassportGeneral = 90102,
        ViewOuPassportProperties = 90103,
        EditOuPassportProperties = 90104,
        AddSchoolClass = 90201,
        RemoveSchoolClass = 90202,
        AddSchoolClassComplect = 90203,
        RemoveSchoolClassComplect = 90204,
        AddUkp = 90205,
        RemoveUkp = 90206,
        AddSubject = 90207,
        RemoveSubject = 90208,
        AddStudent = 90209,
        RemoveStudent = 90210,
        AddWorker = 90211,
        RemoveWorker = 90212,
        #endregion

        #region ЕГЭ

        /// <summary>
        /// CreateEgeList is 90301, and the next region continues the same 903xx block at
        /// 90302–90305, so a new right in that block takes 90306.
        /// </summary>
        CreateEgeList = 90301,    

        #endregion

        #region Специальные возможности

        ViewAlphabetBook = 90302,   
        InspectData = 90303,
        ExportStudents = 90304,
        ExportWorkers = 90305,
        #endregion

        #region Вывод документов

        /// <summary>
        /// The report rights 90401–90404 and the search rights 90405–90406 share one 904xx block.
        /// </summary>
        CreateReportState = 90401,
        CreateReportWithStudentPersonalData = 90402,
        CreateReportWithWorkerPersonalData = 90403,
        CreateReportOther = 90404,

        FindStudent = 90405,
        FindWorker = 90406,
        #endregion

        /// <summary>
        /// Migration and QueryDesigner sit outside every region, at 90501 and 90502.
        /// </summary>
        Migration = 90501,

        QueryDesigner = 90502,

        /// <summary>
        /// The test members are negative, so they never collide with the positive group codes.
        /// </summary>
        TestPrivilege1 = -2,
        TestPrivilege2 = -3,
        NullPrivilege = 0,
        #region МУО
         
        /// <summary>
        /// The МУО block uses 100001–100005, above every five-digit code and below 999998.
        /// </summary>
        MuoViewPassport = 100001,
        MuoEditPassport = 100002,
        MuoChangeOuStatus = 100003,
        MuoEditProperties = 100004,
        MuoCreateOu = 100005,
        #endregion

        #region Тесты
        /// <summary>
        /// The test-module rights take 55–58, below every group range. They are separate members
        /// from TestEdit, TestMarksEdit, TestMarksImport and TestParticipantsEdit in the client
        /// block, which hold 1000125–1000128.
        /// </summary>
        TestsEdit = 55,
        TestsEditStudents = 56,
        TestsEditMarks = 57,
        TestsImportMarks = 58,
        #endregion

        // Привилегии на чтение личной карточки и версии файлов для взаимодействия с НИКО и др
        RequestXmlStudentCard = 999998,

        /// <summary>
        /// This is the largest value of the groups above. RequestXmlStudentCard is placed just below it.
        /// </summary>
        SysAdmin = 999999,

        #region Права, которые проверяют экраны клиента

        /// <summary>
        /// The rights the client's commands and screens check by these names, numbered from
        /// 1000001 in the order of their names.
        /// </summary>
        AdministrateSchoolClassIfNotClassMaster = 1000001,
        AlphabetBookRead = 1000002,
        AlphabetBookShow = 1000003,
        AnnulateCanceledOrder = 1000004,
        AuditView = 1000005,
        Audit_Remove = 1000006,
        BryUser = 1000007,
        CONTACTS_EDIT = 1000008,
        CONTACTS_VIEW = 1000009,
        CabinetSecurityRead = 1000010,
        Cabinet_Read = 1000011,
        Cabinet_Write = 1000012,
        CanEditPhysicalData = 1000013,
        CanReadPhysicalDbDump = 1000014,
        CanViewPhysicalData = 1000015,
        CanWorkQDActionOnPad = 1000016,
        CancelStudentOrder = 1000017,
        CancelWorkerOrder = 1000018,
        DEVIATION_READ = 1000019,
        DEVIATION_WRITE = 1000020,
        DOCUMENTS_EVENTS_SCHOOL_CLASSES_EDIT = 1000021,
        DeCard_Reading = 1000022,
        DeCard_Reading_ClassMaster = 1000023,
        DeCard_Writing = 1000024,
        DeCard_Writing_ClassMaster = 1000025,
        DebugHelpersSector = 1000026,
        DegreeLessonView = 1000027,
        DictionaryUser = 1000028,
        Disable = 1000029,
        EditVacancy = 1000030,
        GIAKittingView = 1000031,
        GIAResultEdit = 1000032,
        GIATrainingMaterial = 1000033,
        GOSReportAccess = 1000034,
        GROUP_JOURNAL = 1000035,
        HEALTH_DATA_EDIT = 1000036,
        HEALTH_DATA_EDIT_MINE = 1000037,
        HEALTH_DATA_VIEW = 1000038,
        HEALTH_DATA_VIEW_MINE = 1000039,
        HZ = 1000040,
        IntegrationExport = 1000041,
        KinderAdmin = 1000042,
        KinderEditsWrite = 1000043,
        KinderUser = 1000044,
        KindersContactsEdit = 1000045,
        KindersDeviationEdit = 1000046,
        KindersDeviationView = 1000047,
        KindersLkartaEdit = 1000048,
        KindersLkartaView = 1000049,
        KindersPad = 1000050,
        KommDocument = 1000051,
        LKARTA_READ = 1000052,
        LKARTA_WRITE = 1000053,
        LessonEdit = 1000054,
        LessonsPadLessonSubjectLessonsEdit = 1000055,
        LkartaAchievements = 1000056,
        LkartaForUchViewAchievements = 1000057,
        LkartaForUchViewPractice = 1000058,
        LkartaPractice = 1000059,
        MarkViewAll = 1000060,
        MarkViewClassMasterClass = 1000061,
        MarksClassLimitedEdit = 1000062,
        MarksClassLimitedRead = 1000063,
        MarksExternLimitedRead = 1000064,
        MarksUnlimitedEdit = 1000065,
        MarksUnlimitedRead = 1000066,
        /// <summary>
        /// MigrationMessageEdit is 1000154, the highest value in the block, although it is listed
        /// among the M names. Each of 1000001–1000154 is used once, so a new right here takes
        /// 1000155.
        /// </summary>
        MigrationMessageEdit = 1000154,
        MigrationView = 1000067,
        MuoMigration = 1000068,
        MuoWrite = 1000069,
        /// <summary>
        /// NONE is an ordinary right worth 1000070 and is not the zero value; NullPrivilege is the
        /// member equal to 0.
        /// </summary>
        NONE = 1000070,
        NewStudents_CanEdit = 1000071,
        NewWorkers = 1000072,
        OrdersRead = 1000073,
        OrdersUser = 1000074,
        OuPassportView = 1000075,
        OuWrite = 1000076,
        PadLessonYearSumView = 1000077,
        PadOrderView = 1000078,
        PadOuHierarchyView = 1000079,
        PadStudentClassView = 1000080,
        PadStudentYearView = 1000081,
        PageCommunicationEditWorkerAwards = 1000082,
        PersonalCardMasterCommonChange = 1000083,
        PersonalCardMilitaryChange = 1000084,
        PersonalCardMilitaryView = 1000085,
        ProverimComStatView = 1000086,
        QueryDesignerUser = 1000087,
        RepStazhWorkers = 1000088,
        RoleControl = 1000089,
        RuprUser = 1000090,
        SchoolClassNew = 1000091,
        SchoolClassSummaryRep = 1000092,
        SchoolClassUser = 1000093,
        SchoolClassView = 1000094,
        SchoolPreparationRead = 1000095,
        SchoolPreparationUpdate = 1000096,
        SchoolView = 1000097,
        SearchStudents = 1000098,
        SearchWorkers = 1000099,
        SryUser = 1000100,
        Staffing__Pad__WorkersPad_View = 1000101,
        StazhCalculate = 1000102,
        StazhView = 1000103,
        StudentCard_LearnActivities_Medal_R = 1000104,
        StudentCard_LearnActivities_Medal_R_ClassMaster = 1000105,
        StudentCard_LearnActivities_Medal_W = 1000106,
        StudentCard_LearnActivities_Medal_W_ClassMaster = 1000107,
        StudentCard_SchoolWork_Dop_R = 1000108,
        StudentCard_SchoolWork_Dop_R_ClassMaster = 1000109,
        StudentCard_SchoolWork_Dop_W = 1000110,
        StudentCard_SchoolWork_Dop_W_ClassMaster = 1000111,
        StudentNew = 1000112,
        StudentView = 1000113,
        StudentViewAll = 1000114,
        StudentWrite = 1000115,
        Student_Common_Data_ClassMaster_Edit = 1000116,
        Student_Common_Data_ClassMaster_View = 1000117,
        Student_Common_Data_Edit = 1000118,
        Student_Common_Data_view = 1000119,
        Student_Marks_ClassMaster_View = 1000120,
        Student_Marks_View = 1000121,
        StudyPlanView = 1000122,
        StudyPlan_Add = 1000123,
        StudyPlan_Edit = 1000124,
        TestEdit = 1000125,
        TestMarksEdit = 1000126,
        TestMarksImport = 1000127,
        TestParticipantsEdit = 1000128,
        UseOfAwardsTabInformationAboutPupil = 1000129,
        UseOfGenDataTabInformationAboutPupil = 1000130,
        UseOfPupilAwardsTab = 1000131,
        UseOfPupilGenDataTab = 1000132,
        UseOfPupilSpecDevTab = 1000133,
        UseOfSpecDevTabInformationAboutPupil = 1000134,
        ViewAwardsTabInformationAboutPupil = 1000135,
        ViewGenDataTabInformationAboutPupil = 1000136,
        ViewOrdersTabInformationAboutPupil = 1000137,
        ViewPupilAwardsTab = 1000138,
        ViewPupilGenDataTab = 1000139,
        ViewPupilOrdersTab = 1000140,
        ViewPupilSpecDevTab = 1000141,
        ViewSpecDevTabInformationAboutPupil = 1000142,
        ViewVacancy = 1000143,
        WRITE_WORKER_CARD_ADMIN = 1000144,
        WRITE_WORKER_CARD_SPECIALITY = 1000145,
        WindowCommunicationEditWorkerAwards = 1000146,
        WorkerCardEdit = 1000147,
        WorkerNew = 1000148,
        WorkerQualificationWrite = 1000149,
        WorkerView = 1000150,
        /// <summary>
        /// The Cyrillic identifiers are valid C# names and come last in this block, at
        /// 1000151–1000153.
        /// </summary>
        Лицевая_карточка_обработка = 1000151,
        Лицевая_карточка_просмотр = 1000152,
        Мастер = 1000153,
        #endregion
    }

    /// <summary>
    /// Each level is one bit, so levels combine with |: Ou | Muo is 3, and Flags makes ToString
    /// print it as "Ou, Muo". Test for one level with (value &amp; PrivilegeLevel.Muo) != 0.
    /// </summary>
    [Flags]
    public enum PrivilegeLevel
    {
        /// <summary>
        /// Because None is 0, HasFlag(PrivilegeLevel.None) is true for every value; compare with ==
        /// None to test for no level.
        /// </summary>
        None = 0x0,
        Ou = 0x1,
        Muo = 0x2,
        Center = 0x4,
        /// <summary>
        /// All four bits together give 15.
        /// </summary>
        Test = 0x8,
    }

}
