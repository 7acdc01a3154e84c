/*
 * Rebuilds the security data. It adds users.worker_id with a foreign key to worker, adds
 * roles.visibility, recreates ROLE_TO_PRIVILEGE.PRIVILEGE as an int column, empties the role, user
 * and link tables, and then seeds them again. Privilege ids are grouped in local arrays. An
 * administrator role receives the de-duplicated union of all groups plus extra ids, roles МР-01 to
 * МР-20 receive chosen groups, and the job roles are built by copying privileges from those roles.
 * Each new row takes its id from Database.NextId(), and every statement is built with
 * string.Format.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Migrations.db.migrations
{
    [Migrator.Migration(71)]
    public class RolesAndUsersChanges : IXMENEXMigration
    {
        public override void Up()
        {
            // worker_id is added before the foreign key FK_USER_TO_WORKER that ties it to
            // worker.id. The new roles.visibility column is filled for each seeded role by
            // CreateDefaultRole.
            Database.AddColumn("users", new Migrator.Column("worker_id", typeof(long)));
            Database.AddForeignKey("FK_USER_TO_WORKER", "users", "worker_id", "worker", "id");

            Database.AddColumn("roles", new Migrator.Column("visibility", typeof(int)));

            CommitChanges();

            // Dropping PRIVILEGE and adding it back as an int discards every stored privilege
            // value; the deletes that follow empty the table anyway.
            Database.RemoveColumn("ROLE_TO_PRIVILEGE", "PRIVILEGE");
            Database.ChangeColumn("ROLES", "DESCRIPTION", 150);

            CommitChanges();
            Database.AddColumn("ROLE_TO_PRIVILEGE", "PRIVILEGE", typeof(int));
            CommitChanges();
            // The link rows in role_to_privilege and user_to_role are deleted first, so no
            // remaining row refers to a deleted role or user. After these four deletes, seeding
            // starts from empty tables.
            Database.ExecuteNonQuery("delete from role_to_privilege");
            Database.ExecuteNonQuery("delete from user_to_role");
            Database.ExecuteNonQuery("delete from roles");
            Database.ExecuteNonQuery("delete from users");
            CommitChanges();

            /*Система*/
            var system = new[] {10001L,/*Полный доступ к "Настройкам"*/
                10002L,/*Паспорт ОУ*/
                10003/*Управленческий отчет*/};

            var structure = new[] {20001L,/*Просмотр  структуры (в т.ч дерева и описать историю)*/
                20002L,/*Редактирование структуры, в т.ч отмена изменений*/
                20003L,/*Просмотр анкеты учреждения*/
                20005L,/*Просмотр данных о лицензиях*/
                20007L,/*Просмотр данных об аккредитации*/
                20009/*Просмотр данных об охране*/ };

            var classGroupView = new[] { 20010L };

            var structureAdmins = new[] { 20004L,/*Полный доступ к  ученическим и педагогическим группам, а также к "сопровождению"*/
                                          20006L,/*Полный доступ к  педагогическим группам*/
                                          20008L/*Полный доступ к учебным группам*/ };

            var classGroupEdit = new[] { 20011L, 20012L };

            var trainingPlan = new[] {
                30001L,/*Просмотр учебного года*/
                30003L,/*Просмотр доступных полей справочника*/
                30005L,/*Просмотр уч. планов*/
                30009L /*Просмотр календарного учебного графика */  };

            var trainingPlanEdit = new[] {
                30002L,/*Редактирование учебного года*/
                30004L,/*Редактирование справочника*/
                30006L,/*Редактирование уч. планов*/
                30007L,/*Редактирование учебного графика*/
                30008L,/*Редактирование календарного учебного графика */
                30010L };

            var students = new[] {
                40601L,/*Просмотр таблицы персон ученика*/
                40602L,/*Добавление подзаписи ученика*/                
                40603L /*Удаление подзаписи ученика*/  };           

            var personnel = new[] {
                40701L,/*Просмотр таблицы персон сотрудника*/
                40702L,/*Добавление подзаписи сотрудника*/               
                40703L,/*Удаление подзаписи сотрудника*/               
                40704L,/*управление списком привязки сотрудников к должностям*/
                40707L,/*Зачисление*/
                40708L,/*Установка свободных должностей*/
                40709L,/*Перевод*/
                40710L,/*Выбытие*/
                40711L,/*Смена должности*/
                40712L,/*Установка исключительной должности*/
                40713L,/*Распределение*/
                40714L,/*Сноска в штатном расписании*/
                40715L,/*Позиции по ты только/соты только*/
                40716L,/*Смена ставки на +/-/Создание*/
                40717L,/*Удаление сотрудника из таблицы*/
                40718L,/*Получение документа вне иерархии (относительно области ответственности пользователя*/
                40719L,/*управление списком привязки существующих сотрудников к должностям*/
                40720L,/*Кадровое мероприятие*/
                40721L,/*Список сотрудников пользователя*/
                40722L,/*Управление ученой степенью/званием*/
                40723L,/*Управление графиком работы*/
                40724L,/*Управление занятостью*/
                40725L,/*Сокращение*/
                40726L,/*Восстановление*/
                40727L,/*Переименование*/
                40728L,/*Замещение*/
                40729L,/*Отмена Замещения*/
            };

            var studentsPreOrder = new[]{40801L,/*Зачисление ре-экстернов*/
                40802L,/*Отчисление ре-экстернов*/
                40803L,/*Изменение данных ре-экстернов*/
                40804L,/*Зачисление в кружки*/
                40805L,/*Отчисление из кружков*/
                40806L,/*Изменение данных ученика*/
                40807L,/*Зачисление в ДОО*/
                40808L,/*Отчисление из ДОО*/
            };

            var personnelPreOrder = new[] {
                40809L, /*Увольнение*/
                40810L /*Принятие на работу*/ };

            var personalRecordView = new[] { 50101L, 50201L, 50301L, 50401L };
            var personalRecordEdit = new[] { 50102L, 50202L, 50302L, 50402L };
            var classPersonalRecordView = new[] { 50103L, 50203L, 50303L, 50403L };
            var classPersonalRecordEdit = new[] { 50104L, 50204L, 50304L, 50404L };

            var workerRecordView = new[] { 60101L, 60201L, 60301L, 60401L };
            var workerRecordEdit = new[] { 60102L, 60202L, 60302L, 60402L };

            var personalRecordOptions = new[] {
                60104L,
                60204L,
                60304L,
                60404L/*Получение справки ОРВ*/  };

            var company = new[] {90101L,/*Просмотр Паспорт ОУ*/
                                 90103L /*Создание Паспорт ОУ*/ };

            var companyEdit = new[] {90102L,/*Редактирование Паспорт ОУ*/  
                                     90104L/*Удаление Паспорт ОУ*/ };

            var orderTypes = new[] {
                90201L,/*Редактирование и просмотр типо приказов по ученикам*/
                90202L,/*Редактирование и просмотр типо приказов по сотруднику*/
                90203L,/*Редактирование и просмотр типо системных приказов*/ 
                90204L,/*Редактирование и просмотр типо приказов в других системах*/
                90205L,/*Просмотр классов приказов ученикам*/
                90206L,/*Просмотр классов приказов Сотрудника*/
                90207L,/*Просмотр классов системных приказов*/
                90208L,/*Просмотр классов приказов в других системах*/
                90209L,/*Просмотр классов приказов Таблицы*/
                90210L,/*Редактирование классов приказов Таблицы*/
                90211L,/*Просмотр классов приказов Отчета*/
                90212L/*Редактирование классов приказов Отчета*/ };

            var other = new[] { 55L, 56L, 57L, 58L };
            // all starts as a copy of system. The braced block that follows declares nothing and
            // only groups the AddRange calls.
            var all = new List<long>(system);
            {
                all.AddRange(structure);
                all.AddRange(structureAdmins);
                all.AddRange(classGroupView);
                all.AddRange(classGroupEdit);
                all.AddRange(trainingPlan);
                all.AddRange(trainingPlanEdit);
                all.AddRange(students);
                all.AddRange(personnel);
                all.AddRange(studentsPreOrder);
                all.AddRange(personnelPreOrder);
                all.AddRange(classPersonalRecordEdit);
                all.AddRange(personalRecordEdit);
                all.AddRange(classPersonalRecordView);
                all.AddRange(personalRecordView);
                // trainingPlanEdit is appended a second time, so its six ids appear twice in all.
                all.AddRange(trainingPlanEdit);
                all.AddRange(workerRecordEdit);
                all.AddRange(workerRecordView);
                all.AddRange(personalRecordOptions);
                all.AddRange(companyEdit);
                all.AddRange(company);
                all.AddRange(orderTypes);
                all.AddRange(other);
                // These ids belong to no named group. Some of them reach other roles only where a
                // role lists them explicitly, such as 40902 for Делопроизводитель and 70001 for
                // Кадровик and Гость, and 999999 goes to the administrator alone.
                all.AddRange(new[] {
                    40001L, 40002L, 40003L, 40004L, 40005L, 40901L,
                    70001L, 80001L, 80002L,
                    90301L, 90302L, 90303L, 90304L, 90305L,
                    90401L, 90402L, 90403L, 90404L, 90405L, 90406L,
                    90501L, 999999L, 90502L,
                    40902L, 100001L, 100002L });
            }

            //----------------------------------------------

            const string name = "Администратор";
            const string description = "Пользователь с максимумом прав";

            /* Создание администратора */
            var defaultRole = CreateDefaultRole(name, description, 7);
            var psw = "d41d8cd98f00b204e9800998ecf8427e";
            var adminUserId = CreateAdminUser(name, description, psw);
            // Links the administrator user to its role with a single user_to_role row. The role's
            // privileges are inserted afterwards, and the link does not depend on them.
            AddRolesToUser(adminUserId, defaultRole);

            // Distinct removes repeated ids, including the doubled trainingPlanEdit ids, so the
            // administrator role gets one ROLE_TO_PRIVILEGE row per id.
            AddPrivilegesToRole(defaultRole, all.Distinct().ToArray());

            //--------Формирование ролей------------


            var roleStructureView = CreateDefaultRole("МР-01", "Просмотр личной карты любого ученика", 1);
            AddPrivilegesToRole(roleStructureView, personalRecordView);

            var roleTraineeEdit = CreateDefaultRole("МР-02", "Редактирование личной карты любого ученика", 1);
            AddPrivilegesToRole(roleTraineeEdit, personalRecordEdit);
            // A role can receive several groups through repeated calls. AddPrivilegesToRole does
            // not check ids that were already granted, so overlapping groups would produce
            // duplicate rows.
            AddPrivilegesToRole(roleTraineeEdit, classPersonalRecordView);

            var roleClassTeacherView = CreateDefaultRole("МР-03", "Просмотр личной карты ученика клас.руком которого является пользователь", 1);
            AddPrivilegesToRole(roleClassTeacherView, classPersonalRecordView);

            var roleClassTeacherEdit = CreateDefaultRole("МР-04", "Редактирование личной карты ученика клас.руком которого является пользователь", 1);
            AddPrivilegesToRole(roleClassTeacherEdit, classPersonalRecordEdit);
            AddPrivilegesToRole(roleClassTeacherEdit, classPersonalRecordView);

            var rolePersonnelView = CreateDefaultRole("МР-05", "Просмотр личной карты сотрудника", 1);
            AddPrivilegesToRole(rolePersonnelView, workerRecordView);
            var rolePersonnelEdit = CreateDefaultRole("МР-06", "Редактирование личной карты сотрудника", 1);
            AddPrivilegesToRole(rolePersonnelEdit, workerRecordEdit);
            var roleTraningPlanView = CreateDefaultRole("МР-07", "Просмотр всего, что связано с уч. планом ", 1);
            AddPrivilegesToRole(roleTraningPlanView, trainingPlan);
            var roleTraningPlanEdit = CreateDefaultRole("МР-08", "Редактирование всего, что связано с уч. планом ", 1);
            AddPrivilegesToRole(roleTraningPlanEdit, trainingPlan);
            AddPrivilegesToRole(roleTraningPlanEdit, trainingPlanEdit);
            var roleTraineeOrders = CreateDefaultRole("МР-09", "Создание и отмена любого приказа по ученикам", 1);
            AddPrivilegesToRole(roleTraineeOrders, personnel);
            // Literal ids can be passed directly because the privileges parameter is params
            // long[].
            AddPrivilegesToRole(roleTraineeOrders, 40001L, 40002L);
            //-----------------
            var rolePersonnalOrders = CreateDefaultRole("МР-10", "Создание и отмена любого приказа по работнику", 1);
            AddPrivilegesToRole(rolePersonnalOrders, studentsPreOrder);
            AddPrivilegesToRole(rolePersonnalOrders, personnelPreOrder);
            AddPrivilegesToRole(rolePersonnalOrders, 40001L, 40003L);
            var roleAllReports = CreateDefaultRole("МР-11", "Доступ ко всем отчетам", 1);
            AddPrivilegesToRole(roleAllReports, 90401L, 90402L, 90403L, 90404L);
            var roleStructureAdmin = CreateDefaultRole("МР-12", "Позволяет создавать структуру ОУ+ доступ к административным данным", 1);
            AddPrivilegesToRole(roleStructureAdmin, orderTypes);
            AddPrivilegesToRole(roleStructureAdmin, 90103L);
            var roleViewCompanyPassport = CreateDefaultRole("МР-13", "Полный просмотр паспорта ОУ", 1);
            AddPrivilegesToRole(roleViewCompanyPassport, company);

            var roleEditCompanyPassport = CreateDefaultRole("МР-14", "Полный доступ к паспорту ОУ", 1);
            AddPrivilegesToRole(roleEditCompanyPassport, company);
            AddPrivilegesToRole(roleEditCompanyPassport, companyEdit);

            var roleEditCompanyGroups = CreateDefaultRole("МР-15", "Полный доступ к группе ОУ", 1);
            AddPrivilegesToRole(roleEditCompanyGroups, company);
            AddPrivilegesToRole(roleEditCompanyGroups, companyEdit);
            AddPrivilegesToRole(roleEditCompanyGroups, orderTypes);
            AddPrivilegesToRole(roleEditCompanyGroups, 90301L, 90302L, 90303L, 90304L, 90305L,
                90401L, 90402L, 90403L, 90404L, 90405L, 90406L, 90501L, 90502L);

            var roleViewCompanyGroups = CreateDefaultRole("МР-16", "Полный просмотр группы ОУ", 1);
            AddPrivilegesToRole(roleViewCompanyGroups, company);
            AddPrivilegesToRole(roleViewCompanyGroups, 90302L, 90502L);

            var roleEditGroup = CreateDefaultRole("МР-17", "Полный доступ к группе К", 1);
            AddPrivilegesToRole(roleEditGroup, structureAdmins);
            AddPrivilegesToRole(roleEditGroup, structure);
            AddPrivilegesToRole(roleEditGroup, classGroupEdit);
            AddPrivilegesToRole(roleEditGroup, classGroupView);

            var roleViewGroup = CreateDefaultRole("МР-18", "Полный просмотр группы К", 1);
            AddPrivilegesToRole(roleViewGroup, structure);
            AddPrivilegesToRole(roleViewGroup, classGroupView);


            var roleEditPre = CreateDefaultRole("МР-19", "Полный доступ к приказам ПР", 1);
            AddPrivilegesToRole(roleEditPre, personnel);
            AddPrivilegesToRole(roleEditPre, studentsPreOrder);
            AddPrivilegesToRole(roleEditPre, personnelPreOrder);
            AddPrivilegesToRole(roleEditPre, students);
            AddPrivilegesToRole(roleEditPre, 40001L, 40002L, 40003L, 40004L, 40005L, 40901L);

            var roleViewPre = CreateDefaultRole("МР-20", "Полный просмотр приказов ", 1);
            AddPrivilegesToRole(roleViewPre, 40001L, 40005L);


            //------------------------------------

            var roleDirector = CreateDefaultRole("Директор", "Директор ОУ", 1);
            // Example: МР-13 and МР-14 both hold company ids 90101 and 90103, so each is read
            // twice, but Distinct inside AddPrivilegesToRoleByRole leaves the director one row for
            // each.
            AddPrivilegesToRoleByRole(roleDirector, roleStructureView, roleClassTeacherView, rolePersonnelView,
                roleTraningPlanView, roleAllReports, roleViewCompanyPassport, roleViewCompanyGroups,
                roleViewGroup, roleViewPre, roleEditCompanyPassport);

            var roleExpert = CreateDefaultRole("Делопроизводитель", "Издание приказов, подготовка отчетов", 1);
            AddPrivilegesToRoleByRole(roleExpert, roleTraineeEdit, rolePersonnelView, roleEditCompanyGroups,
                roleEditGroup, roleEditPre);
            // Ids added after the copy are not compared with the copied set. 40902 is held by none
            // of the five source roles, so no duplicate appears here.
            AddPrivilegesToRole(roleExpert, 40902L);

            var roleGs = CreateDefaultRole("Завуч", "Заполнение уч.планов", 1);
            AddPrivilegesToRoleByRole(roleGs, roleStructureView, rolePersonnelView, roleTraningPlanEdit,
                roleViewCompanyPassport, roleViewGroup);
            AddPrivilegesToRole(roleGs, 60301L, 60302L, 60304L);

            var rolePersonnel = CreateDefaultRole("Кадровик", "Заполнение данных по сотрудникам", 1);
            AddPrivilegesToRoleByRole(rolePersonnel, rolePersonnelEdit, roleViewPre);
            AddPrivilegesToRole(rolePersonnel, 70001L);

            var rolePedagog = CreateDefaultRole("Классный руководитель", "Сотрудник - администратор класса", 1);
            AddPrivilegesToRoleByRole(rolePedagog, roleClassTeacherEdit);
            // These are the classGroupEdit and classGroupView ids written out as literals.
            AddPrivilegesToRole(rolePedagog, 20012L, 20011L, 20010L);

            var roleIncognito = CreateDefaultRole("Учитель", "Сотрудник ведущий занятия", 1);
            AddPrivilegesToRoleByRole(roleIncognito, roleTraningPlanView);
            // 30010 belongs to trainingPlanEdit, and the copied view role does not include it.
            AddPrivilegesToRole(roleIncognito, 30010L);

            // The test user is created without any role. CreateUser returns no id, so nothing here
            // links the user to one.
            CreateUser("test", "test", "098f6bcd4621d373cade4e832627b4f6");

            var specialist = CreateDefaultRole("Специалист", "Специалист", 2);
            AddPrivilegesToRoleByRole(specialist, roleStructureView, rolePersonnelView, roleTraningPlanView,
                roleAllReports, roleViewCompanyPassport, roleViewGroup, roleViewPre);

            var visitor = CreateDefaultRole("Гость", "Пользователь с минимумом прав", 2);
            // Гость receives ids directly instead of copying them from another role.
            AddPrivilegesToRole(visitor, 20001L, 20002L, 70001L, 80001L, 80002L);
        }

        /// <summary>
        /// Grants roleId the union of the privileges currently stored for each role in roles. It
        /// runs one select per source role through Helpers.ExecuteAndReadQuery, reads each value
        /// with reader.GetInt64(0), merges the ids, drops repeats with Distinct, and passes the
        /// rest to AddPrivilegesToRole. If no source roles are given, or they have no rows, nothing
        /// is inserted. Privileges that roleId already holds are not consulted.
        /// </summary>
        private void AddPrivilegesToRoleByRole(long roleId, params long[] roles)
        {
            var privileges = new List<long>();
            foreach (var role in roles)
                privileges.AddRange(Helpers.ExecuteAndReadQuery(Database, string.Format("select privilege from role_to_privilege where role_id = {0}", role),
                    reader => reader.GetInt64(0)));
            AddPrivilegesToRole(roleId, privileges.Distinct().ToArray());
        }

        /// <summary>
        /// Inserts one ROLE_TO_PRIVILEGE row per element of privileges, in array order, each with a
        /// fresh Database.NextId() id. An empty array inserts nothing, and repeated elements
        /// produce repeated rows.
        /// </summary>
        private void AddPrivilegesToRole(long roleId, params long[] privileges)
        {
            foreach (var privilege in privileges)
                Database.ExecuteNonQuery(string.Format("insert into ROLE_TO_PRIVILEGE (id, role_id, privilege) values ({0}, {1}, {2})",
                    Database.NextId(), roleId, privilege));
        }

        /// <summary>
        /// Writes one user_to_role row per role id for the given user. The only call in this class
        /// links the administrator to exactly one role.
        /// </summary>
        private void AddRolesToUser(long adminUserId, params long[] roleIds)
        {
            foreach (var roleId in roleIds)
                Database.ExecuteNonQuery(
                    string.Format("insert into user_to_role (id, user_id, role_id) values ({0}, {1}, {2})",
                        Database.NextId(),
                        adminUserId, roleId));
        }

        /// <summary>
        /// Takes an id from Database.NextId() and looks up the application server id. It then
        /// inserts the user with name, description and psw placed into quoted SQL literals, and
        /// returns the new id so roles can be linked to it.
        /// </summary>
        private long CreateAdminUser(string name, string description, string psw)
        {
            var id = Database.NextId();
            // On Oracle the server id is the fixed value 221. Elsewhere it is read from the
            // security_key row that has a non-null private key, and ExecuteScalar takes the first
            // column of the first such row. The unboxing cast to long throws if there is no row or
            // if the value is not a boxed long.
            var appServerId = Helpers.IsOracleMigration(Database) ? 221L : (long)Database.ExecuteScalar("select application_server_id from security_key where private_key is not null");
            Database.ExecuteNonQuery(
                          string.Format("insert into users (ID, USER_NAME, DESCRIPTION, PSW, APPLICATION_SERVER_ID) values ({0}, '{1}', '{2}', '{3}', {4})",
                          id, name, description, psw, appServerId));
            return id;
        }

        /// <summary>
        /// Runs the same insert as CreateAdminUser, including the server id lookup, but discards
        /// the new id.
        /// </summary>
        private void CreateUser(string name, string description, string psw)
        {
            var id = Database.NextId();
            var appServerId = Helpers.IsOracleMigration(Database) ? 221L : (long)Database.ExecuteScalar("select application_server_id from security_key where private_key is not null");
            Database.ExecuteNonQuery(
                          string.Format("insert into users (ID, USER_NAME, DESCRIPTION, PSW, APPLICATION_SERVER_ID) values ({0}, '{1}', '{2}', '{3}', {4})",
                          id, name, description, psw, appServerId));
        }

        /// <summary>
        /// Inserts a roles row with IS_DEFAULT set to 1 and the given visibility, placing name and
        /// description into quoted SQL literals. It returns the NextId value used as the row's ID
        /// so privileges can be attached to the role.
        /// </summary>
        private long CreateDefaultRole(string roleName, string roleDescription, int visibility)
        {
            var id = Database.NextId();
            Database.ExecuteNonQuery(
                          string.Format(@"insert into roles (ID, ROLE_NAME, DESCRIPTION, IS_DEFAULT, VISIBILITY) 
                                            values ({0}, '{1}', '{2}', 1, {3})",
                                            id, roleName, roleDescription, visibility));
            return id;
        }

        public override void Down()
        {
        }

    }
}
