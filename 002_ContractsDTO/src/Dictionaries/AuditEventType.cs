/*
 * Lists audit event kinds as byte values, each member carrying a Russian label in a RussianNames
 * attribute. Only UserEnter has an explicit value; the rest count up by one in declaration order,
 * so the 69 members take 0 through 68. Most entity kinds come as Create, Edit and Delete triples
 * in adjacent values.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    public enum AuditEventType : byte
    {
        /// <summary>
        /// Because the values are implicit, a member inserted anywhere but after OuGroupRemove
        /// renumbers every later member.
        /// </summary>
        [RussianNames("Вход пользователя")]
        UserEnter = 0,
        [RussianNames("Выход пользователя")]
        UserExit,
        [RussianNames("Создание пользователя")]
        UserCreate,
        [RussianNames("Редактирование пользователя")]
        UserEdit,
        [RussianNames("Удаление пользователя")]
        UserDelete,
        [RussianNames("Изменение пароля пользователя")]
        UserPasswordChanged,
        [RussianNames("Создание роли")]
        RoleCreate,
        [RussianNames("Редактирование роли")]
        RoleEdit,
        [RussianNames("Удаление роли")]
        RoleDelete,
        /// <summary>
        /// StudentCreate is 9, because six user kinds (0–5) and three role kinds (6–8) come before
        /// it.
        /// </summary>
        [RussianNames("Создание ученика")]
        StudentCreate,
        [RussianNames("Редактирование ученика")]
        StudentEdit,
        [RussianNames("Удаление ученика")]
        StudentDelete,
        [RussianNames("Издание приказа")]
        OrderCreate,
        [RussianNames("Отмена приказа")]
        OrderCancel,
        [RussianNames("Редактирование приказа")]
        OrderEdit,
        [RussianNames("Аннулирование приказа")]
        OrderAnnulate,
        [RussianNames("Создание класса, класс-комплекта, УКП")]
        SchoolClassCreate,
        [RussianNames("Редактирование класса, класс-комплекта, УКП")]
        SchoolClassEdit,
        [RussianNames("Удаление класса, класс-комплекта, УКП")]
        SchoolClassDelete,
        [RussianNames("Создание учебного плана")]
        StudyPlanCreate,
        [RussianNames("Редактирование учебного плана")]
        StudyPlanEdit,
        [RussianNames("Удаление учебного плана")]
        StudyPlanDelete,
        [RussianNames("Создание сотрудника")]
        WorkerCreate,
        [RussianNames("Редактирование сотрудника")]
        WorkerEdit,
        [RussianNames("Удаление сотрудника")]
        WorkerDelete,
        [RussianNames("Редактирование паспорта ОУ", "")]
        OuPassportEdit,
        /// <summary>
        /// MarkCreate is 26, right after OuPassportEdit at 25, which stands alone without a create
        /// or delete twin.
        /// </summary>
        [RussianNames("Создание оценки")]
        MarkCreate,
        [RussianNames("Редактирование оценки")]
        MarkEdit,
        [RussianNames("Удаление оценки", "")]
        MarkDelete,
        [RussianNames("Создание занятия")]
        LessonCreate,
        [RussianNames("Редактирование занятия")]
        LessonEdit,
        [RussianNames("Удаление занятия")]
        LessonDelete,
        [RussianNames("Создание тестирования")]
        TestCreate,
        /// <summary>
        /// TestEdit here is 33 and is unrelated to Privilege.TestEdit; the two enums share some
        /// names but not values.
        /// </summary>
        [RussianNames("Редактрование тестирования", "")]
        TestEdit,
        [RussianNames("Удаление тестирования", "")]
        TestDelete,
        [RussianNames("Создание вакансии")]
        VacancyCreate,
        [RussianNames("Редактирование вакансии")]
        VacancyEdit,
        [RussianNames("Удаление вакансии")]
        VacancyDelete,
        [RussianNames("Создание записи об оснащенности кабинетов")]
        CabinetSecurityCreate,
        [RussianNames("Редактирование записи об оснащенности кабинетов")]
        CabinetSecurityEdit,
        [RussianNames("Удаление записи об оснащенности кабинетов")]
        CabinetSecurityDelete,
        /// <summary>
        /// OuConvertToFilial (41) and FilialConvertToOu (42) are a pair of opposite transitions,
        /// not a Create/Edit/Delete triple.
        /// </summary>
        [RussianNames("ОУ стало филиалом")]
        OuConvertToFilial,
        [RussianNames("ОУ перестало быть филиалом")]
        FilialConvertToOu,
        [RussianNames("Создание сведений о подготовке школы к учебному году")]
        SchoolPreparationCreate,
        [RussianNames("Редактирование сведений о подготовке школы к учебному году")]
        SchoolPreparationEdit,
        [RussianNames("Удаление сведений о подготовке школы к учебному году")]
        SchoolPreparationDelete,
        [RussianNames("Создание дошкольника")]    
        KinderCreate,
        [RussianNames("Редактирование дошкольника")]
        KinderEdit,
        [RussianNames("Удаление дошкольника")]
        KinderDelete,
        [RussianNames("Выполнение запроса в конструкторе запросов")]
        QueryDesignerRun,
        [RussianNames("Экспорт данных учеников")]
        StudentsExport,
        [RussianNames("Экспорт данных сотрудников")]
        WorkersExport,
        [RussianNames("Добавление предметов")]
        SubjectCreate,
        [RussianNames("Создание миграции")]
        MigrationGenerate,
        [RussianNames("Прием миграции")]
        MigrationRecieve,
        /// <summary>
        /// StazhCalculate is 55 here, while Privilege.StazhCalculate is 1000102; the same name does
        /// not mean the same number.
        /// </summary>
        [RussianNames("Пересчет стажа")]
        StazhCalculate,
        [RussianNames("Загрузка личной карты ученика из XML")]
        StudentCardXmlLoad,
        [RussianNames("Редактирование паспорта МУО")]
        MuoPassportEdit,
        [RussianNames("Редактирование характеристик ОУ")]
        OuPropertyEdit,
        [RussianNames("Редактирование характеристик МУО")]
        MuoPropertyEdit,
        /// <summary>
        /// Error is 60, between MuoPropertyEdit (59) and the group triple starting at GroupCreate
        /// (61).
        /// </summary>
        [RussianNames("Возникновение необработанной ошибки")]
        Error,
        [RussianNames("Создание группы")]
        GroupCreate,
        [RussianNames("Редактирование группы")]
        GroupEdit,
        [RussianNames("Удаление группы")]
        GroupDelete,
        [RussianNames("Создание журнала работы")]
        AuditDbCreate,
        [RussianNames("Удаление записей из журнала работы")]
        AuditDbClear,
        [RussianNames("Выгрузка базы")]
        BaseExtract,
        [RussianNames("Создание группы ОУ")]
        OuGroupCreate,
        /// <summary>
        /// OuGroupRemove is the last member at 68, and the byte base type leaves room up to 255.
        /// </summary>
        [RussianNames("Расформирование группы ОУ")]
        OuGroupRemove,
    }
}
