/*
 * Database migrations 85 through 105, each a class whose Migration attribute number sets its place
 * in the sequence and whose Up method changes schema or data through the inherited Database
 * object. Many steps branch on Helpers.IsOracleMigration, IsOuDatabase or IsMuoDatabase, so one
 * migration does different work, or none, depending on the kind of database. Several data fixes
 * follow one pattern: read groups of duplicate rows, keep the row with the highest Id, repoint
 * references to it and delete the rest. Where later statements need a newly created table or
 * column, CommitChanges is called first. No migration here has a Down step, and the classes share
 * no state beyond the database itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(85)]
    public class AddUpdateQueueItemTable : IXMENEXMigration
    {
        public override void Up()
        {
            // Only non-Oracle databases get this table; on Oracle the migration makes no change.
            if (!Helpers.IsOracleMigration(Database)) {
                Database.AddTable("Update_Queue_Item",
                new Column("Id", typeof(long), ColumnProperties.PrimaryKey),
                new Column("File_Name", typeof(string), 256),
                new Column("Sender", typeof(string), 30),
                new Column("Enqueue_Time", typeof(DateTime)),
                new Column("Recieving_Time", typeof(DateTime)),
                new Column("Recieved_Time", typeof(DateTime)));
                // The Errors column is added with a raw ALTER statement once the table exists, so
                // its varchar(10000) type goes to the database as written rather than through a
                // Column definition.
                Database.ExecuteNonQuery("alter table Update_Queue_Item add Errors varchar(10000)");
            }
        }

        public override void Down()
        {
        }
    }

    [Migration(86)]
    public class AddFKinVacation : IXMENEXMigration
    {
        public override void Up()
        {
            if (!Helpers.IsOracleMigration(Database))
            {
                // Links VACATION.VACATION_ORDER_ID to ORDER_INFO.ID on non-Oracle databases;
                // existing VACATION rows must already point at real ORDER_INFO ids, or the
                // database rejects the constraint.
                Database.AddForeignKey("VACATION", "VACATION_ORDER_ID", "ORDER_INFO", "ID");
            }
        }

        public override void Down()
        {
        }
    }

    [Migration(87)]
    public class FixMarkDoubles : IXMENEXMigration
    {
        /// <summary>
        /// Runs two passes on OU databases. The first merges duplicate mark types per lesson and
        /// standard type. The second removes duplicate student marks per student and mark type. The
        /// order matters: merging mark types in the first pass can give a student two marks on the
        /// same surviving type, which the second pass then removes.
        /// </summary>
        public override void Up()
        {
            if (Helpers.IsOuDatabase(Database)) {
                // Finds every (lesson_id, standard_mark_type_id) pair with more than one mark_type
                // row, ignoring standard ids of 255 and above. Column 0 is the count, so the ids
                // are read from columns 1 and 2.
                Helpers.ExecuteAndReadQuery(Database,
                    @"select count(mt.id), mt.lesson_id, mt.standard_mark_type_id from mark_type mt
                                            where mt.standard_mark_type_id < 255
                                            group by mt.lesson_id, mt.standard_mark_type_id
                                            having count(mt.id) >1
                                            order by 1, 2, 3", r => {
                        var lessonId = Helpers.GetInt64(r, 1);
                        var standardMarkTypeId = Helpers.GetInt64(r, 2);
                        // Ids come back newest first, so index 0 is the row that is kept.
                        var markTypes = Helpers.ExecuteAndReadQuery(Database,
                            string.Format("select Id from mark_type mt where mt.lesson_id = {0} and mt.standard_mark_type_id = {1} order by mt.id desc", lessonId, standardMarkTypeId),
                            r2 => new {Id = r2.GetInt64(0)}).ToList();
                        // For example, ids 15, 12 and 10 keep 15 and give the list "12, 10".
                        // Student marks on 12 or 10 are moved to 15 before 12 and 10 are deleted,
                        // so no student_mark is left pointing at a removed mark type.
                        if (markTypes.Count > 1) {
                            var goodId = markTypes[0].Id;
                            var deletedIds = markTypes.Skip(1).Select(arg => arg.Id).ToList();
                            var delIdsStrs = deletedIds.Select(arg => arg.ToString()).ToArray();
                            Helpers.ExecuteNonQuery(Database, "update student_mark sm set sm.mark_type_id = {0} where sm.mark_type_id in ({1})", goodId, string.Join(", ", delIdsStrs));
                            Helpers.ExecuteNonQuery(Database, "delete from mark_type mt where mt.Id in ({0})", string.Join(", ", delIdsStrs));
                        }
                    });
                // The second pass groups student marks by student and mark type; column 3 holds
                // mt.id, which is the mark type the marks belong to.
                Helpers.ExecuteAndReadQuery(Database,
                    @"select count(sm.mark_type_id), sm.student_id, mt.lesson_id, mt.id from student_mark sm, mark_type mt
                    where sm.mark_type_id = mt.id and mt.standard_mark_type_id < 255
                    group by student_id, mt.lesson_id, mt.id
                    having count(sm.mark_type_id) >1", r => {
                        var studentId = Helpers.GetInt64(r, 1);
                        var markTypeId = Helpers.GetInt64(r, 3);
                        // The student's marks on that type are read newest first, so the first Id
                        // survives.
                        var ids = Helpers.ExecuteAndReadQuery(Database,
                            string.Format(@"select sm.id from student_mark sm
                                            where sm.student_id = {0} and sm.mark_type_id = {1}
                                            order by 1 desc", studentId, markTypeId),
                            r2 => new {Id = Helpers.GetInt64(r2, 0)}).ToList();

                        // Every Id after the first is deleted; for marks 40, 33 and 21 the
                        // statement becomes "delete ... in (33, 21)".
                        if (ids.Count > 1) {
                            var marks1 = ids.Skip(1).Select(arg => arg.Id).ToList();
                            var deletedMarksIds = marks1.Select(arg => arg.ToString()).ToArray();
                            Helpers.ExecuteNonQuery(Database, "delete from student_mark sm where sm.Id in ({0})", string.Join(", ", deletedMarksIds));
                        }
                    });
            }
        }

        public override void Down()
        {
        }
    }

    [Migration(88)]
    public class FixLeaveOuOrderInSio : IXMENEXMigration
    {
        public override void Up()
        {
            // Fills in a missing leave order on student_in_ou. The query matches order_info rows
            // with order_type 4 that are not cancelled and are already set as order_out_id on the
            // student's student_in_class row. It requires the student to have a student_in_ou row
            // with no order_out_id, and it skips orders that some student_in_ou row already
            // references.
            if (Helpers.IsOuDatabase(Database))
            {
                Helpers.ExecuteAndReadQuery(Database,
                                            @"select i.id, i.order_date, sic.order_out_id, sic.period_end_date, sio.id from order_info i, student_to_order s, student_in_class sic, student_in_ou sio where
                                            i.id = s.student_order_id and i.order_type = 4 and i.cancelled_by_id is null
                                            and sic.student_id = s.student_id and sic.order_out_id = i.id
                                            and sio.student_id = s.student_id and sio.order_out_id is null
                                            and not exists (
                                            select * from student_in_ou sio where sio.order_out_id = i.id)
                                            order by s.student_id
                                            ", r =>
                                                     {
                                                         // Only columns 0, 1 and 4 are read: the order id,
                                                         // its order_date and the open student_in_ou id.
                                                         var orderId = Helpers.GetInt64(r, 0);
                                                         var orderDate = Helpers.GetDateTime(r, 1);
                                                         var studentInOuId = Helpers.GetInt64(r, 4);
                                                         // The order date becomes the student_in_ou period
                                                         // end. GetFormattedDateTime turns it into a literal
                                                         // for the current database dialect, which is why the
                                                         // {1} placeholder has no quotes around it.
                                                         Helpers.ExecuteNonQuery(Database,
                                                                                 "update student_in_ou sio set order_out_id = {0}, period_end_date = {1} where sio.id = {2}",
                                                                                 orderId, Database.GetFormattedDateTime(orderDate), studentInOuId);
                                                     });    
            }
        }

        public override void Down()
        {
        }
    }

    [Migration(89)]
    public class FederalPlansFix : IXMENEXMigration
    {
        public override void Up()
        {
            // Deletes three group_in_federal_plan rows by fixed Id on every kind of database; a
            // delete that matches no row changes nothing and does not fail.
            Database.ExecuteNonQuery("delete from group_in_federal_plan gifp where gifp.Id = 2845");
            Database.ExecuteNonQuery("delete from group_in_federal_plan gifp where gifp.Id = 2570");
            Database.ExecuteNonQuery("delete from group_in_federal_plan gifp where gifp.Id = 2673");
        }

        public override void Down()
        {
        }
    }

    [Migration(90)]
    public class AddOsh1Property : IXMENEXMigration
    {
        public override void Up()
        {
            // Convert.ToInt32 accepts whichever numeric type the provider returns for count(1).
            // The inserts below run only when the ou table has at least one row.
            var ou_cnt = Convert.ToInt32(Database.ExecuteScalar("select count(1) from ou"));
            if (ou_cnt > 0)
            {
                // Adds three property types with fixed ids 3115 to 3117 under parent folder 2924;
                // the first uses PROPERTY_TYPE 0 and the other two use 1.
                Database.ExecuteNonQuery("insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,PROPERTY_TYPE) values (3115,'Имеется ли в общеобразовательном учреждении: логопедический кабинет',2924 ,0)");
                Database.ExecuteNonQuery("insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,PROPERTY_TYPE) values (3116,'Численность обучающихся образовательного учреждения, занимающихся в нем',2924 ,1)");
                Database.ExecuteNonQuery("insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,PROPERTY_TYPE) values (3117,'Численность обучающихся ОУ, посещающих занятия в логопедических кабинетах, организованных в других ОУ',2924 ,1)");
            }

        }

        public override void Down()
        {
        }
    }

    [Migration(91)]
    public class SecurityKeySize : IXMENEXMigration
    {
        public override void Up()
        {
            // Resizes the key columns of SECURITY_KEY on every database to 512 and 2000; the
            // EXP_SECURITY_KEY copies are resized to the same sizes only on non-Oracle databases.
            Database.ChangeColumn("SECURITY_KEY", "PUBLIC_KEY", 512);
            Database.ChangeColumn("SECURITY_KEY", "PRIVATE_KEY", 2000);
            if (!Helpers.IsOracleMigration(Database))
            {
                Database.ChangeColumn("EXP_SECURITY_KEY", "PUBLIC_KEY", 512);
                Database.ChangeColumn("EXP_SECURITY_KEY", "PRIVATE_KEY", 2000);
            }
        }

        public override void Down()
        {
        }
    }
    
    [Migration(92)]
    public class AddPrivilegesForAudit : IXMENEXMigration
    {
        /// <summary>
        /// Up is empty, so this migration makes no database change.
        /// </summary>
        public override void Up()
        {
        }

        public override void Down()
        {
        }
    }

    [Migration(93)]
    public class DropTriggersFromSecurityKey : IXMENEXMigration
    {
        public override void Up()
        {
            if (!Helpers.IsOracleMigration(Database))
            {
                // On non-Oracle databases, the three triggers named in the list are dropped one at
                // a time, in list order.
                var query = new List<string> {"MAI_SECURITY_KEY", "MAU_SECURITY_KEY", "MAD_SECURITY_KEY"};
                foreach (var item in query)
                {
                    Database.ExecuteNonQuery(string.Format("drop trigger {0}", item));
                }
            }
        }

        public override void Down()
        {
        }
    }

    [Migration(94)]
    public class WebUserCreator : IXMENEXMigration
    {
        public override void Up()
        {
            // Runs only on Oracle. It creates WEB_USERS with a unique USER_NAME and a foreign key
            // to APPLICATION_SERVER, then moves matching users into it. CommitChanges comes before
            // the data step so that the new table and its constraints exist when rows are
            // inserted.
            if (Helpers.IsOracleMigration(Database))
            {
                Database.AddTable("WEB_USERS",
                    new Column("ID", typeof(long), ColumnProperties.PrimaryKey),
                    new Column("USER_NAME", typeof(string), 70, ColumnProperties.NotNull),
                    new Column("EMAIL", typeof(string), 100),
                    new Column("PHONE", typeof(string), 100),
                    new Column("APPLICATION_SERVER_ID", typeof(long)),
                    new Column("USER_GUID", typeof(string), 70),
                    new Column("VERSION", typeof(long), 8, ColumnProperties.NotNull, 0));
                Database.AddForeignKey("WEB_USERS", "APPLICATION_SERVER_ID", "APPLICATION_SERVER");
                Database.AddUniqueConstraint("UNQ_WEB_USER", "WEB_USERS", "USER_NAME");
                CommitChanges();
                // Selects users whose names start with "muo" on application server 221.
                Helpers.ExecuteAndReadQuery(Database,
                    @"select u.user_name, u.Id from users u where u.user_name like 'muo%' and u.application_server_id = 221", reader =>
                    {
                        // The do/while handles the row the reader is on first and then calls Read
                        // until no rows remain.
                        do
                        {
                            var userName = reader.GetString(0);
                            var id = Helpers.GetInt64(reader, 1);
                            // Takes the two characters after the "muo" prefix, so names must be at
                            // least five characters long. For "muoXY1" the result is "XY", and the
                            // lookup below searches for the code "XYRONO".
                            var okrug = userName.Substring(3, 2);
                            // ExecuteScalar<long> parses the result with long.Parse. Single quotes
                            // are doubled so that the value stays inside the SQL string literal.
                            var appServId = Helpers.ExecuteScalar<long>(Database,
                                "select id from application_server where code = '{0}RONO'", long.Parse, okrug.Replace("'", "''"));
                            // One new GUID links the two tables. The web_users row keeps the
                            // original user name plus the GUID, and the users row is renamed to
                            // the GUID.
                            var guid = Guid.NewGuid();
                            // The id comes from the expression that GenIdExpression returns for
                            // HIBERNATE_SEQUENCE, placed unquoted into the SQL. A repeated user
                            // name breaks the UNQ_WEB_USER constraint.
                            Helpers.ExecuteNonQuery(Database,
                                @"insert into web_users (id, user_name, application_server_id, user_guid) 
                                    values ({0}, '{1}', {2}, '{3}')",
                                Database.GenIdExpression("HIBERNATE_SEQUENCE"), userName.Replace("'", "''"), appServId,
                                guid.ToString());
                            Helpers.ExecuteNonQuery(Database,
                                "update users set user_name = '{0}' where id = {1}", guid.ToString(), id);
                        } while (reader.Read());
                    });
            }
        }

        public override void Down()
        {
        }
    }

    [Migration(95)]
    public class AddStudentXmlCardPrivileges : IXMENEXMigration
    {
        public override void Up()
        {
            // Passes one fixed privilege id to the base-class AddPrivilegesToAdmin.
            AddPrivilegesToAdmin(999998L);
        }

        public override void Down()
        {
        }
    }
    [Migration(96)]
    public class AddMuoPrivilages : IXMENEXMigration
    {
        public override void Up()
        {
            // Passes three fixed privilege ids to the same base-class helper in one call.
            AddPrivilegesToAdmin(100003L,100004L,100005L);
        }

        public override void Down()
        {
        }
    }

    [Migration(97)]
    public class AddIsBlockedToWebUser : IXMENEXMigration
    {
        public override void Up()
        {
            // Checks for Oracle because WEB_USERS was created only on Oracle in migration 94. The
            // new column is a not-null flag that defaults to 0.
            if (Helpers.IsOracleMigration(Database))
            {
                Database.AddColumn("WEB_USERS", "IS_BLOCKED", typeof(bool), 1, ColumnProperties.NotNull, 0);
            }
        }

        public override void Down()
        {
        }
    }

    [Migration(98)]
    public class AdminToWebUser : IXMENEXMigration
    {
        public override void Up()
        {
            if (Helpers.IsOracleMigration(Database))
            {
                // Inserts one web_users row on Oracle with server id 221 and the same literal as
                // both user_name and user_guid; a second run would hit the unique USER_NAME
                // constraint.
                Helpers.ExecuteNonQuery(Database,
                                @"insert into web_users (id, user_name, application_server_id, user_guid) 
                                    values ({0}, '{1}', {2}, '{3}')",
                                Database.GenIdExpression("HIBERNATE_SEQUENCE"), "Администратор", 221,
                                "Администратор");
            }
        }

        public override void Down()
        {
        }
    }

    [Migration(99)]
    public class AddColumnsToAppServer : IXMENEXMigration
    {
        public override void Up()
        {
            // The three columns are added to application_server on every database; the
            // exp_application_server copies get them only on non-Oracle databases.
            Database.AddColumn("application_server", "group_code", typeof(string), 42);
            Database.AddColumn("application_server", "is_master", typeof(bool));
            Database.AddColumn("application_server", "need_extract", typeof(bool));

            if (!Helpers.IsOracleMigration(Database))
            {
                Database.AddColumn("exp_application_server", "group_code", typeof(string), 42);
                Database.AddColumn("exp_application_server", "is_master", typeof(bool));
                Database.AddColumn("exp_application_server", "need_extract", typeof(bool));
            }
        }

        public override void Down()
        {
        }
    }
    [Migration(100)]
    public class FixSchoolClassesPeriodBeginDate : IXMENEXMigration
    {
        public override void Up()
        {
            if (Helpers.IsOuDatabase(Database))
            {
                // Placeholders {0} and {1} are left unquoted because GetFormattedDateTime supplies
                // complete dialect literals; {2} is quoted because YEAR_NUMBER is compared as
                // text.
                const string query =
                   @"update SCHOOL_CLASS sc set sc.PERIOD_BEGIN_DATE={0}, sc.PERIOD_END_DATE={1}
where sc.ID in (select s.ID from SCHOOL_CLASS s, STUDY_PLAN sp, STUDY_YEAR sy where s.STUDY_PLAN_ID=sp.ID and sp.STUDY_YEAR_ID=sy.ID and sy.YEAR_NUMBER='{2}')";

                // Sets the same fixed begin and end timestamps on every school class whose study
                // plan belongs to the study year with that year text; the begin time is one second
                // after midnight and the end time is one second before midnight.
                string res1 = string.Format(query, Database.GetFormattedDateTime(
                    new DateTime(2009, 08, 21, 0, 0, 1)), Database.GetFormattedDateTime(
                        new DateTime(2010, 08, 20, 23, 59, 59)), "2009");

                Database.ExecuteNonQuery(res1);
            }
        }

        public override void Down()
        {
        }
    }
    [Migration(101)]
    public class RemoveNonUniqueSchoolPreparations : IXMENEXMigration
    {
        public override void Up()
        {
            if (Helpers.IsOuDatabase(Database))
            {
                // Reads every SCHOOL_PREPARATION row into memory and groups the rows by (OuId,
                // StudyYearId). In each group the ids are sorted descending and the first is
                // skipped, so the highest Id survives. For a group with ids 4, 9 and 7 this yields
                // "7" and "4". Aggregate then flattens all groups into one list.
                var ids = Helpers.ExecuteAndReadQuery(Database,
                                                     @"select sp.ID, sp.OU_ID, sp.STUDY_YEAR_ID from SCHOOL_PREPARATION sp", r => new
                                                                                                                                             {
                                                                                                                                                 Id = r.GetInt64(0),
                                                                                                                                                 OuId = r.GetInt64(1),
                                                                                                                                                 StudyYearId = r.GetInt64(2)
                                                                                                                                             })
                                     
                                    .GroupBy(t => new
                                                      {
                                                          t.OuId, t.StudyYearId
                                                      })
                                    .Select(t => t.Select(s => s.Id)
                                                  .OrderByDescending(s => s)
                                                  .Select(s => s.ToString()).Skip(1))
                                    .Aggregate(new List<string>(), (r, n) => { r.AddRange(n); return r; })
                                    .ToArray();
                // With no duplicates the list is empty, and the delete is skipped rather than
                // issued with an empty IN clause.
                if (ids.Length > 0)
                {
                    var query = string.Format(@"delete from SCHOOL_PREPARATION where ID in ({0})",
                                               String.Join(",", ids));
                    Database.ExecuteNonQuery(query);
                }
            }
        }

        public override void Down()
        {
        }
    }

    [Migration(102)]
    public class AddOuPropertyForReports2009 : IXMENEXMigration
    {
        public override void Up()
        {
            // Triggers are switched off for all the inserts and updates below and switched back on
            // at the end of Up.
            Helpers.EnableTriggers(Database, false);
            var ou_cnt = Convert.ToInt32(Database.ExecuteScalar("select count(1) from ou"));
            // Everything below, including the new ORDERBY column, happens only when the ou table
            // has rows; a database with no ou rows does not get the column.
            if (ou_cnt > 0)
            {
                // Adds property types with fixed ids 200 to 209 under parent folders 2, 17, 16 and
                // 9, with PROPERTY_TYPE 0 or 1 as given.
                Helpers.ExecuteNonQuery(Database,
                    @"insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,PROPERTY_TYPE)
                values ({0},'{1}',{2},{3})", 200, "Число зданий и сооружений", 2, 1);
                Helpers.ExecuteNonQuery(Database,
                    @"insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,PROPERTY_TYPE)
                values ({0},'{1}',{2},{3})", 201, "Число учебных зданий", 2, 1);
                Helpers.ExecuteNonQuery(Database,
                    @"insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,PROPERTY_TYPE)
                values ({0},'{1}',{2},{3})", 202, "Количество учебных зданий, требующих капитального ремона", 2, 1);
                Helpers.ExecuteNonQuery(Database,
                    @"insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,PROPERTY_TYPE)
                values ({0},'{1}',{2},{3})", 203, "Количество учебных зданий в аварийном состоянии", 2, 1);
                Helpers.ExecuteNonQuery(Database,
                    @"insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,PROPERTY_TYPE)
                values ({0},'{1}',{2},{3})", 204, "Количество автотранспортных средств, предназначенных для хозяйственных нужд", 17, 1);
                Helpers.ExecuteNonQuery(Database,
                    @"insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,PROPERTY_TYPE)
                values ({0},'{1}',{2},{3})", 205, "Количество автомобилей для учебных целей", 17, 1);
                Helpers.ExecuteNonQuery(Database,
                    @"insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,PROPERTY_TYPE)
                values ({0},'{1}',{2},{3})", 206, "Имеет ли учреждение дымовые извещатели", 16, 0);
                Helpers.ExecuteNonQuery(Database,
                    @"insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,PROPERTY_TYPE)
                values ({0},'{1}',{2},{3})", 207, "Имеет ли учреждение пожарные краны и рукава", 16, 0);
                Helpers.ExecuteNonQuery(Database,
                    @"insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,PROPERTY_TYPE)
                values ({0},'{1}',{2},{3})", 208, "Количество сотрудников охраны", 16, 1);
                Helpers.ExecuteNonQuery(Database,
                    @"insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,PROPERTY_TYPE)
                values ({0},'{1}',{2},{3})", 209, "Наличие электронной библиотеки", 9, 0);

                Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set text = 'Из общего числа приобретено за последний год' where id=174");
                Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set PROPERTY_TYPE = 1 where id=115");
                // CommitChanges follows adding ORDERBY so that the column exists before the
                // updates that fill it.
                Database.AddColumn("OU_PROPERTY_TYPE","ORDERBY", typeof (int));
                CommitChanges();
                var folderQueries = Helpers.ExecuteAndReadQuery(Database,
                                                                "select Id from OU_PROPERTY_FOLDER order by Id",
                                                                r => new {Id = r.GetInt64(0)}).ToList();
                // Within each folder, property types are numbered 0, 1, 2 and so on in ascending
                // Id order. For example, types 150, 174 and 200 in one folder get ORDERBY 0, 1 and
                // 2.
                foreach (var folderQuery in folderQueries)
                {
                    var str = String.Format("select Id from OU_PROPERTY_TYPE ot where ot.parent_folder_id = {0} order by Id", folderQuery.Id);
                    var mss = Helpers.ExecuteAndReadQuery(Database,str,r=>new{oupId = r.GetInt64(0)}).ToList();
                    var cc = 0;
                    foreach (var ms in mss)
                    {
                        var queer = String.Format("update OU_PROPERTY_TYPE set ORDERBY = {0} where id={1}", cc, ms.oupId);
                        ++cc;
                        Database.ExecuteNonQuery(queer);
                    }
                }
                // These two fixed positions are set after the numbering loop; set earlier, the
                // loop would overwrite them.
                Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set orderby = 3 where id=174");
                Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set orderby = 16 where id=65");
            }
            Helpers.EnableTriggers(Database, true);
        }

        public override void Down()
        {
        }
    }

    [Migration(103)]
    public class AddReportTypes2009 : IXMENEXMigration
    {
        public override void Up()
        {
            // Report type ids 35 to 48 fit in a byte. Each pair becomes one DX_REPORT_TYPE row,
            // and this happens on every kind of database.
            var typesDict = new Dictionary<byte, string>
                                {
                                    {35, "ОШ-1"},
                                    {36, "РИК-76"},
                                    {37, "РИК-76 (интернаты)"},
                                    {38, "Д-8"},
                                    {39, "Д-12"},
                                    {40, "Д-7"},
                                    {41, "Д-9"},
                                    {42, "Д-6"},
                                    {43, "СВ-1"},
                                    {44, "Д-4"},
                                    {45, "Д-3"},
                                    {46, "РИК-83"},
                                    {47, "РИК-83 (сводный)"},
                                    {48, "РИК-83 (вечерние школы)"},
                                };
            foreach (var pair in typesDict)
            {
                var str = string.Format("insert into DX_REPORT_TYPE (ID, TEXT) values ({0}, '{1}')", pair.Key, pair.Value);
                Database.ExecuteNonQuery(str);
            }
        }

        public override void Down()
        {
        }
    }

    [Migration(104)]
    public class FixAppServCreateError : IXMENEXMigration
    {
        public override void Up()
        {
            // On non-Oracle databases, triggers are added to APPLICATION_SERVER first. The MUO and
            // OU branches are checked on their own, so a database that passes both checks runs
            // both steps.
            if (!Helpers.IsOracleMigration(Database))
            {
                Helpers.AddTriggers(Database, "APPLICATION_SERVER");
                if (Helpers.IsMuoDatabase(Database))
                {
                    SendOwnAppServersUp();
                }
                if (Helpers.IsOuDatabase(Database))
                {
                    ClearNeedExtractFlag();
                }
            }
        }

        /// <summary>
        /// Resets need_extract only on the database's own server row, which is the row whose id
        /// matches the security key holding a private key. The subquery sits after "=", so it must
        /// return at most one row.
        /// </summary>
        private void ClearNeedExtractFlag()
        {
            var query =
                @"update APPLICATION_SERVER a
set a.need_extract=0
where a.need_extract=1 and a.id=(select sk.application_server_id from security_key sk where sk.private_key is not null)";
            Database.ExecuteNonQuery(query);
        }

        /// <summary>
        /// Finds the own server as the owner of the security key that has a private key. It queues
        /// an UPDATE migration record for that server, with itself as actor and 221 as receiver. It
        /// then queues one such record for each APPLICATION_SERVER row whose APPLICATION_SERVER_ID
        /// is the own server.
        /// </summary>
        private void SendOwnAppServersUp()
        {
            var ownAppServerId = Convert.ToInt64(Database.ExecuteScalar("select sk.APPLICATION_SERVER_ID from SECURITY_KEY sk where sk.PRIVATE_KEY is not null"));
            Database.ExecuteNonQuery(String.Format(@"insert into MIGRATION_RECORD (RECORD_TABLE, RECORD_ID, ACTION_TYPE, ACTOR_ID, RECEIVER_ID)
values ('APPLICATION_SERVER', {0}, 'UPDATE', {1}, 221)", ownAppServerId, ownAppServerId));
            // Each child server id read here becomes RECORD_ID, while ACTOR_ID stays the own
            // server id.
            Helpers.ExecuteAndReadQuery(Database, String.Format("select a.ID from APPLICATION_SERVER a where a.APPLICATION_SERVER_ID = {0}", ownAppServerId), r =>
                                                                                                                                                                {
                                                                                                                                                                    var id = r.GetInt64(0);
                                                                                                                                                                    Database.ExecuteNonQuery(String.Format(@"insert into MIGRATION_RECORD (RECORD_TABLE, RECORD_ID, ACTION_TYPE, ACTOR_ID, RECEIVER_ID)
values ('APPLICATION_SERVER', {0}, 'UPDATE', {1}, 221)", id, ownAppServerId));
                                                                                                                                                                }
                );
        }

        public override void Down()
        {
        }
    }

    [Migration(105)]
    public class EgeStatistic : IXMENEXMigration
    {
        public override void Up()
        {
            // Creates EGE_STAT on every kind of database. AVERAGE is stored as a string of up to
            // 10 characters, and VERSION is a not-null long that defaults to 0.
            Database.AddTable("EGE_STAT",
                              new Column("ID", typeof(long), ColumnProperties.PrimaryKey),
                              new Column("EGE_SUBJECT_ID", typeof(long)),
                              new Column("PARTICIPANTS", typeof(int)), 
                              new Column("PASSED", typeof(int)),
                              new Column("AVERAGE", typeof(string), 10),
                              new Column("OU_ID", typeof(long)),
                              new Column("YEAR_ID", typeof(long)),
                              new Column("VERSION", typeof(long), 8, ColumnProperties.NotNull, 0));
            // The table is committed before the named foreign keys to EGESUBJECT, STUDY_YEAR and
            // OU are added.
            CommitChanges();

            Database.AddForeignKey("FK_EGE_STAT_TO_EGESUBJECT", "EGE_STAT", "EGE_SUBJECT_ID", "EGESUBJECT", "ID");
            Database.AddForeignKey("FK_EGE_STAT_TO_STUDY_YEAR", "EGE_STAT", "YEAR_ID", "STUDY_YEAR", "ID");
            Database.AddForeignKey("FK_EGE_STAT_TO_OU", "EGE_STAT", "OU_ID", "OU", "ID");
        }

        public override void Down()
        {
        }
    }

}
