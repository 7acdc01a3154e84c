/*
 * Schema and data migrations built on the Migrator library. An abstract base class supplies shared
 * helpers, and five numbered migrations use them to reshape an existing database. The helpers add
 * or remove a VERSION column, grant privileges to default administrator roles, and move dictionary
 * rows into their own tables. That move goes through DictionaryMigrator or DictionaryMigrator2 in
 * a fixed order: create the table, commit, copy rows, repoint references, then delete or drop the
 * old data. Many steps pair Commit with BeginTransaction so schema changes are committed before
 * later statements touch them. Several choices branch on Helpers.IsOracleMigration, and only
 * migration 2 has a Down that undoes anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Migrator;

namespace Migrations.db.migrations
{
    /// <summary>
    /// Base for the migrations below. It adds helper methods that act through the inherited
    /// Database object and keep the commit-then-begin pattern that later steps depend on.
    /// </summary>
    public abstract class IXMENEXMigration : Migration
    {
        /// <summary>
        /// Passed straight through to DictionaryMigrator.FixReferences. MigrateDictionary takes it
        /// from its caller, while MigrateDictionary2 always passes B1.
        /// </summary>
        public enum SubType {A1, A2, B1};
        /// <summary>
        /// Grants each given privilege to every default role with the name in the query. With 2
        /// matching roles and 3 privileges it runs 6 inserts. With no matching role it inserts
        /// nothing, and repeated privilege values produce repeated rows.
        /// </summary>
        protected void AddPrivilegesToAdmin(params long[] privileges)
        {

            // Reads the ids of all matching roles first; the inserts follow in the loop below.
            var roleIds = Helpers.ExecuteAndReadQuery<long>(Database, "select r.id from roles r where r.role_name='Администратор' and r.is_default=1",
                            reader => Helpers.GetInt64(reader, 0));
            foreach (var roleId in roleIds)
            {
                foreach (var privilege in privileges)
                {
                    // The id comes from the database-specific expression for the next
                    // hibernate_sequence value, so this insert does not rely on a trigger to fill
                    // ID.
                    var insertStatement = string.Format("INSERT INTO ROLE_TO_PRIVILEGE (ID, ROLE_ID, PRIVILEGE) values ({0}, {1}, {2})", Database.GenIdExpression("hibernate_sequence"), roleId, privilege);
                    Database.ExecuteNonQuery(insertStatement);
                }
            }
        }

        /// <summary>
        /// Adds a non-null 8-byte VERSION column with default 0. Existing rows therefore start with
        /// 0, which lets the NOT NULL constraint hold on tables that already contain data.
        /// </summary>
        protected void AddVersion(string tableName)
        {
            Database.AddColumn(tableName, "VERSION", typeof(long), 8, ColumnProperties.NotNull, 0);
        }

        protected void RemoveVersion(string tableName)
        {
            Database.RemoveColumn(tableName, "VERSION");
        }

        protected void MigrateDictionary(SubType subType, string discriminator, Dictionary<string, object> links)
        {            
            // The table name is "d_" plus the discriminator passed through the Tableize and
            // Singularize extensions.
            var tableName = "d_" + discriminator.Tableize().Singularize();
            // Names longer than 30 characters keep only their first 30. For example, a
            // 34-character name loses its last 4 characters.
            if (tableName.Length > 30)
            {
                tableName = tableName.Substring(0, 30);
            }

            DictionaryMigrator mig = new DictionaryMigrator(this.Database, discriminator, tableName, links);
            mig.CreateTable();

            // Commits the CreateTable work and opens a new transaction, so copying, repointing and
            // deleting run against an already committed table.
            Database.Commit();
            Database.BeginTransaction();

            // Order matters: rows are copied into the new table first, references are then
            // repointed to it, and only after that are the old rows deleted.
            mig.CopyDictRows();
            mig.FixReferences(subType);
            mig.DeleteDictRows();
        }

        /// <summary>
        /// Moves one dictionary into a dx_ table. It customises column creation, the row insert
        /// SQL, column naming and the reference update through callbacks passed to
        /// DictionaryMigrator.
        /// </summary>
        protected void MigrateDictionary2(string discriminator, Dictionary<string, object> links)
        {
            //входные параметры:
            //дискриминатор справочника из АИСУО 
            //список связей данного справочника с другими сущностями ( таблицами )
            string dicTableName = "dx_" + discriminator.Tableize().Singularize(); //таблица справочника из КИАСУО

            DictionaryMigrator mig = new DictionaryMigrator(this.Database, discriminator, dicTableName, links); //создаём мигратор

            // The callback gets the migrator's column list, may adjust it, and appends a non-null
            // byte column named id.
            mig.CreateTable("id", columns =>
            {                 
                // Only the StudyingSchedule dictionary gets size 9 on the first column in the
                // list.
                if (discriminator == "StudyingSchedule")
                {
                    columns[0].Size = 9;
                }
                //добавляем столбец, в котором будет храниться идентификатор 
                //соответствующий справочнику АИСУО
                columns.Add(new Column("id", typeof(byte), ColumnProperties.NotNull));
            }); 

            Database.Commit();
            Database.BeginTransaction();

            // Each dictionary entry becomes one insert. Key 5 with text it's gives values (5,
            // 'it''s'), because single quotes are doubled. A null text formats as an empty string,
            // so the row stores '' rather than NULL.
            mig.CopyDictRows(dictValue =>  // анонимная функция - callback получает комплект, который 
                // для каждой сущности АИСУО нужно заинсертить в новую таблицу
                String.Format("insert into {0} (ID, TEXT) values ({1}, '{2}')", dicTableName, dictValue.Key, dictValue.Value == null ? null : dictValue.Value.Replace("'", "''"))
             );
            //FixReferences - исправление ссылок из зависимых таблиц на таблицу справочника
            //А именно: добавляем ко всем зависимым таблицам столбец, в котором в дальнейшем
            //будет фигурировать идентификатор соответствующей сущности в нашей таблице-справочнике
            mig.FixReferences(SubType.B1, "id", (oldColumnName, isArray) => // callback - конструирует имена столбцов в новой (нашей) таблице
            {
                // Plain references get a new column named after the singular discriminator plus
                // _id. Array references keep the old column name.
                return !isArray ? discriminator.Tableize().Singularize() + "_id" : oldColumnName;
            },
                (tableName, newColumnName, oldColumnName) => 
                {    
                    // The byte column is committed before the update below, which then fills it.
                    Database.AddColumn(tableName, newColumnName, typeof(byte));
                    Database.Commit();
                    Database.BeginTransaction();
                    // Only for CONTACT_KIND_ID does it log the table name and the exact update
                    // text before running it.
                    if (oldColumnName == "CONTACT_KIND_ID")
                    {
                        Database.Logger.Log("ADINADIN " + tableName);
                        Database.Logger.Log(String.Format("update {0} t set t.{1}=(select d.inner_id from dictionary d where d.id=t.{2})", tableName, newColumnName, oldColumnName));
                    }
                    // Fills the new column with the inner_id of the dictionary row whose id
                    // matches the old column. Rows with no match get NULL.
                    Database.ExecuteNonQuery(String.Format("update {0} t set t.{1}=(select d.inner_id from dictionary d where d.id=t.{2})", tableName, newColumnName, oldColumnName));
                }
                ); 
            mig.DeleteDictRows();
        }


        /// <summary>
        /// Same flow as MigrateDictionary2 but through DictionaryMigrator2 with its default table,
        /// copy and reference handling. It ends by dropping the old table rather than deleting
        /// rows.
        /// </summary>
        protected void MigrateDictionary2B(string tableName, Dictionary<string, object> links)
        {
            //входные параметры:
            //дискриминатор справочника из АИСУО 
            //список связей данного справочника с другими сущностями ( таблицами )
            string dicTableName = "dx_" + tableName.Tableize().Singularize(); //таблица справочника из КИАСУО
            
            DictionaryMigrator2 mig = new DictionaryMigrator2(this.Database, tableName, dicTableName, links); //создаём мигратор

            mig.CreateTable();

            // Commits the new table before rows are copied into it. The last CommitChanges commits
            // the copy, the repointing and the drop together.
            CommitChanges();
            mig.CopyDictRows();
            mig.FixReferences();
            mig.DropOldTable();
            CommitChanges();
        }

        /// <summary>
        /// Commits the current transaction and immediately opens a new one, so callers continue
        /// inside a transaction.
        /// </summary>
        protected void CommitChanges()
        {
            Database.Commit();
            Database.BeginTransaction();
        }

    }

    /// <summary>
    /// Clears out old database objects before the versioning work starts. Down is empty, so none of
    /// this is undone.
    /// </summary>
    [Migration(1)]
    public class AddOuPropertyVersion : IXMENEXMigration
    {
        public override void Up()
        {
            // Removes these specific worker and student records and their dependent rows by id,
            // through the private helpers below.
            DeleteWorker(2406000300000000569);
            DeleteWorker(2406000300000000623);
            DeleteStudent(2406000300000000623);
            // Every trigger the database reports is dropped, whichever dialect is in use.
            var names = Database.GetTriggerNames();
            foreach (var name in names)
            {
                Database.ExecuteNonQuery(string.Format("drop trigger {0}", name));
            }
            // Stored procedures are removed only on the non-Oracle path, and foreign keys only on
            // the Oracle path. Each constraint entry's Key and Value go to RemoveForeignKey as
            // given.
            if (!Helpers.IsOracleMigration(Database))
            {
                var procs = Database.GetProcedures();
                foreach (var proc in procs)
                {
                    Database.RemoveProcedure(proc);
                }
            }
            if (Helpers.IsOracleMigration(Database))
            {
                var constraints = Database.GetConstraintNames();
                foreach (var constraint in constraints)
                {
                    Database.RemoveForeignKey(constraint.Key, constraint.Value);
                }
            }
            var tables = Database.GetTables();
            foreach (var table in tables)
            {
                // StartsWith here is case-sensitive, so only table names reported with an
                // upper-case EXP_ prefix are removed.
                if (table.StartsWith("EXP_"))
                {
                    Database.RemoveTable(table);
                }
            }
            AddVersion("OU_PROPERTY");
        }

        public override void Down()
        {
        }

        /// <summary>
        /// Deletes run in list order. Rows tied to the student's person go first, then rows keyed
        /// by student_id. Child tables come before their parents, for example
        /// student_in_class_group before student_in_class and in_order_properties before
        /// student_to_order. The student row itself goes last.
        /// </summary>
        private void DeleteStudent(long studentId)
        {
            var list = new List<string>
                {
                    "delete from person_document where person_id in (select s.person_id from student s where s.id={0})",
                    "delete from medical_insurance m where m.person_id in (select s.person_id from student s where s.id={0})",
                    "delete from address a where a.person_id in (select s.person_id from student s where s.id={0})",
                    "delete from contact c where c.person_id in (select s.person_id from student s where s.id={0})",

                    "delete from parent p where p.student_id = {0}",
                    "delete from out_class_activity o where o.student_id = {0}",
                    "delete from achievement o where o.student_id = {0}",
                    "delete from award o where o.student_id = {0}",
                    "delete from foreign_marks o where o.student_id = {0}",
                    "delete from out_class_activity o where o.student_id = {0}",
                    "delete from physical_data p where p.student_id = {0}",
                    "update student s set s.person_id = null where s.id = {0}",
                    "delete from person where id in (select s.person_id from student s where s.id={0})",

                    "delete from xmlproperties x where x.student_id = {0}",
                    "delete from student_in_ou sio where sio.student_id = {0}",
                    "delete from student_mark sm where sm.student_id = {0}",

                    "delete from student_in_parallel t where t.student_id={0}",

                    "delete from student_in_class_group a where a.student_in_class_id in (select id from student_in_class where student_id={0})",
                    "delete from student_in_class sic where sic.student_id = {0}",

                    "delete from in_order_properties a where a.id in (select id from student_to_order where student_id={0})",
                    "delete from student_to_order t where t.student_id={0}",
                    
                    "delete from student where id={0}",
                };
            ExecuteQueryListWithParam(list, studentId);
        }

        /// <summary>
        /// Same pattern as DeleteStudent for a worker: person-linked rows, then the person, then
        /// rows keyed by worker_id, with in_order_properties cleared before worker_to_order and the
        /// worker row last.
        /// </summary>
        private void DeleteWorker(long workerId)
        {
            var list = new List<string>
                {
                    "delete from person_document where person_id in (select w.person_id from worker w where w.id={0})",
                    "delete from medical_insurance m where m.person_id in (select w.person_id from worker w where w.id={0})",
                    "delete from address a where a.person_id in (select w.person_id from worker w where w.id={0})",
                    "delete from family_member f where f.person_id in (select w.person_id from worker w where w.id={0})",
                    "delete from contact c where c.person_id in (select w.person_id from worker w where w.id={0})",
                    "update worker w set w.person_id = null where w.id = {0}",
                    "delete from person where id in (select w.person_id from worker w where w.id={0})",
                    
                    "delete from worker_award where worker_id={0}",
                    "delete from attestation where worker_id={0}",
                    "delete from class_master where worker_id={0}",
                    "delete from education_document where worker_id={0}",
                    "delete from military_registration where worker_id={0}",
                    "delete from occupation where worker_id={0}",
                    "delete from part_time_studying where worker_id={0}",
                    "delete from qualification_upgrade where worker_id={0}",
                    "delete from retraining where worker_id={0}",
                    "delete from social_privilege where worker_id={0}",
                    "delete from stavka where worker_id={0}",
                    "delete from stazh where worker_id={0}",

                    "delete from subject_teacher where worker_id={0}",
                    "delete from subject_teacher where worker_id={0}",
                    "delete from vacation where worker_id={0}",
                    "delete from worker_bonus where worker_id={0}",
                    "delete from worker_to_subject where worker_id={0}",
                    "delete from in_order_properties a where a.id in (select id from worker_to_order where worker_id={0})",
                    "delete from worker_to_order t where t.worker_id={0}",
                    "delete from worker where id={0}",
                };
            ExecuteQueryListWithParam(list, workerId);

        }

        /// <summary>
        /// Substitutes the id for {0} in each query and runs the queries one by one in list order.
        /// For example, "delete from worker where id={0}" with id 7 becomes "delete from worker
        /// where id=7".
        /// </summary>
        private void ExecuteQueryListWithParam(IList<string> list, long objectId)
        {
            foreach (var query in list)
            {
                var qstr = string.Format(query, objectId);
                Database.ExecuteNonQuery(qstr);
            }
        }

    }

    /// <summary>
    /// Adds VERSION to School_Class. Down removes it again.
    /// </summary>
    [Migration(2)]
    public class AddSchoolClassVersion : IXMENEXMigration
    {
        public override void Up()
        {
            AddVersion("School_Class");
        }

        public override void Down()
        {
            RemoveVersion("School_Class");
        }
    }

    /// <summary>
    /// Creates the role, privilege and user tables with their foreign keys, installs id-filling
    /// triggers, then seeds default roles, privileges and users.
    /// </summary>
    [Migration(3)]
    public class AddRolesAndUsers : IXMENEXMigration
    { 
        public override void Up()
        {
            Database.AddTable("roles", new Column("id", typeof(long), ColumnProperties.PrimaryKey),
                                       new Column("role_name", typeof(string), 70, ColumnProperties.NotNull),
                                       new Column("description", typeof(string), 70),
                                       new Column("is_default", typeof(bool), ColumnProperties.NotNull));

            Database.AddTable("role_to_privilege", new Column("Id", typeof(long), ColumnProperties.PrimaryKey),
                                                  new Column("role_id", typeof(long), ColumnProperties.NotNull),
                                                  new Column("privilege", typeof(byte), ColumnProperties.NotNull));

            Database.AddTable("users", new Column("id", typeof(long), ColumnProperties.PrimaryKey),
                                       new Column("user_name", typeof(string), 70),
                                       new Column("description", typeof(string), 70));
 
            Database.AddTable("user_to_role", new Column("Id", typeof(long), ColumnProperties.PrimaryKey),
                                             new Column("user_id", typeof(long), ColumnProperties.NotNull),
                                             new Column("role_id", typeof(long), ColumnProperties.NotNull));

            Database.AddForeignKey("user_to_role", "user_id", "users");
            Database.AddForeignKey("user_to_role", "role_id", "roles");
            Database.AddForeignKey("role_to_privilege", "role_id", "roles");
            CommitChanges();

            // Each dialect's trigger sets ID from hibernate_sequence only when an insert leaves it
            // null, so explicit ids still work.
            var sql = Helpers.IsOracleMigration(Database) ?
            "create or replace trigger BI_{0} before insert on {0} for each row begin if :new.id is null then select hibernate_sequence.nextval into :new.id from dual; end if; end;"
             :
              @"CREATE OR ALTER TRIGGER BI_{0} FOR {0}
                        ACTIVE BEFORE INSERT POSITION 0
                    AS BEGIN 
                        IF (NEW.ID IS NULL) THEN NEW.ID = GEN_ID(HIBERNATE_SEQUENCE,1);
                    END"
            ;

            // Triggers go only on the two link tables, because their seed inserts below give no
            // id. Roles and users are inserted with explicit ids.
            foreach (var t in new[] { "user_to_role", "role_to_privilege" })
            {
                Database.ExecuteNonQuery(string.Format(sql, t));
            }
            CommitChanges();

            var defaultRoles = new List<string[]>
                {
                    new[] { "id = 1", "role_name = 'FreeUser'", "description = 'Роль по умолчанию'", "is_default = 1"},
                    new[] { "id = 2", "role_name = 'Teacher'", "description = 'Учитель'", "is_default = 1" },
                    new[] { "id = 3", "role_name = 'Классный руководитель'", "description = 'Классный руководитель'", "is_default = 1" }
                };
            InsertValuesIntoTable("roles", defaultRoles);
            // Role 1 gets 7 privilege rows, role 2 gets 4 and role 3 gets 6, so 17 rows are
            // inserted in all.
            var connectRolesWithPrivileges = new Dictionary<int, int[]>
                {
                    {1, new[] {1, 2, 3, 18, 22, 24, 35}},
                    {2, new[] {5, 6, 14, 15}},
                    {3, new[] {8, 10, 11, 13, 44, 45}}
                };
            foreach (var ids in connectRolesWithPrivileges)
            {
                foreach (var privilege in ids.Value)
                {
                    // Each entry is a "column = value" pair. ID is left out, so the BI_ trigger
                    // supplies it.
                    Database.Insert("role_to_privilege", new[] { "role_id = " + ids.Key, "privilege = " + privilege });
                }
            }
            var defaultUsers = new List<string[]>
                {
                    new[] { "id = 1", "user_name = 'Admin'", "description = 'admin'"},
                    new[] { "id = 2", "user_name = 'test'", "description = 'test'" }
                };
            InsertValuesIntoTable("users", defaultUsers);
            // Only user 2 is linked to a role here, to role 1. User 1 gets no role row.
            var connectUsersWithRoles = new Dictionary<int, int[]>
                {
                    {2, new[] {1}}
                };
            foreach (var ids in connectUsersWithRoles)
            {
                foreach (var roleId in ids.Value)
                {
                    Database.Insert("USER_TO_ROLE", new[] { "user_id = " + ids.Key, "role_id = " + roleId });
                }
            }

            // VERSION is added after seeding, so the seeded rows get the default 0.
            AddVersion("users");
            AddVersion("roles");
           
        }

        /// <summary>
        /// Inserts each "column = value" array as one row, in list order.
        /// </summary>
        private void InsertValuesIntoTable(string tableName, IEnumerable<string[]> defaultRoles)
        {
            foreach (var defaultRole in defaultRoles)
            {
                Database.Insert(tableName, defaultRole);
            }
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Turns the numeric data_type codes of ou_property_type into text in a new 2000-character
    /// data_type column, and adds Data_Measure.
    /// </summary>
    [Migration(4)]
    public class ModifyPropertyType : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("ou_property_type", "Data_Measure", typeof(string), 20);
            // The old column is renamed rather than dropped, so the update below can still read
            // the codes.
            Database.RenameColumn("ou_property_type", "data_type", "data_type_old");
            Database.AddColumn("ou_property_type", "data_type", typeof(string), 2000);
            Database.Commit();
            Database.BeginTransaction();

            // The values already contain surrounding single quotes, so each one goes into the SQL
            // as a ready string literal.
            var property = new Dictionary<int, string>
                  {
                      { 0,"'да|нет'" },//"check box"
                      { 1,"'int'" },//"integer"
                      { 2,"'double'" },//"decimal"
                      { 3,"'string'" } ,//"nvarchar"
                      { 4,"'double?'" },
                      { 100,"'дерево|кирпич|панель'" },
                      { 101,"'централизованное|собственная котельная|собственная электробойлерная|печное'" },
                      { 102,"'собственная|частная охранная структура|вневедомственная охрана УВД'" }
                  };

            // For example, rows with data_type_old 2 get data_type 'double'. Rows whose code is
            // not among the 8 keys keep a NULL data_type, and their old code is gone once the next
            // line drops the column.
            foreach (var conform in property)
            {
                Database.ExecuteNonQuery(
                    string.Format("update {0} set data_type = {1} where data_type_old = {2}",
                    ("ou_property_type"), conform.Value, conform.Key));
            }
            Database.RemoveColumn("ou_property_type", "data_type_old");

        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Replaces school_class.type_id with a byte class_type, then copies class_type into
    /// student_in_class and fills its new study_type column.
    /// </summary>
    [Migration(5)]
    public class StudentInClassAndSchoolClassChanges : IXMENEXMigration
    {
        public override void Up()
        {
            // Maps each type_id to a class_type. For example, 15 becomes 0, 16 becomes 12 and 17
            // becomes 11. A type_id not listed leaves class_type NULL.
            var conformTypes = new Dictionary<int, int>
            {
                {15,0},
                {5,1},
                {6,2},
                {7,3},
                {8,4},
                {9,5},
                {10,6},
                {11,7},
                {12,8},
                {13,9},
                {14,10},
                {16,12},
                {17,11}
            };


            Database.AddColumn("school_class", "class_type", typeof (byte));
            Database.Commit();
            Database.BeginTransaction();
            //заполнение class_type в таблице school_class
            foreach (var conform in conformTypes)
            {
                // One update runs per pair. The column was committed just before, so the updates
                // can write to it.
                Database.ExecuteNonQuery(
                    string.Format("update {0} set class_type = {1} where type_id = {2}",
                    ("school_class"), conform.Value, conform.Key));
            }
                Database.Commit();
            Database.BeginTransaction();

            // type_id is dropped only after every mapping has been applied, because those updates
            // need it.
            Database.RemoveColumn("school_class", "type_id");
            Database.AddColumn("student_in_class", "class_type", typeof(byte));
            Database.AddColumn("student_in_class", "study_type", typeof (byte));
            Database.Commit();
            Database.BeginTransaction();

            // Every student_in_class row takes the class_type of its school_class via
            // school_class_id. A row whose class is missing gets NULL.
            Database.ExecuteNonQuery("update Student_In_Class sic set sic.Class_type = (select sc.class_type \r\n" +
                                     "                  from school_class sc where sic.school_class_id = sc.id)");

            // This update and the three after it set study_type 0 to 3 from four study_type_id
            // values. Each links the student to a parallel in the same study year as the class's
            // study plan. A row that matches more than one value keeps the one from the later
            // update, and a row that matches none stays NULL.
            Database.ExecuteNonQuery("update Student_In_Class t set t.Study_Type = 0 where t.id in (select sic.id \r\n" +
                                     "                  from school_class sc, student_in_class sic, student_in_parallel sip, parallel p, study_year sy, study_plan sp\r\n" +
                                     "                  where sc.id=sic.school_class_id and sc.study_plan_id = sp.id and sip.parallel_id = p.id and p.year_id = sy.id\r\n" +
                                     "                  and sp.study_year_id = sy.id and sic.student_id = sip.student_id and sip.study_type_id = 2951)");
            Database.ExecuteNonQuery("update Student_In_Class t set t.Study_Type = 1 where t.id in (select sic.id \r\n" +
                                     "                  from school_class sc, student_in_class sic, student_in_parallel sip, parallel p, study_year sy, study_plan sp\r\n" +
                                     "                  where sc.id=sic.school_class_id and sc.study_plan_id = sp.id and sip.parallel_id = p.id and p.year_id = sy.id\r\n" +
                                     "                  and sp.study_year_id = sy.id and sic.student_id = sip.student_id and sip.study_type_id = 2952)");
            Database.ExecuteNonQuery("update Student_In_Class t set t.Study_Type = 2 where t.id in (select sic.id \r\n" +
                                     "                  from school_class sc, student_in_class sic, student_in_parallel sip, parallel p, study_year sy, study_plan sp\r\n" +
                                     "                  where sc.id=sic.school_class_id and sc.study_plan_id = sp.id and sip.parallel_id = p.id and p.year_id = sy.id\r\n" +
                                     "                  and sp.study_year_id = sy.id and sic.student_id = sip.student_id and sip.study_type_id = 2953)");
            Database.ExecuteNonQuery("update Student_In_Class t set t.Study_Type = 3 where t.id in (select sic.id \r\n" +
                                     "                  from school_class sc, student_in_class sic, student_in_parallel sip, parallel p, study_year sy, study_plan sp\r\n" +
                                     "                  where sc.id=sic.school_class_id and sc.study_plan_id = sp.id and sip.parallel_id = p.id and p.year_id = sy.id\r\n" +
                                     "                  and sp.study_year_id = sy.id and sic.student_id = sip.student_id and sip.study_type_id = 2958)");
        }

        public override void Down()
        {
        }
    }
}
