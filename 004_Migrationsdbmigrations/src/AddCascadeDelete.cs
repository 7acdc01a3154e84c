/*
 * Migration 78 first removes a fixed set of order IDs from WORKER_TO_ORDER, from the order detail
 * tables and from base_order. It then deletes rows in those tables whose ID has no ORDER_INFO row.
 * Finally it adds an ON DELETE CASCADE foreign key from each table's ID to ORDER_INFO. Up calls
 * Del first and then CommitChanges, so the fixed-ID deletions are committed before the rest
 * starts. The cleanup and constraint statements run one by one, and a failure in any of them is
 * only logged. The orphan cleanup must come before the constraints, because adding a foreign key
 * checks the rows already in the table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Migrator.Framework;

namespace Migrations.db.migrations
{
    /// <summary>
    /// The Migration attribute gives this class version 78. The migrator applies migrations in
    /// ascending version order, so this one runs before the version 79 student fix in this folder.
    /// </summary>
    [Migration(78)]
    public class AddCascadeDelete : IXMENEXMigration
    {
        /// <summary>
        /// Up has three phases in a fixed order: targeted deletes in Del, then orphan deletes, then
        /// foreign keys. Only the Del phase can abort Up. Once the statement list starts, every
        /// entry is attempted whatever happened to the entries before it.
        /// </summary>
        public override void  Up()
        {
            // Del has no try/catch. If any of its deletes throws, the exception leaves Up before
            // the orphan cleanup or any constraint is attempted, and the migration fails.
            Del();
            // Called after Del and before the list below, so Del's deletions are committed on
            // their own. They do not depend on how the later statements turn out.
            CommitChanges();

            // Statements run in list order. The first delete finds stale WORKER_TO_ORDER rows
            // through ORD_WORKER rows that lack an ORDER_INFO parent, so it must run before
            // ORD_WORKER's own orphan delete; afterwards the subquery would find nothing.
            // ORD_CANCEL is cleaned twice: first by order_to_cancel_id, dropping cancel rows that
            // point at a missing order, then by its own ID like the other tables. Detail tables
            // are cleared before base_order, in the same order Del uses, and every table that gets
            // a constraint afterwards is purged here first.
            List<string> q = new List<string>()        
            {   
               //Удаляем сироток.
               //Для устранения ошибки ORA-02298 пришлось удалить.
                "delete from worker_to_order wto where exists (select o.id from ord_worker o where\r\n" +
                "not exists (select * from order_info n where n.id = o.id) and wto.worker_order_id = o.id)",
                "delete from ord_cancel n where not exists (select * from order_info i where i.id = n.order_to_cancel_id)",
                "delete from ORD_ARBITRARY n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_ARBITRARY_STUDENT n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_ARBITRARY_WORKER n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_ASSIGN_CLASS n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_ATTESTATION_FINISHED n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_BASE_GRANT_EXAM n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_BASE_OU_OUT n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_BASIC_SCHOOL_EXTERN_OUT n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_BASIC_SCHOOL_OUT n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_BUSINESS_TRIP n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_CANCEL n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_CHANGE_STUDY_TYPE n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_CHANGE_TO_DEFAULT n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_CHANGE_TO_EXTERN n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_CHANGE_TO_FAMILY n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_CHANGE_TO_INDIVIDUAL n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_DIR_CANCEL n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_DIR_GRANTED n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_ENTER_NEW n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_ENTER_OLD n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_EXCLUDE_FROM_OU n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_FULL_SCHOOL_EXTERN_OUT n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_FULL_SCHOOL_OUT n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_GRANT_BASIC_EXAM n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_GRANT_BASIC_EXTERN_EXAM n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_GRANT_FULL_EXAM n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_GRANT_FULL_EXTERN_EXAM n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_INCLUDE_STUDENT n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_JOB_CANCEL n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_JOB_GRANTED n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_JOB_SUGGESTED n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_JOB_SWITCH n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_LEAVE_OU n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_MOVE_CLASS_UP_DOWN n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_MOVE_NEXT_CLASS_EXTERN n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_MOVE_TO_NEXT_CLASS n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_MOVE_TO_OTHER_CLASS n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_MOVE_TO_PARALLEL_CLASS n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_NAME_CHANGE n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_SPRAVKA_BASIC_OUT n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_SPRAVKA_FULL_OUT n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_STAY_ANOTHER_YEAR n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_STUDENT_BONUS n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_TRIAL_MOVE_CANCEL n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_TRIAL_MOVE_NEXT_CLASS n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_EXCLUDE n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_STUDENT n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_VACATION n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_WORKER_BONUS n where not exists (select * from order_info i where i.id = n.id)",
                "delete from ORD_WORKER n where not exists (select * from order_info i where i.id = n.id)",                
                "delete from base_order n where not exists (select * from order_info i where i.id = n.id)",
                
                "ALTER TABLE ORD_ARBITRARY ADD CONSTRAINT FK_ORD_ARBITRARY FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_ARBITRARY_STUDENT ADD CONSTRAINT FK_ORD_ARBITRARY_STUDEN FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_ARBITRARY_WORKER ADD CONSTRAINT FK_ORD_ARBITRARY_WORKER FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_ASSIGN_CLASS ADD CONSTRAINT FK_ORD_ASSIGN_CLASS FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_ATTESTATION_FINISHED ADD CONSTRAINT FK_ORD_ATTESTATION_FINI FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_BASE_GRANT_EXAM ADD CONSTRAINT FK_ORD_BASE_GRANT_EXAM FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_BASE_OU_OUT ADD CONSTRAINT FK_ORD_BASE_OU_OUT FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_BASIC_SCHOOL_EXTERN_OUT ADD CONSTRAINT FK_ORD_BASIC_SCHOOL_EXT FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_BASIC_SCHOOL_OUT ADD CONSTRAINT FK_ORD_BASIC_SCHOOL_OUT FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_BUSINESS_TRIP ADD CONSTRAINT FK_ORD_BUSINESS_TRIP FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_CANCEL ADD CONSTRAINT FK_ORD_CANCEL FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_CHANGE_STUDY_TYPE ADD CONSTRAINT FK_ORD_CHANGE_STUDY_TYP FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_CHANGE_TO_DEFAULT ADD CONSTRAINT FK_ORD_CHANGE_TO_DEFAUL FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_CHANGE_TO_EXTERN ADD CONSTRAINT FK_ORD_CHANGE_TO_EXTERN FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_CHANGE_TO_FAMILY ADD CONSTRAINT FK_ORD_CHANGE_TO_FAMILY FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_CHANGE_TO_INDIVIDUAL ADD CONSTRAINT FK_ORD_CHANGE_TO_INDIVI FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_DIR_CANCEL ADD CONSTRAINT FK_ORD_DIR_CANCEL FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_DIR_GRANTED ADD CONSTRAINT FK_ORD_DIR_GRANTED FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_ENTER_NEW ADD CONSTRAINT FK_ORD_ENTER_NEW FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_ENTER_OLD ADD CONSTRAINT FK_ORD_ENTER_OLD FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_EXCLUDE ADD CONSTRAINT FK_ORD_EXCLUDE FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_EXCLUDE_FROM_OU ADD CONSTRAINT FK_ORD_EXCLUDE_FROM_OU FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_FULL_SCHOOL_EXTERN_OUT ADD CONSTRAINT FK_ORD_FULL_SCHOOL_EXTE FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_FULL_SCHOOL_OUT ADD CONSTRAINT FK_ORD_FULL_SCHOOL_OUT FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_GRANT_BASIC_EXAM ADD CONSTRAINT FK_ORD_GRANT_BASIC_EXAM FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_GRANT_BASIC_EXTERN_EXAM ADD CONSTRAINT FK_ORD_GRANT_BASIC_EXTE FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_GRANT_FULL_EXAM ADD CONSTRAINT FK_ORD_GRANT_FULL_EXAM FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_GRANT_FULL_EXTERN_EXAM ADD CONSTRAINT FK_ORD_GRANT_FULL_EXTER FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_INCLUDE_STUDENT ADD CONSTRAINT FK_ORD_INCLUDE_STUDENT FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_JOB_CANCEL ADD CONSTRAINT FK_ORD_JOB_CANCEL FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_JOB_GRANTED ADD CONSTRAINT FK_ORD_JOB_GRANTED FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_JOB_SUGGESTED ADD CONSTRAINT FK_ORD_JOB_SUGGESTED FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_JOB_SWITCH ADD CONSTRAINT FK_ORD_JOB_SWITCH FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_LEAVE_OU ADD CONSTRAINT FK_ORD_LEAVE_OU FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_MOVE_CLASS_UP_DOWN ADD CONSTRAINT FK_ORD_MOVE_CLASS_UP_DO FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_MOVE_NEXT_CLASS_EXTERN ADD CONSTRAINT FK_ORD_MOVE_NEXT_CLASS_ FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_MOVE_TO_NEXT_CLASS ADD CONSTRAINT FK_ORD_MOVE_TO_NEXT_CLA FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_MOVE_TO_OTHER_CLASS ADD CONSTRAINT FK_ORD_MOVE_TO_OTHER_CL FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_MOVE_TO_PARALLEL_CLASS ADD CONSTRAINT FK_ORD_MOVE_TO_PARALLEL FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_NAME_CHANGE ADD CONSTRAINT FK_ORD_NAME_CHANGE FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_SPRAVKA_BASIC_OUT ADD CONSTRAINT FK_ORD_SPRAVKA_BASIC_OU FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_SPRAVKA_FULL_OUT ADD CONSTRAINT FK_ORD_SPRAVKA_FULL_OUT FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_STAY_ANOTHER_YEAR ADD CONSTRAINT FK_ORD_STAY_ANOTHER_YEA FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_STUDENT ADD CONSTRAINT FK_ORD_STUDENT FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_STUDENT_BONUS ADD CONSTRAINT FK_ORD_STUDENT_BONUS FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_TRIAL_MOVE_CANCEL ADD CONSTRAINT FK_ORD_TRIAL_MOVE_CANCE FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_TRIAL_MOVE_NEXT_CLASS ADD CONSTRAINT FK_ORD_TRIAL_MOVE_NEXT_ FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_VACATION ADD CONSTRAINT FK_ORD_VACATION FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_WORKER ADD CONSTRAINT FK_ORD_WORKER FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE ORD_WORKER_BONUS ADD CONSTRAINT FK_ORD_WORKER_BONUS FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE",
                "ALTER TABLE BASE_ORDER ADD CONSTRAINT FK_BASE_ORDER FOREIGN KEY (ID) REFERENCES ORDER_INFO (ID) ON DELETE CASCADE"
            };

            // Once the constraints exist, deleting an ORDER_INFO row also deletes the row with the
            // same ID in each listed table. For example, deleting order 500 from ORDER_INFO
            // removes ORD_VACATION row 500 and BASE_ORDER row 500 if they exist. WORKER_TO_ORDER
            // and ORD_CANCEL.order_to_cancel_id get no constraint here, so rows that refer to an
            // order through those columns are not cascaded.
            foreach (string s in q)
            {
                // Each statement has its own try block, so one failure does not stop the rest. For
                // example, on a database where a constraint with one of these names already
                // exists, that ALTER fails, the error is logged, and the loop moves on to the next
                // table. The migration still completes normally.
                try
                {
                    // Each string is sent exactly as written. The \r\n inside the first delete is
                    // only whitespace to the SQL parser.
                    Database.ExecuteNonQuery(s);
                }
                catch (Exception e)
                {
                    // Exception.ToString writes the exception type, message and stack trace to the
                    // database logger. The statement string s is not logged with it.
                    Database.Logger.Log(e.ToString());
                }
            }
        }

        /// <summary>
        /// Del deletes one hard-coded set of order IDs from WORKER_TO_ORDER and from the same
        /// detail tables and base_order that Up later cleans. It does not touch ORDER_INFO. Unlike
        /// the loop in Up it has no error handling, so the first failing delete ends the migration
        /// with an exception.
        /// </summary>
        private void Del()
        {
            // s is the body of an SQL IN list: IDs separated by a comma and \r\n, with no comma
            // after the last entry, so it can be placed straight into "in ({0})". To add an ID,
            // give the current last entry a trailing comma before appending the new number.
            string s = "2485000600000158105,\r\n" +
               "2478001000000066732,\r\n" +
               "2479004000000095858,\r\n" +
               "2451003000000098921,\r\n" +
               "2460004000000028222,\r\n" +
               "2481005000000105769,\r\n" +
               "2489000400000144920,\r\n" +
               "2489000100001296837,\r\n" +
               "2451003000000098957,\r\n" +
               "2478001000000126294,\r\n" +
               "2487012000000096193,\r\n" +
               "6158371,\r\n" +
               "2472006000000051358,\r\n" +
               "2451003000000098867,\r\n" +
               "2492004000000132756,\r\n" +
               "2465003000000064641,\r\n" +
               "2459006000000111551,\r\n" +
               "2451003000000098939,\r\n" +
               "2492004000000132766,\r\n" +
               "2451003000000098912,\r\n" +
               "2421002200000190563,\r\n" +
               "2465003000000063218,\r\n" +
               "2472006000000024844,\r\n" +
               "2481003000000128362,\r\n" +
               "2465003000000063236,\r\n" +
               "2451003000000098903,\r\n" +
               "2451003000000098876,\r\n" +
               "2465003000000063227,\r\n" +
               "2472005000000000900,\r\n" +
               "2467016000000065725,\r\n" +
               "2489000400000144950,\r\n" +
               "2460004000000028215"
               ;

            // WORKER_TO_ORDER is cleared through WORKER_ORDER_ID before the ORD_WORKER rows with
            // the same IDs are removed below. With s substituted, the statement reads: delete from
            // WORKER_TO_ORDER where WORKER_ORDER_ID in (2485000600000158105, 2478001000000066732,
            // ..., 2460004000000028215).
            Database.ExecuteNonQuery(String.Format("delete from WORKER_TO_ORDER where WORKER_ORDER_ID in ({0})", s));

            // Each entry is a template whose {0} receives s. The tables and their order match Up's
            // orphan list from its third entry on, with base_order last. A table that holds none
            // of the IDs just deletes zero rows.
            List<string> q = new List<string>()        
            {   
                "delete from ORD_ARBITRARY n where id in ({0})",
                "delete from ORD_ARBITRARY_STUDENT n where id in ({0})",
                "delete from ORD_ARBITRARY_WORKER n where id in ({0})",
                "delete from ORD_ASSIGN_CLASS n where id in ({0})",
                "delete from ORD_ATTESTATION_FINISHED n where id in ({0})",
                "delete from ORD_BASE_GRANT_EXAM n where id in ({0})",
                "delete from ORD_BASE_OU_OUT n where id in ({0})",
                "delete from ORD_BASIC_SCHOOL_EXTERN_OUT n where id in ({0})",
                "delete from ORD_BASIC_SCHOOL_OUT n where id in ({0})",
                "delete from ORD_BUSINESS_TRIP n where id in ({0})",
                "delete from ORD_CANCEL n where id in ({0})",
                "delete from ORD_CHANGE_STUDY_TYPE n where id in ({0})",
                "delete from ORD_CHANGE_TO_DEFAULT n where id in ({0})",
                "delete from ORD_CHANGE_TO_EXTERN n where id in ({0})",
                "delete from ORD_CHANGE_TO_FAMILY n where id in ({0})",
                "delete from ORD_CHANGE_TO_INDIVIDUAL n where id in ({0})",
                "delete from ORD_DIR_CANCEL n where id in ({0})",
                "delete from ORD_DIR_GRANTED n where id in ({0})",
                "delete from ORD_ENTER_NEW n where id in ({0})",
                "delete from ORD_ENTER_OLD n where id in ({0})",
                "delete from ORD_EXCLUDE_FROM_OU n where id in ({0})",
                "delete from ORD_FULL_SCHOOL_EXTERN_OUT n where id in ({0})",
                "delete from ORD_FULL_SCHOOL_OUT n where id in ({0})",
                "delete from ORD_GRANT_BASIC_EXAM n where id in ({0})",
                "delete from ORD_GRANT_BASIC_EXTERN_EXAM n where id in ({0})",
                "delete from ORD_GRANT_FULL_EXAM n where id in ({0})",
                "delete from ORD_GRANT_FULL_EXTERN_EXAM n where id in ({0})",
                "delete from ORD_INCLUDE_STUDENT n where id in ({0})",
                "delete from ORD_JOB_CANCEL n where id in ({0})",
                "delete from ORD_JOB_GRANTED n where id in ({0})",
                "delete from ORD_JOB_SUGGESTED n where id in ({0})",
                "delete from ORD_JOB_SWITCH n where id in ({0})",
                "delete from ORD_LEAVE_OU n where id in ({0})",
                "delete from ORD_MOVE_CLASS_UP_DOWN n where id in ({0})",
                "delete from ORD_MOVE_NEXT_CLASS_EXTERN n where id in ({0})",
                "delete from ORD_MOVE_TO_NEXT_CLASS n where id in ({0})",
                "delete from ORD_MOVE_TO_OTHER_CLASS n where id in ({0})",
                "delete from ORD_MOVE_TO_PARALLEL_CLASS n where id in ({0})",
                "delete from ORD_NAME_CHANGE n where id in ({0})",
                "delete from ORD_SPRAVKA_BASIC_OUT n where id in ({0})",
                "delete from ORD_SPRAVKA_FULL_OUT n where id in ({0})",
                "delete from ORD_STAY_ANOTHER_YEAR n where id in ({0})",
                "delete from ORD_STUDENT_BONUS n where id in ({0})",
                "delete from ORD_TRIAL_MOVE_CANCEL n where id in ({0})",
                "delete from ORD_TRIAL_MOVE_NEXT_CLASS n where id in ({0})",
                "delete from ORD_EXCLUDE n where id in ({0})",
                "delete from ORD_STUDENT n where id in ({0})",
                "delete from ORD_VACATION n where id in ({0})",
                "delete from ORD_WORKER_BONUS n where id in ({0})",
                "delete from ORD_WORKER n where id in ({0})",
                "delete from base_order n where id in ({0})",                
            };

            // Runs the templates in list order. Any error propagates out of Del and then out of
            // Up.
            foreach (string a in q)
            {
                // For the first template this produces: delete from ORD_ARBITRARY n where id in
                // (2485000600000158105, ...). The alias n is declared but never referenced.
                Database.ExecuteNonQuery(String.Format(a, s));
            }
        }

        /// <summary>
        /// Down is empty. Rolling back past version 78 leaves the constraints in place and does not
        /// bring back any deleted rows.
        /// </summary>
        public override void Down()
        {
            
        }
    }
}
