using System;
using Contracts.Attributes;

namespace Contracts
{
    /// <summary>
    /// Every value is explicit, so reordering or regrouping members keeps their numbers. Changing a
    /// number changes the meaning of any value already saved or sent as a long. Within each region
    /// the leading digits mark the group, for example 20xxx for the class-master rights and 40xxx
    /// for the order rights.
    /// </summary>
    [RussianNames("Привилегия")]
    public enum Privilege : long
    {
        #region Техподдержка

        UserManagement = 10001,
        EventLogView = 10002,
        EventLogEdit = 10003,
        #endregion

        #region Классный руководитель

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

        GetOrderList = 40001,
        CancelOrderStudent = 40002,
        CancelOrderWorker = 40003,
        CancelOrderCustom = 40004,
        ViewOrder = 40005,
        /// <summary>
        /// Order rights use sub-ranges: 4000x for list, view and cancel, 406xx for edit, 407xx for
        /// student order creation, 408xx for worker order creation and 409xx for arbitrary orders
        /// and annulment.
        /// </summary>
        EditOrderEnterOld = 40601,
        EditOrderLeaveOu = 40602,
        EditOrderCustom = 40603,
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
        /// GetWorkerList sits in this region but is numbered 70001, outside the 60xxx pattern of
        /// its neighbours.
        /// </summary>
        GetWorkerList = 70001,
        #endregion

        #region Информация о пределах обучения

        GetParallelWithStudentList = 80001,
        GetOuAndInParallelStudentList = 80002,
        #endregion

        #region Паспорт учреждения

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
        /// The exam list and the special-feature rights run on from the 903xx block, so they
        /// continue one sequence across two regions.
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

        CreateReportState = 90401,
        CreateReportWithStudentPersonalData = 90402,
        CreateReportWithWorkerPersonalData = 90403,
        CreateReportOther = 90404,

        FindStudent = 90405,
        FindWorker = 90406,
        #endregion

        Migration = 90501,

        QueryDesigner = 90502,

        /// <summary>
        /// Negative values fit because the underlying type is long. Keep them apart from the
        /// positive ranges used for real rights.
        /// </summary>
        TestPrivilege1 = -2,
        TestPrivilege2 = -3,
        /// <summary>
        /// NullPrivilege equals default(Privilege), so an unset field of this type reads as
        /// NullPrivilege.
        /// </summary>
        NullPrivilege = 0,
        #region МУО
         
        MuoViewPassport = 100001,
        MuoEditPassport = 100002,
        MuoChangeOuStatus = 100003,
        MuoEditProperties = 100004,
        MuoCreateOu = 100005,
        #endregion

        #region Тесты
        /// <summary>
        /// These small values fall outside every grouped range above. Check any new number against
        /// them to avoid a clash.
        /// </summary>
        TestsEdit = 55,
        TestsEditStudents = 56,
        TestsEditMarks = 57,
        TestsImportMarks = 58,
        #endregion

        // Привилегии на чтение личной карточки и версии файлов для взаимодействия с НИКО и др
        RequestXmlStudentCard = 999998,

        /// <summary>
        /// This is the largest value here. RequestXmlStudentCard is placed just below it.
        /// </summary>
        SysAdmin = 999999,
    }

    /// <summary>
    /// The levels are single bits, so they can be combined. For example, Ou | Muo = 0x3. New levels
    /// must use the next unused power of two, 0x10.
    /// </summary>
    [Flags]
    public enum PrivilegeLevel
    {
        /// <summary>
        /// HasFlag(None) is always true, so test for no level with an equality check against None.
        /// </summary>
        None = 0x0,
        Ou = 0x1,
        Muo = 0x2,
        Center = 0x4,
        Test = 0x8,
    }

}
