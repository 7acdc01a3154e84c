/*
 * Splits the flat BASIC_ORDER table into several tables that all reuse its ids: ORDER_INFO for the
 * columns every order shares, BASE_ORDER for the ids alone, the group tables ORD_WORKER and
 * ORD_STUDENT, and detail tables per order type. Up repeats one pattern per table: create it, call
 * CommitChanges, add foreign keys, then copy rows with insert-select filtered by order_type_id.
 * Type 777 orders are instead read into memory, turned into RTF bytes and written back through a
 * parameterised command. At the end, existing link tables are repointed at the new group tables
 * and order types are updated or added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Migrator;

namespace Migrations.db.migrations
{
    /// <summary>
    /// The number given to the attribute is the version under which the Migrator library orders
    /// this migration; Up runs when the schema moves to that version.
    /// </summary>
    [Migration(32)]
    public class BaseOrderCreation : IXMENEXMigration
    {
        /// <summary>
        /// Holds one arbitrary order between reading it from BASIC_ORDER and writing it to
        /// ORD_ARBITRARY, so the data reader is fully consumed and disposed before the insert
        /// command is built.
        /// </summary>
        class ArbitraryOrderData
        {
            public long Id { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Holds the UTF-8 bytes of the RTF markup produced by the RichTextBox, not the bytes
            /// read from BASIC_ORDER; this is the value bound to the TEXT parameter on insert.
            /// </summary>
            public byte[] Bytes { get; set; }
        }
        /// <summary>
        /// Runs every step in one fixed order. Foreign keys and insert-select statements refer to
        /// tables created earlier in the method. ORD_WORKER and ORD_STUDENT must be filled before
        /// the link tables at the end are pointed at them.
        /// </summary>
        public override void Up()
        {
            // BASE_ORDER has only an id column; it is filled from ORDER_INFO further down so that
            // both tables hold the same ids, and ORD_CANCEL references it.
            Database.AddTable("BASE_ORDER", new Column("id", typeof(long), ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
            
            // ORDER_INFO takes the columns shared by every order type and keeps the BASIC_ORDER
            // id. Ou_Id and Study_Year_Id are NOT NULL, so the copy stops if any BASIC_ORDER row
            // has a null there.
            Database.AddTable("ORDER_INFO", 
                                    
                                        new Column("id", typeof(long), ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                        new Column("number_", typeof(String), 70),
                                        new Column("Order_Date", typeof(DateTime)),
                                        new Column("Order_Type", typeof(byte)),
                                        new Column("Boss_Id", typeof(long)),
                                        new Column("Ou_Id", typeof(long), ColumnProperties.NotNull ),
                                        new Column("Study_Year_Id", typeof(long), ColumnProperties.NotNull ),
                                        new Column("Cancelled_By_ID", typeof(long))
                                    );
            // CommitChanges is called between creating tables and adding constraints or data that
            // refer to them; the same create, commit, constrain, copy order repeats for most
            // tables below.
            CommitChanges();
            // Order_Type, Boss_Id and Ou_Id are checked against their dictionary tables from now
            // on, so every value copied in the insert below must already exist there or the insert
            // is rejected.
            Database.AddForeignKey("ORDER_INFO", "ORDER_TYPE", "DX_ORDER_TYPE", "ID");
            Database.AddForeignKey("ORDER_INFO", "BOSS_ID", "STAVKA", "ID");
            Database.AddForeignKey("ORDER_INFO", "OU_ID", "OU", "ID");
            // Cancelled_By_ID points back into ORDER_INFO itself. It is left out of the first
            // insert and set by a later update, so every row a value may point to already exists
            // when the value is written.
            Database.AddForeignKey("ORDER_INFO", "Cancelled_By_ID", "ORDER_INFO", "ID");
            CommitChanges();
            
            // Copies the shared columns for every BASIC_ORDER row regardless of type and renames
            // Order_Type_ID to Order_Type; Cancelled_By_ID stays null until the next statement.
            Database.ExecuteNonQuery("insert into order_info (id,number_,Order_Date,Order_Type,Boss_Id,Ou_Id,Study_Year_Id) select id,number_,Order_Date,Order_Type_ID,Boss_Id,Ou_Id,Study_Year_Id from BASIC_ORDER");
            // Correlated update: each ORDER_INFO row o reads Cancelled_By_ID from the BASIC_ORDER
            // row with the same id. Every ORDER_INFO row was copied from BASIC_ORDER, so each one
            // finds its source row; a null source value stays null.
            Database.ExecuteNonQuery("update order_info o set Cancelled_By_ID = (select b.Cancelled_By_ID from BASIC_ORDER b where b.id = o.id)");
            // Must run after the ORDER_INFO insert, otherwise BASE_ORDER stays empty and the
            // ORD_CANCEL foreign key below rejects every row.
            Database.ExecuteNonQuery("insert into base_order (ID) select ID from ORDER_INFO");
            
            CommitChanges();
            // ORD_CANCEL stores the order a cancellation targets and the canceller's name as three
            // separate 70-character parts.
            Database.AddTable("ORD_CANCEL",
                                        new Column("id", typeof(long), ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                        new Column("Order_To_Cancel_ID", typeof(long), ColumnProperties.NotNull),
                                        new Column("CANCELLERFIO_FAMILY",
                                                    typeof(string), 70),
                                        new Column("CANCELLERFIO_NAME", typeof(string), 70),
                                        new Column("CANCELLERFIO_SURNAME", typeof(string), 70));
            
            CommitChanges();
            // Order_To_Cancel_ID references BASE_ORDER rather than ORDER_INFO; because BASE_ORDER
            // received every ORDER_INFO id, any order copied above is a valid target.
            Database.AddForeignKey("ORD_CANCEL", "Order_To_Cancel_ID", "BASE_ORDER", "ID");
            CommitChanges();
            // Only rows with order_type_id 666 become ORD_CANCEL rows. Order_To_Cancel_ID is NOT
            // NULL here, so a type 666 row without a target stops the migration.
            Database.ExecuteNonQuery("insert into ord_cancel (id,Order_To_Cancel_ID,CANCELLERFIO_FAMILY,CANCELLERFIO_NAME,CANCELLERFIO_SURNAME) select id,Order_To_Cancel_ID,CANCELLERFIO_FAMILY,CANCELLERFIO_NAME,CANCELLERFIO_SURNAME from BASIC_ORDER b where b.order_type_id=666");

            //Приказы о назначении на должность
            Database.AddTable("ORD_WORKER",
                                                new Column("id",
                                                            typeof(long),
                                                            ColumnProperties.NotNull | ColumnProperties.PrimaryKey));

            // Holds the detail columns of type 108 orders. Qualification_Cat and PROTOCOL_Document
            // hold text values that are checked against dictionary tables below.
            Database.AddTable("ORD_ATTESTATION_FINISHED",
                                                new Column("id",
                                                            typeof(long),
                                                            ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                                new Column("Qualification_Cat",
                                                            typeof(string), 25),
                                                new Column("PARAGRAPH",
                                                            typeof(string), 90),
                                                new Column("ATTESTATION_DATE",
                                                            typeof(DateTime)),
                                                new Column("PROTOCOL_NUMBER",
                                                            typeof(string), 90),
                                                new Column("PROTOCOL_REASON_DATE",
                                                            typeof(DateTime)),
                                                new Column("PROTOCOL_OTHER",
                                                            typeof(string), 150),
                                                new Column("PROTOCOL_Document",
                                                            typeof(string), 38));
            CommitChanges();
            // These keys point at the Text column of the dictionary tables rather than at an id,
            // so each copied string must equal a Text value exactly; null values pass.
            Database.AddForeignKey("ORD_ATTESTATION_FINISHED", "Qualification_Cat", "D_Qualification_Type", "Text");
            Database.AddForeignKey("ORD_ATTESTATION_FINISHED", "PROTOCOL_Document", "D_Reason_Document_Type", "Text");
            CommitChanges();
            // WORKER_CLASS in BASIC_ORDER is stored as Qualification_Cat; all other columns keep
            // their names.
            Database.ExecuteNonQuery("insert into ORD_ATTESTATION_FINISHED (id,Qualification_Cat,PARAGRAPH,ATTESTATION_DATE,PROTOCOL_NUMBER,PROTOCOL_REASON_DATE,PROTOCOL_OTHER,PROTOCOL_Document) select id,WORKER_CLASS,PARAGRAPH,ATTESTATION_DATE,PROTOCOL_NUMBER,PROTOCOL_REASON_DATE,PROTOCOL_OTHER,PROTOCOL_Document from BASIC_ORDER b where b.order_type_id=108");
            // Each worker order type is added to ORD_Worker in one place only: 108, 104, 105, 106,
            // 101, 103 and 102 in turn. Adding the same type a second time would insert duplicate
            // primary keys.
            Database.ExecuteNonQuery("insert into ORD_Worker (id) select id from BASIC_ORDER b where b.order_type_id=108");

            // ORD_VACATION has no column besides id. A type 104 order is represented by its id
            // being present in ORD_VACATION, ORD_Worker, ORDER_INFO and BASE_ORDER.
            Database.AddTable("ORD_VACATION",
                                                new Column("id",
                                                            typeof(long),
                                                            ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
            CommitChanges();
            Database.ExecuteNonQuery("insert into ORD_VACATION (id) select id  from BASIC_ORDER b where b.order_type_id=104");
            Database.ExecuteNonQuery("insert into ORD_Worker (id) select id from BASIC_ORDER b where b.order_type_id=104");

            // Worker bonus details for type 105. BONUS_TYPE allows 100 characters here, while the
            // student bonus table further down allows 35.
            Database.AddTable("ORD_Worker_BONUS",
                                                new Column("id",
                                                            typeof(long),
                                                            ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                                new Column("MOTIVATION",
                                                            typeof(string), 150),
                                                new Column("BONUS_TYPE",
                                                            typeof(string), 100),
                                                new Column("REASON",
                                                            typeof(string), 150));
            CommitChanges();
            // Columns keep their names; only rows of type 105 are copied.
            Database.ExecuteNonQuery("insert into ORD_Worker_BONUS (id,MOTIVATION,BONUS_TYPE,REASON) select id,MOTIVATION,BONUS_TYPE,REASON from BASIC_ORDER b where b.order_type_id=105");
            Database.ExecuteNonQuery("insert into ORD_Worker (id) select id from BASIC_ORDER b where b.order_type_id=105");

            // Business trip details for type 106. DURATION is a byte column and REASON_Document is
            // checked against D_Reason_Document_Type text values.
            Database.AddTable("ORD_Business_Trip",
                                                new Column("id",
                                                            typeof(long),
                                                            ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                                new Column("DESTINATION",
                                                            typeof(string), 150),
                                                new Column("DURATION",
                                                            typeof(byte)),
                                                new Column("PURPOSE",
                                                            typeof(string), 160),
                                                new Column("WHO_PAYS",
                                                            typeof(string), 150),
                                                new Column("REASON_NUMBER",
                                                            typeof(string), 20),
                                                new Column("REASON_DATE",
                                                            typeof(DateTime)),
                                                new Column("REASON_OTHER",
                                                            typeof(string), 100),
                                                new Column("REASON_Document",
                                                            typeof(string), 21),
                                                new Column("TRIPPERIOD_BEGIN_DATE",
                                                            typeof(DateTime)),
                                                new Column("TRIPPERIOD_END_DATE",
                                                            typeof(DateTime)));
            // Uses the same text dictionary as PROTOCOL_Document in ORD_ATTESTATION_FINISHED, so
            // both columns accept the same set of values.
            Database.AddForeignKey("ORD_Business_Trip", "REASON_Document", "D_Reason_Document_Type", "Text");
            CommitChanges();
            // The source column REASON_REASON_DATE is written to REASON_DATE; the other columns
            // are copied under the same names.
            Database.ExecuteNonQuery("insert into ORD_Business_Trip (id,DESTINATION,DURATION,PURPOSE,WHO_PAYS,REASON_NUMBER,REASON_DATE,REASON_OTHER,REASON_Document,TRIPPERIOD_BEGIN_DATE,TRIPPERIOD_END_DATE) select id,DESTINATION,DURATION,PURPOSE,WHO_PAYS,REASON_NUMBER,REASON_REASON_DATE,REASON_OTHER,REASON_Document,TRIPPERIOD_BEGIN_DATE,TRIPPERIOD_END_DATE from BASIC_ORDER b where b.order_type_id=106");
            Database.ExecuteNonQuery("insert into ORD_Worker (id) select id from BASIC_ORDER b where b.order_type_id=106");

            // Two order types share this table: 101 and 103 both copy their job terms here, and
            // each then gets a table of its own, ORD_JOB_GRANTED or ORD_JOB_SWITCH.
            Database.AddTable("ORD_Job_Suggested",
                                                new Column("id",
                                                            typeof(long),
                                                            ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                                new Column("BEGIN_DATE",
                                                            typeof(DateTime)),
                                                new Column("END_DATE",
                                                            typeof(DateTime)),
                                                new Column("STAVKA_PERCENT",
                                                            typeof(float)),
                                                new Column("MONEY",
                                                            typeof(long)),
                                                new Column("TRIAL_PERIOD",
                                                            typeof(string), 150),
                                                new Column("CONTRACT_NUMBER",
                                                            typeof(string), 90),
                                                new Column("CONTRACT_DATE",
                                                            typeof(DateTime)),
                                                new Column("DEPARTMENT",
                                                            typeof(string), 150),
                                                new Column("REASON",
                                                            typeof(string), 200),
                                                new Column("EXTRA_MONEY",
                                                            typeof(long)),
                                                new Column("Stavka_ID",
                                                            typeof(long)),
                                                new Column("Job",
                                                            typeof(byte)),
                                                new Column("Rating",
                                                            typeof(string), 18),
                                                new Column("Worker_Qualification",
                                                            typeof(string), 25),
                                                new Column("Job_Type",
                                                            typeof(byte)),
                                                new Column("Job_Character",
                                                            typeof(string), 18));

            // Job, Job_Type and Stavka_ID are id references, while Rating, Worker_Qualification
            // and Job_Character are text references. The same six keys are repeated on
            // ORD_JOB_SWITCH (with OLD_ columns) and on ORD_Job_Cancel.
            Database.AddForeignKey("ORD_Job_Suggested", "Stavka_ID", "Stavka", "ID");
            Database.AddForeignKey("ORD_Job_Suggested", "Job", "DX_Job", "ID");
            Database.AddForeignKey("ORD_Job_Suggested", "Rating", "D_WORKER_Rating", "TEXT");
            Database.AddForeignKey("ORD_Job_Suggested", "Worker_Qualification", "D_QUALIFICATION_TYPE", "TEXT");
            Database.AddForeignKey("ORD_Job_Suggested", "Job_Type", "DX_Job_Type", "ID");
            Database.AddForeignKey("ORD_Job_Suggested", "Job_Character", "D_Job_Character", "TEXT");
            CommitChanges();

            // BEGIN_DATE is not in the column list, so it is null for every copied row. Job_ID,
            // Worker_CLASS and Job_Type_ID become Job, Worker_Qualification and Job_Type. Example:
            // a type 103 row ends up in ORD_Job_Suggested, ORD_JOB_SWITCH and ORD_Worker, all
            // keyed by its original id.
            Database.ExecuteNonQuery("insert into ORD_Job_Suggested (id,END_DATE,STAVKA_PERCENT,MONEY,TRIAL_PERIOD,CONTRACT_NUMBER,CONTRACT_DATE,DEPARTMENT,REASON,EXTRA_MONEY,Stavka_ID,Job,Rating,Worker_Qualification,Job_Type,Job_Character) select id,END_DATE,STAVKA_PERCENT,MONEY,TRIAL_PERIOD,CONTRACT_NUMBER,CONTRACT_DATE,DEPARTMENT,REASON,EXTRA_MONEY,Stavka_ID,Job_ID,Rating,Worker_CLASS,Job_Type_ID,Job_Character   from BASIC_ORDER b where b.order_type_id=101 or b.order_type_id=103");

            // Id-only table for type 101; the job terms of these orders stay in ORD_Job_Suggested.
            Database.AddTable("ORD_JOB_GRANTED",
                                                new Column("id",
                                                            typeof(long),
                                                            ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
            CommitChanges();
            Database.ExecuteNonQuery("insert into ORD_JOB_GRANTED (id) select id   from BASIC_ORDER b where b.order_type_id=101");
            Database.ExecuteNonQuery("insert into ORD_Worker (id) select id from BASIC_ORDER b where b.order_type_id=101");

            // Keeps the previous job terms as OLD_ columns beside the switch reason and type; the
            // new terms for the same order id live in ORD_Job_Suggested.
            Database.AddTable("ORD_JOB_SWITCH",
                                        new Column("id",
                                                   typeof(long),
                                                   ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                        new Column("OLD_STAVKA_PERCENT",
                                                   typeof(float)),
                                        new Column("OLD_MONEY",
                                                   typeof(long)),
                                        new Column("OLD_TRIAL_PERIOD",
                                                   typeof(string), 150),
                                        new Column("OLD_CONTRACT_NUMBER",
                                                   typeof(string), 90),
                                        new Column("OLD_CONTRACT_DATE",
                                                   typeof(DateTime)),
                                        new Column("OLD_DEPARTMENT",
                                                   typeof(string), 150),
                                        new Column("OLD_REASON",
                                                   typeof(string), 150),
                                        new Column("OLD_EXTRA_MONEY",
                                                   typeof(long)),
                                        new Column("OLD_Stavka_ID",
                                                   typeof(long)),
                                        new Column("OLD_Job",
                                                   typeof(byte)),
                                        new Column("OLD_Rating",
                                                   typeof(string), 18),
                                        new Column("OLD_Worker_Qualification",
                                                   typeof(string), 25),
                                        new Column("OLD_Job_Type",
                                                   typeof(byte)),
                                        new Column("OLD_Job_Character",
                                                   typeof(string), 18),
                                        new Column("SWITCH_REASON",
                                                   typeof(string), 150),
                                        new Column("SWITCH_TYPE",
                                                   typeof(string), 90));
            Database.AddForeignKey("ORD_JOB_SWITCH", "OLD_Stavka_ID", "Stavka", "ID");
            Database.AddForeignKey("ORD_JOB_SWITCH", "OLD_Job", "DX_Job", "ID");
            Database.AddForeignKey("ORD_JOB_SWITCH", "OLD_Rating", "D_WORKER_Rating", "TEXT");
            Database.AddForeignKey("ORD_JOB_SWITCH", "OLD_Worker_Qualification", "D_QUALIFICATION_TYPE", "TEXT");
            Database.AddForeignKey("ORD_JOB_SWITCH", "OLD_Job_Type", "DX_Job_Type", "ID");
            Database.AddForeignKey("ORD_JOB_SWITCH", "OLD_Job_Character", "D_Job_Character", "TEXT");
            CommitChanges();

            // OLD_REASON_2 is copied into OLD_REASON and OLD_Worker_CLASS into
            // OLD_Worker_Qualification; the _ID suffix is dropped for OLD_Job and OLD_Job_Type.
            Database.ExecuteNonQuery("insert into ORD_JOB_SWITCH (id,SWITCH_REASON,SWITCH_TYPE,OLD_STAVKA_PERCENT,OLD_MONEY,OLD_TRIAL_PERIOD,OLD_CONTRACT_NUMBER,OLD_CONTRACT_DATE,OLD_DEPARTMENT,OLD_REASON,OLD_EXTRA_MONEY,OLD_Stavka_ID,OLD_Job,OLD_Rating,OLD_Worker_Qualification,OLD_Job_Type,OLD_Job_Character) select id,SWITCH_REASON,SWITCH_TYPE,OLD_STAVKA_PERCENT,OLD_MONEY,OLD_TRIAL_PERIOD,OLD_CONTRACT_NUMBER,OLD_CONTRACT_DATE,OLD_DEPARTMENT,OLD_REASON_2,OLD_EXTRA_MONEY,OLD_Stavka_ID,OLD_Job_ID,OLD_Rating,OLD_Worker_CLASS,OLD_Job_Type_ID,OLD_Job_Character   from BASIC_ORDER b where b.order_type_id=103");
            // Sets the ORDER_CLASS text stored for type 103 in DX_ORDER_TYPE; the same kind of
            // update follows for 102 and, near the end of Up, for 7.
            Database.ExecuteNonQuery("update DX_ORDER_TYPE set ORDER_CLASS = 'JobSwitchOrder' where ID = 103");
            //i changed order type
            Database.ExecuteNonQuery("insert into ORD_Worker (id) select id from BASIC_ORDER b where b.order_type_id=103");

            // Job cancellation details for type 102: the job terms in force, plus the reason, the
            // agreement and the fire date.
            Database.AddTable("ORD_Job_Cancel",
                                            new Column("id",
                                                       typeof(long),
                                                       ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                            new Column("WHY_FIRED",
                                                       typeof(string), 150),
                                            new Column("REASON",
                                                       typeof(string), 200),
                                            new Column("AGREEMENT_DATE",
                                                       typeof(DateTime)),
                                            new Column("AGREEMENT_NUMBER",
                                                       typeof(string), 90),
                                            new Column("FIRE_DATE",
                                                       typeof(DateTime)),
                                            new Column("STAVKA_PERCENT",
                                                       typeof(float)),
                                            new Column("CONTRACT_NUMBER",
                                                       typeof(string), 90),
                                            new Column("CONTRACT_DATE",
                                                       typeof(DateTime)),
                                            new Column("DEPARTMENT",
                                                       typeof(string), 150),
                                            new Column("Stavka_ID",
                                                       typeof(long)),
                                            new Column("Job",
                                                       typeof(byte)),
                                            new Column("Rating",
                                                       typeof(string), 18),
                                            new Column("Worker_Qualification",
                                                       typeof(string), 25),
                                            new Column("Job_Type",
                                                       typeof(byte)),
                                            new Column("Job_Character",
                                                       typeof(string), 18));

               Database.AddForeignKey("ORD_Job_Cancel", "Stavka_ID", "Stavka", "ID");
               Database.AddForeignKey("ORD_Job_Cancel", "Job", "DX_Job", "ID");
               Database.AddForeignKey("ORD_Job_Cancel", "Rating", "D_WORKER_Rating", "TEXT");
               Database.AddForeignKey("ORD_Job_Cancel", "Worker_Qualification", "D_QUALIFICATION_TYPE", "TEXT");
               Database.AddForeignKey("ORD_Job_Cancel", "Job_Type", "DX_Job_Type", "ID");
               Database.AddForeignKey("ORD_Job_Cancel", "Job_Character", "D_Job_Character", "TEXT");
               CommitChanges();

               // Uses the same renames as ORD_Job_Suggested: Job_ID to Job, Worker_CLASS to
               // Worker_Qualification and Job_Type_ID to Job_Type.
               Database.ExecuteNonQuery("insert into ORD_Job_Cancel (id,WHY_FIRED,REASON,AGREEMENT_DATE,AGREEMENT_NUMBER,FIRE_DATE,STAVKA_PERCENT,CONTRACT_NUMBER,CONTRACT_DATE,DEPARTMENT,Stavka_ID,Job,Rating,Worker_Qualification,Job_Type,Job_Character  ) select id,WHY_FIRED,REASON,AGREEMENT_DATE,AGREEMENT_NUMBER,FIRE_DATE,STAVKA_PERCENT,CONTRACT_NUMBER,CONTRACT_DATE,DEPARTMENT,Stavka_ID,Job_ID,Rating,Worker_CLASS,Job_Type_ID,Job_Character  from BASIC_ORDER b where  b.order_type_id=102");
               Database.ExecuteNonQuery("update DX_ORDER_TYPE set ORDER_CLASS = 'JobCancelOrder' where ID = 102");
               //i changed order type
               Database.ExecuteNonQuery("insert into ORD_Worker (id) select id from BASIC_ORDER b where b.order_type_id=102");

               #region Приказы по зачислению
               // ORD_STUDENT is the student group table. Every student order type below adds its
               // ids here exactly once, and the link tables at the end of Up are repointed to it,
               // so any student order id they hold must be present here by then.
               Database.AddTable("ORD_STUDENT",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey));

               // Student bonus details for type 27, with the same three columns as
               // ORD_Worker_BONUS and a shorter BONUS_TYPE.
               Database.AddTable("ORD_STUDENT_BONUS",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                              new Column("MOTIVATION",
                                                         typeof(string), 150),
                                              new Column("BONUS_TYPE",
                                                         typeof(string), 35),
                                              new Column("REASON",
                                                         typeof(string), 150));
               CommitChanges();
               #region ВЫДАЧА НАГРАДЫ (с/о)
               Database.ExecuteNonQuery("insert into ord_student_bonus (id,MOTIVATION,BONUS_TYPE,REASON) select id,MOTIVATION,BONUS_TYPE,REASON from BASIC_ORDER b where b.order_type_id=27");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=27");
               #endregion

               #region НАЗНАЧ В КЛАСС (с/о)

               // Assigned_Class_ID is explicitly nullable, so a type 3 order without a class is
               // still copied; a non-null value must match a SCHOOL_CLASS id.
               Database.AddTable("ORD_ASSIGN_CLASS",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                              new Column("Assigned_Class_ID",
                                                         typeof(long),
                                                         ColumnProperties.Null));
               Database.AddForeignKey("ORD_ASSIGN_CLASS", "Assigned_Class_ID", "SCHOOL_CLASS", "ID");
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_ASSIGN_CLASS (id,Assigned_Class_ID) select id,Assigned_Class_ID from BASIC_ORDER b where b.order_type_id=3");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=3");

               #endregion

               #region MOVE_CLASS_UP_DOWN
               // Holds the decision number and date shared by types 8, 9, 10, 15 and 20. Each of
               // those types also gets its own table and its ORD_STUDENT row in the regions that
               // follow, so this table adds no ORD_STUDENT rows itself.
               Database.AddTable("ORD_MOVE_CLASS_UP_DOWN",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                              new Column("DECISION_NUMBER",
                                                         typeof(string), 150),
                                              new Column("DECISION_DATE",
                                                         typeof(DateTime)));
               CommitChanges();
               // DECISION_DECISION_DATE in BASIC_ORDER becomes DECISION_DATE; the same rename is
               // used for ORD_Base_Grant_Exam, ORD_BASE_OU_OUT and ORD_EXCLUDE_FROM_OU.
               Database.ExecuteNonQuery("insert into ORD_MOVE_CLASS_UP_DOWN (id,DECISION_NUMBER,DECISION_DATE) select id,DECISION_NUMBER,DECISION_DECISION_DATE from BASIC_ORDER b where b.order_type_id=8 or b.order_type_id=15 or b.order_type_id=20 or b.order_type_id=9 or b.order_type_id=10");
              #endregion
                #region ПОВЫШ В ДРУГОЙ КЛАСС (с/о)
               //TO_NEXT_CLASS
               Database.AddTable("ORD_MOVE_TO_NEXT_CLASS",
                                            new Column("id",
                                                       typeof(long),
                                                       ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                            new Column("New_Class_Type",
                                                       typeof(byte), ColumnProperties.NotNull),
                                            new Column("Old_Class_Type",
                                                        typeof(byte), ColumnProperties.NotNull));
               // Both class type columns are NOT NULL byte references to DX_CLASS_TYPE, so every
               // type 8 row needs New_Class_Type_id and Old_Class_Type_id set to existing class
               // types.
               Database.AddForeignKey("ORD_MOVE_TO_NEXT_CLASS", "New_Class_Type", "DX_CLASS_TYPE", "ID");
               Database.AddForeignKey("ORD_MOVE_TO_NEXT_CLASS", "Old_Class_Type", "DX_CLASS_TYPE", "ID");

               CommitChanges();

               // The _id suffix of the source columns is dropped; the table for type 20 below uses
               // the same columns and keys.
               Database.ExecuteNonQuery("insert into ORD_MOVE_TO_NEXT_CLASS (id,New_Class_Type,Old_Class_Type) select id,New_Class_Type_id,Old_Class_Type_id from BASIC_ORDER b where b.order_type_id=8");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=8");

#endregion
               #region ПОВЫШ ВНЕ ОС (с/о)
               Database.AddTable("ORD_Move_Next_Class_Extern",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                              new Column("New_Class_Type",
                                                         typeof(byte), ColumnProperties.NotNull),
                                              new Column("Old_Class_Type",
                                                         typeof(byte), ColumnProperties.NotNull));
               Database.AddForeignKey("ORD_Move_Next_Class_Extern", "New_Class_Type", "DX_CLASS_TYPE", "ID");
               Database.AddForeignKey("ORD_Move_Next_Class_Extern", "Old_Class_Type", "DX_CLASS_TYPE", "ID");

               CommitChanges();

               Database.ExecuteNonQuery("insert into ORD_Move_Next_Class_Extern (id,New_Class_Type,Old_Class_Type) select id,New_Class_Type_id,Old_Class_Type_id from BASIC_ORDER b where b.order_type_id=20");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=20");

#endregion
               #region ПЕРЕВОДНОЙ ПРИКАЗ (с/о)
               // Destinantion_Class_Type references DX_CLASS_TYPE while Source_Class_ID references
               // SCHOOL_CLASS; all three references are NOT NULL.
               Database.AddTable("ORD_TRIAL_MOVE_NEXT_CLASS",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                              new Column("DEAD_LINE",
                                                         typeof(DateTime)),
                                              new Column("Destinantion_Class_Type",
                                                         typeof(byte), ColumnProperties.NotNull),
                                              new Column("Source_Class_ID",
                                                         typeof(long), ColumnProperties.NotNull),
                                              new Column("Subject_ID",
                                                         typeof(long), ColumnProperties.NotNull));
               Database.AddForeignKey("ORD_TRIAL_MOVE_NEXT_CLASS", "Destinantion_Class_Type", "DX_CLASS_TYPE", "ID");
               Database.AddForeignKey("ORD_TRIAL_MOVE_NEXT_CLASS", "Source_Class_ID", "SCHOOL_CLASS", "ID");
               Database.AddForeignKey("ORD_TRIAL_MOVE_NEXT_CLASS", "Subject_ID", "SUBJECT", "ID");

               CommitChanges();

               // The source column Destinantion_Class_ID is stored in Destinantion_Class_Type, so
               // its values are checked against DX_CLASS_TYPE, not SCHOOL_CLASS.
               Database.ExecuteNonQuery("insert into ORD_TRIAL_MOVE_NEXT_CLASS (id,DEAD_LINE,Destinantion_Class_Type,Source_Class_ID,Subject_ID) select id,DEAD_LINE,Destinantion_Class_ID,Source_Class_ID,Subject_ID from BASIC_ORDER b where b.order_type_id=9");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=9");

               #endregion
               #region ПЕРЕВОДНОЙ ОТМЕНЕН (с/о)
               Database.AddTable("ORD_TRIAL_MOVE_CANCEL",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                              new Column("Current_Class_TYPE",
                                                         typeof(byte), ColumnProperties.NotNull),
                                              new Column("Subject_ID",
                                                         typeof(long), ColumnProperties.NotNull));
               Database.AddForeignKey("ORD_TRIAL_MOVE_CANCEL", "Current_Class_TYPE", "DX_CLASS_TYPE", "ID");
               Database.AddForeignKey("ORD_TRIAL_MOVE_CANCEL", "Subject_ID", "SUBJECT", "ID");

               CommitChanges();

               // Likewise, Current_Class_ID from the source is stored in Current_Class_TYPE and
               // must be a DX_CLASS_TYPE id.
               Database.ExecuteNonQuery("insert into ORD_TRIAL_MOVE_CANCEL (id,Current_Class_TYPE,Subject_ID) select id,Current_Class_ID,Subject_ID from BASIC_ORDER b where b.order_type_id=10");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=10");
               
                #endregion 
               #region ОСТАВ НА ВТ ГОД (с/о)
               // Id-only table for type 15; its decision data sits in ORD_MOVE_CLASS_UP_DOWN.
               Database.AddTable("ORD_STAY_ANOTHER_YEAR",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_STAY_ANOTHER_YEAR (id) select id from BASIC_ORDER b where b.order_type_id=15");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=15");
               #endregion
              
                #region ИЗМ фам имени отчества (с/о)
               // Name change details for type 29. Old and new name parts are stored in separate
               // columns, and Document_ID is tied to STUDENT_DOCUMENT only after the copy.
               Database.AddTable("ORD_NAME_CHANGE",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                              new Column("WORKER_POSITION",
                                                         typeof(string), 150),
                                              new Column("WORKER_FIO",
                                                         typeof(string), 150),
                                              new Column("SUBMIT_DATE",
                                                         typeof(DateTime)),
                                              new Column("OLDFIO_FAMILY",
                                                         typeof(string), 45),
                                              new Column("OLDFIO_NAME",
                                                         typeof(string), 30),
                                              new Column("OLDFIO_SURNAME",
                                                         typeof(string), 30),
                                              new Column("NEWFIO_FAMILY",
                                                         typeof(string), 45),
                                              new Column("NEWFIO_NAME",
                                                         typeof(string), 30),
                                              new Column("NEWFIO_SURNAME",
                                                         typeof(string), 30),
                                              new Column("Document_ID",
                                                         typeof(long)));
              
               CommitChanges();

               Database.ExecuteNonQuery("insert into ORD_NAME_CHANGE (id,WORKER_POSITION,WORKER_FIO,SUBMIT_DATE,Document_ID,OLDFIO_FAMILY,OLDFIO_NAME,OLDFIO_SURNAME,NEWFIO_FAMILY,NEWFIO_NAME,NEWFIO_SURNAME) select id,WORKER_POSITION,WORKER_FIO,SUBMIT_DATE,Document_ID,OLDFIO_FAMILY,OLDFIO_NAME,OLDFIO_SURNAME,NEWFIO_FAMILY,NEWFIO_NAME,NEWFIO_SURNAME from BASIC_ORDER b where b.order_type_id=29");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=29");
               // Because this key is created after the rows are copied, the copied Document_ID
               // values must already match STUDENT_DOCUMENT ids for the constraint to be added;
               // null values pass.
               Database.AddForeignKey("ORD_NAME_CHANGE", "DOCUMENT_ID", "STUDENT_DOCUMENT", "ID");

               #endregion

               #region ПЕРЕВОД ПАРАЛ КЛАСС (с/о)
               // Type 7 moves keep both the new and the previous class. Last_Class_ID may be null
               // and is filled afterwards from STUDENT_IN_CLASS.
               Database.AddTable("ORD_MOVE_TO_PARALLEL_CLASS",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                              new Column("New_Class_ID",
                                                         typeof(long), ColumnProperties.NotNull),
                                              new Column("Last_Class_ID",
                                                         typeof(long)),
                                              new Column("REASON",
                                                         typeof(string), 200));
               Database.AddForeignKey("ORD_MOVE_TO_PARALLEL_CLASS", "New_Class_ID", "SCHOOL_CLASS", "ID");
               Database.AddForeignKey("ORD_MOVE_TO_PARALLEL_CLASS", "Last_Class_ID", "SCHOOL_CLASS", "ID");

               CommitChanges();

               Database.ExecuteNonQuery("insert into ORD_MOVE_TO_PARALLEL_CLASS (id,New_Class_ID,Last_Class_ID,Reason) select id,New_Class_ID,Last_Class_ID,Reason from BASIC_ORDER b where b.order_type_id=7");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=7");
               // Fills only the Last_Class_ID values still null after the copy, using the largest
               // school_class_id among STUDENT_IN_CLASS rows whose order_out_id is this order.
               // Example: if those rows hold class ids 5 and 9, Last_Class_ID becomes 9. With no
               // such rows, max returns null and the column stays null.
               Database.ExecuteNonQuery("update ord_move_to_parallel_class o set o.last_class_id = (select max(sic.school_class_id) from student_in_class sic where sic.order_out_id = o.id) where o.last_class_id is null");
                #endregion

               #region ПЕРЕВОД В ДРУГОЙ КЛАСС (ouо --> ou) (с/о)
               // Has the same layout as the parallel move, but no rows are copied into it here;
               // its order type 109 is registered near the end of Up.
               Database.AddTable("ORD_MOVE_TO_OTHER_CLASS",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                              new Column("New_Class_ID",
                                                         typeof(long), ColumnProperties.NotNull),
                                              new Column("Last_Class_ID",
                                                         typeof(long)),
                                              new Column("REASON",
                                                         typeof(string), 150));
               Database.AddForeignKey("ORD_MOVE_TO_OTHER_CLASS", "New_Class_ID", "SCHOOL_CLASS", "ID");
               Database.AddForeignKey("ORD_MOVE_TO_OTHER_CLASS", "Last_Class_ID", "SCHOOL_CLASS", "ID");

               CommitChanges();

               #endregion
               #region СМЕНА вида(с/о)
               Database.AddTable("ORD_CHANGE_STUDY_TYPE",
                                        new Column("id", typeof(long), ColumnProperties.NotNull | ColumnProperties.PrimaryKey));

               CommitChanges();
               // Types 16, 17, 18 and 19 are grouped here. Their own tables below split them as 19
               // Default, 16 Extern, 18 Family and 17 Individual, and each adds its own
               // ORD_STUDENT row.
               Database.ExecuteNonQuery("insert into ORD_CHANGE_STUDY_TYPE (id) select id from BASIC_ORDER b where b.order_type_id=16 or b.order_type_id=17 or b.order_type_id=18 or b.order_type_id=19");

               #region ВЕРНУТЬ НА ПРОГР.ОБУЧЕНИЕ (с/о)

               // To_Class_Type and Previous_Study_Type are NOT NULL byte references to
               // DX_CLASS_TYPE and DX_STUDY_TYPE.
               Database.AddTable("ORD_Change_TO_Default",
                                                new Column("id",
                                                            typeof(long),
                                                            ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                                new Column("START_DATE",
                                                            typeof(DateTime)),
                                                new Column("To_Class_Type",
                                                            typeof(byte), ColumnProperties.NotNull),
                                                new Column("Previous_Study_Type",
                                                            typeof(byte), ColumnProperties.NotNull));
               Database.AddForeignKey("ORD_Change_TO_Default", "To_Class_Type", "DX_CLASS_TYPE", "ID");
               Database.AddForeignKey("ORD_Change_TO_Default", "Previous_Study_Type", "DX_STUDY_TYPE", "ID");
               CommitChanges();

               // To_Class_Type_ID and Previous_Study_Type_ID lose their _ID suffix in the target.
               Database.ExecuteNonQuery("insert into ORD_Change_TO_Default (id,START_DATE,To_Class_Type,Previous_Study_Type) select id,START_DATE,To_Class_Type_ID,Previous_Study_Type_ID from BASIC_ORDER b where  b.order_type_id=19");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=19");
               #endregion
               #region ПЕРЕВ ВАН-Е Ф-ЮЮ ФИО (с/о)
               // ToClass_Type receives the source column To_Class_Type_ID and must be a
               // DX_CLASS_TYPE id. From_Class_ID is an optional SCHOOL_CLASS reference.
               Database.AddTable("ORD_Change_TO_Extern",
                                                new Column("id",
                                                           typeof(long),
                                                           ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                                new Column("RESPONSIBLE_FIO",
                                                            typeof(string), 150),
                                                new Column("ToClass_Type",
                                                            typeof(byte), ColumnProperties.NotNull),
                                                new Column("From_Class_ID",
                                                           typeof(long)));

               Database.AddForeignKey("ORD_Change_TO_Extern", "ToClass_Type", "DX_CLASS_TYPE", "ID");
               Database.AddForeignKey("ORD_Change_TO_Extern", "From_Class_ID", "SCHOOL_CLASS", "ID");
               CommitChanges();

               Database.ExecuteNonQuery("insert into ORD_Change_TO_Extern (id,RESPONSIBLE_FIO,ToClass_Type,From_Class_ID) select id,RESPONSIBLE_FIO,To_Class_Type_ID,From_Class_ID from BASIC_ORDER b where  b.order_type_id=16");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=16");
               #endregion

               #region ПЕРЕВ НА СЕМЕЙ (с/о)
               // The family and individual tables point at a SCHOOL_CLASS row through To_Class_ID,
               // which may be null.
               Database.AddTable("ORD_Change_TO_Family",
                                                new Column("id",
                                                           typeof(long),
                                                           ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                                new Column("RESPONSIBLE_FIO",
                                                            typeof(string), 150),
                                                new Column("To_Class_ID",
                                                           typeof(long)));
               Database.AddForeignKey("ORD_Change_TO_Family", "To_Class_ID", "SCHOOL_CLASS", "ID");
               CommitChanges();

               Database.ExecuteNonQuery("insert into ORD_Change_TO_Family (id,RESPONSIBLE_FIO,To_Class_ID) select id,RESPONSIBLE_FIO,To_Class_ID from BASIC_ORDER b where  b.order_type_id=18");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=18");

               #endregion
               #region toindividual
               // Same as the family table plus WHO_GAVE_CONCLUSION. Its insert lists the columns
               // in another order, but the target and source lists match by position.
               Database.AddTable("ORD_Change_TO_Individual",
                                                new Column("id",
                                                           typeof(long),
                                                           ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                                new Column("RESPONSIBLE_FIO",
                                                            typeof(string), 150),
                                                new Column("WHO_GAVE_CONCLUSION",
                                                            typeof(string), 150),
                                                new Column("To_Class_ID",
                                                           typeof(long)));

               Database.AddForeignKey("ORD_Change_TO_Individual", "To_Class_ID", "SCHOOL_CLASS", "ID");
               CommitChanges();

               Database.ExecuteNonQuery("insert into ORD_Change_TO_Individual (id,RESPONSIBLE_FIO,To_Class_ID,WHO_GAVE_CONCLUSION) select id,RESPONSIBLE_FIO,To_Class_ID,WHO_GAVE_CONCLUSION from BASIC_ORDER b where  b.order_type_id=17");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=17");

               #endregion

               #endregion //СМЕНА ВИДА (с/о)

               #region ДОПУСК К ГА (с/о)
               // Exam admission decisions shared by types 11, 12, 21 and 23; each of these types
               // gets its own id-only table and ORD_STUDENT row in the nested regions.
               Database.AddTable("ORD_Base_Grant_Exam",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                              new Column("DECISION_NUMBER",
                                                         typeof(string), 150),
                                              new Column("DECISION_DATE",
                                                         typeof(DateTime)));
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_Base_Grant_Exam (id,DECISION_NUMBER,DECISION_DATE) select id,DECISION_NUMBER,DECISION_DECISION_DATE from BASIC_ORDER b where b.order_type_id=21 or b.order_type_id=11 or b.order_type_id=23 or b.order_type_id=12");

                #region ДОП К ГА (БО) ouо
               // Id-only table for type 11; the next three tables follow the same shape for 21, 12
               // and 23.
               Database.AddTable("ORD_Grant_Basic_Exam",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_Grant_Basic_Exam (id) select id from BASIC_ORDER b where b.order_type_id=11");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=11");
              #endregion
                #region ДОП К ГА (БО) extern
               Database.AddTable("ORD_Grant_Basic_Extern_Exam",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_Grant_Basic_Extern_Exam (id) select id from BASIC_ORDER b where b.order_type_id=21");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=21");
              #endregion

               #region  ДОПУСК К ГА (БО)
               Database.AddTable("ORD_Grant_Full_Exam",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_Grant_Full_Exam (id) select id from BASIC_ORDER b where b.order_type_id=12");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=12");
               #endregion
                #region ДОП К ГА ПОЛНОЕ ouо
               Database.AddTable("ORD_Grant_Full_Extern_Exam",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_Grant_Full_Extern_Exam (id) select id from BASIC_ORDER b where b.order_type_id=23");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=23");
               #endregion 
               #endregion

               #region ЗАЧИСЛЕНИЕ (с/о)
               // Enrolment group table for types 1 and 2. Type 2 is detailed in ORD_Enter_New and
               // type 1 in ORD_Enter_Old, and each adds its own ORD_STUDENT row.
               Database.AddTable("ORD_Include_Student",
                                             new Column("id",
                                                        typeof(long),
                                                        ColumnProperties.NotNull | ColumnProperties.PrimaryKey));

               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_Include_Student (id) select id from BASIC_ORDER b where b.order_type_id=1 or b.order_type_id=2");
               #endregion
               #region ЗАЧИСЛ НОВ
               Database.AddTable("ORD_Enter_New",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_Enter_New (id) select id from BASIC_ORDER b where b.order_type_id=2");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=2");
               #endregion
                #region ЗАЧИСЛ ИЗ ДРУГИХ ОУ
               // Where_From holds text checked against D_WHERE_FROM_TYPE; the value comes from the
               // source column Where_From_TYPE.
               Database.AddTable("ORD_Enter_Old",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                              new Column("WHERE_FROM_ADDRESS",
                                                         typeof(string), 200),
                                              new Column("Where_From",
                                                         typeof(string), 60));
               Database.AddForeignKey("ORD_Enter_Old", "Where_From", "D_WHERE_FROM_TYPE", "TEXT");
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_Enter_Old (id,WHERE_FROM_ADDRESS,Where_From) select id,WHERE_FROM_ADDRESS,Where_From_TYPE from BASIC_ORDER b where b.order_type_id=1");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=1");
               #endregion
               #region 
               // Groups types 4, 13, 14, 22, 24, 25, 26 and 28; every one of them except 4 also
               // goes into ORD_BASE_OU_OUT with its decision data.
               Database.AddTable("ORD_EXCLUDE",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_EXCLUDE (id) select id from BASIC_ORDER b where b.order_type_id=28 or b.order_type_id=22 or b.order_type_id=24 or b.order_type_id=25 or b.order_type_id=26 or b.order_type_id=13  or b.order_type_id=14 or b.order_type_id=4");

                #region 
               Database.AddTable("ORD_BASE_OU_OUT",
                                              new Column("id", typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                              new Column("DECISION_NUMBER",
                                                         typeof(string), 150),
                                              new Column("DECISION_DATE",
                                                         typeof(DateTime)));
               CommitChanges();
               // Type 4 is not in this list, so type 4 orders have no decision number and date in
               // this table.
               Database.ExecuteNonQuery("insert into ORD_BASE_OU_OUT (id,DECISION_NUMBER,DECISION_DATE) select id,DECISION_NUMBER,DECISION_DECISION_DATE from BASIC_ORDER b where b.order_type_id=28 or b.order_type_id=22 or b.order_type_id=24 or b.order_type_id=13 or b.order_type_id=14 or b.order_type_id=25 or b.order_type_id=26");

               #endregion 
                #region  ОТЧИС ИЗ УЧЕ OUо (с/о)
               // Takes types 13, 22 and 25, while ORD_Full_SCHOOL_OUT below takes 14, 24 and 26.
               // Example: a type 22 order lands in ORD_EXCLUDE, ORD_BASE_OU_OUT,
               // ORD_BASIC_SCHOOL_OUT, ORD_BASIC_SCHOOL_Extern_OUT and ORD_STUDENT.
               Database.AddTable("ORD_BASIC_SCHOOL_OUT",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_BASIC_SCHOOL_OUT (id ) select id from BASIC_ORDER b where  b.order_type_id=13 or b.order_type_id=22 or b.order_type_id=25");
               // Only type 13 is added to ORD_STUDENT here. Types 22 and 25 get their ORD_STUDENT
               // rows in their own regions, so each type is inserted once.
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=13");
              #endregion 
               #region  ОТЧИС ИЗ УЧЕ (с/о)
               Database.AddTable("ORD_BASIC_SCHOOL_Extern_OUT",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_BASIC_SCHOOL_Extern_OUT (id ) select id from BASIC_ORDER b where  b.order_type_id=22");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=22");
               #endregion
               #region  ОТЧИС ИЗ УЧЕ ПОЛНО OUо
               Database.AddTable("ORD_Full_SCHOOL_OUT",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_Full_SCHOOL_OUT (id ) select id from BASIC_ORDER b where  b.order_type_id=14 or b.order_type_id=24 or b.order_type_id=26");
               // Only type 14 is added here; 24 and 26 are added to ORD_STUDENT in their own
               // regions.
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=14");
               #endregion
               #region  ОТЧИС ПОЛНОСТЬЮ EXTERN
               Database.AddTable("ORD_Full_SCHOOL_Extern_OUT",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_Full_SCHOOL_Extern_OUT (id ) select id from BASIC_ORDER b where  b.order_type_id=24");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=24");
               #endregion
               #region  //справки о выдаче БО
               // Types 25 and 26 each get their own id-only table in addition to the basic or full
               // school out table.
               Database.AddTable("ORD_Spravka_Basic_Out",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
               CommitChanges();

               Database.ExecuteNonQuery("insert into ORD_Spravka_Basic_Out (id ) select id from BASIC_ORDER b where  b.order_type_id=25");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=25");
                #endregion 
               #region  //справки о выдаче полного OUо
               Database.AddTable("ORD_Spravka_Full_OUT",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey));
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_Spravka_Full_OUT  (id ) select id from BASIC_ORDER b where  b.order_type_id=26");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=26");
               #endregion
               #region 
               // Type 28 stores its decision number and date here as well as in ORD_BASE_OU_OUT.
               Database.AddTable("ORD_EXCLUDE_FROM_OU",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                              new Column("DECISION_NUMBER",
                                                         typeof(string), 150),
                                              new Column("DECISION_DATE",
                                                         typeof(DateTime)));
               CommitChanges();
               Database.ExecuteNonQuery("insert into ORD_EXCLUDE_FROM_OU (id,DECISION_NUMBER,DECISION_DATE) select id,DECISION_NUMBER,DECISION_DECISION_DATE from BASIC_ORDER b where b.order_type_id=28");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=28");
                #endregion
               #region 
               //Приказ об отчислении (с/о) дополнение
               Database.RemoveForeignKey("FKREASON_FOR_OSH_ID_LEAVING_REA", "leaving_reason_type");
               // The key on leaving_reason_type.REASON_FOR_OSH_ID was dropped by name on the line
               // above and is recreated here against DX_OSH_LEAVING_REASON, without a name
               // argument.
               Database.AddForeignKey("leaving_reason_type", "REASON_FOR_OSH_ID", "DX_OSH_LEAVING_REASON", "ID");

               // The key on reason_to_place_type is removed before its values are rewritten and is
               // only recreated after every rewritten value is in place.
               Database.RemoveForeignKey("FKREASON_FOR_OSH_ID_REASON_TO_P", "reason_to_place_type");
               CommitChanges();

               // Renumbers REASON_FOR_OSH_ID: each old value from 1757 to 1770 becomes that value
               // minus 1757, for example 1757 to 0, 1760 to 3 and 1770 to 13. The new range 0 to
               // 13 lies outside the old one, so no update can match a row that an earlier update
               // already changed.
               Database.ExecuteNonQuery("update reason_to_place_type set REASON_FOR_OSH_ID = 0  where REASON_FOR_OSH_ID = 1757");
               Database.ExecuteNonQuery("update reason_to_place_type set REASON_FOR_OSH_ID = 1  where REASON_FOR_OSH_ID = 1758");
               Database.ExecuteNonQuery("update reason_to_place_type set REASON_FOR_OSH_ID = 2  where REASON_FOR_OSH_ID = 1759");
               Database.ExecuteNonQuery("update reason_to_place_type set REASON_FOR_OSH_ID = 3  where REASON_FOR_OSH_ID = 1760");
               Database.ExecuteNonQuery("update reason_to_place_type set REASON_FOR_OSH_ID = 4  where REASON_FOR_OSH_ID = 1761");
               Database.ExecuteNonQuery("update reason_to_place_type set REASON_FOR_OSH_ID = 5  where REASON_FOR_OSH_ID = 1762");
               Database.ExecuteNonQuery("update reason_to_place_type set REASON_FOR_OSH_ID = 6  where REASON_FOR_OSH_ID = 1763");
               Database.ExecuteNonQuery("update reason_to_place_type set REASON_FOR_OSH_ID = 7  where REASON_FOR_OSH_ID = 1764");
               Database.ExecuteNonQuery("update reason_to_place_type set REASON_FOR_OSH_ID = 8  where REASON_FOR_OSH_ID = 1765");
               Database.ExecuteNonQuery("update reason_to_place_type set REASON_FOR_OSH_ID = 9  where REASON_FOR_OSH_ID = 1766");
                Database.ExecuteNonQuery("update reason_to_place_type set REASON_FOR_OSH_ID = 10 where REASON_FOR_OSH_ID = 1767");
               Database.ExecuteNonQuery("update reason_to_place_type set REASON_FOR_OSH_ID = 11 where REASON_FOR_OSH_ID = 1768");
               Database.ExecuteNonQuery("update reason_to_place_type set REASON_FOR_OSH_ID = 12 where REASON_FOR_OSH_ID = 1769");
               Database.ExecuteNonQuery("update reason_to_place_type set REASON_FOR_OSH_ID = 13 where REASON_FOR_OSH_ID = 1770");
               CommitChanges();
               // Recreates the key with an explicit constraint name; every renumbered value must
               // then exist as an ID in DX_OSH_LEAVING_REASON.
               Database.AddForeignKey("FKREASON_FOR_OSH_ID_REASON_TO_", "reason_to_place_type", "REASON_FOR_OSH_ID", "DX_OSH_LEAVING_REASON", "ID");
               #endregion
               #region  в его распоряж из с/о
               // Leave orders of type 4 store the destination address, a reason text and a
               // reference to reason_to_place_type.
               Database.AddTable("ORD_LEAVE_OU",
                                              new Column("id",
                                                         typeof(long),
                                                         ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                              new Column("LEAVING_ADDRESS",
                                                         typeof(string), 200),
                                              new Column("REASON",
                                                         typeof(string), 200),
                                              new Column("Reason_To_Place_ID",
                                                         typeof(long))
                                              );
               // Reason_To_Place_ID refers to the ID column of that table, not to
               // REASON_FOR_OSH_ID, so the renumbering above does not change which rows it may
               // point to.
               Database.AddForeignKey("ORD_LEAVE_OU", "Reason_To_Place_ID", "Reason_To_Place_TYPE", "ID");
               CommitChanges();

               Database.ExecuteNonQuery("insert into ORD_LEAVE_OU (id,LEAVING_ADDRESS,REASON,Reason_To_Place_ID) select id,LEAVING_ADDRESS,REASON,Reason_To_Place_ID from BASIC_ORDER b where b.order_type_id=4");
               Database.ExecuteNonQuery("insert into ORD_STUDENT (id) select id from BASIC_ORDER b where b.order_type_id=4");

               #endregion
               #endregion
               #endregion

               CommitChanges();

               // TEXT is a binary column of up to 5000 bytes. It receives RTF bytes built in
               // memory rather than values from an insert-select.
               Database.AddTable("ORD_ARBITRARY",
                                        new Column("id", typeof(long), ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                        new Column("NAME", typeof(string), 150), new Column("TEXT", typeof(byte[]), 5000));
                CommitChanges();

                // Buffers every type 777 row. The list is filled completely before any insert, so
                // its size grows with the number of such orders.
                List<ArbitraryOrderData> arbitraryOrders = new List<ArbitraryOrderData>();
                // Columns are read by position to match the select list: 0 is ID, 1 is NAME and 2
                // is TEXT.
                using (IDataReader r = Database.ExecuteQuery("select ID, NAME, TEXT from BASIC_ORDER b where b.order_type_id=777"))
                {
                    // One RichTextBox is reused for every row. Assigning Text replaces the
                    // previous content, and Rtf then returns markup for the current text only.
                    var rich = new RichTextBox();
                    // The font is set before any text, so the RTF produced for every row carries
                    // Times New Roman at 12 points; the last argument is a GDI character set byte
                    // passed as a raw value.
                    rich.Font = new Font("Times New Roman", 12, FontStyle.Regular, GraphicsUnit.Point,
                           ((byte)(204)));
                    while (r.Read())
                    {
                        byte[] bytes = null;
                        
                        // On Oracle the TEXT value is read as a string of hexadecimal digits and
                        // decoded by hand; on other databases the raw bytes are read directly.
                        if (Helpers.IsOracleMigration(Database))
                        {
                            string result = r.GetString(2);
                            // An empty string leaves bytes null, which later becomes an empty rich
                            // text.
                            if (result.Length > 0)
                            {
                                // Two hex digits make one byte, so the string length is halved
                                // with integer division. Example: "414243" has 6 characters and
                                // gives 3 bytes, parsed from "41", "42" and "43". In a 7-character
                                // string the last, unpaired digit is ignored.
                                int numChars = result.Length / 2;
                                bytes = new byte[numChars];
                                for (int i = 0; i < numChars; i++)
                                {
                                    // byte.Parse with HexNumber accepts upper- and lower-case
                                    // digits and throws FormatException on any other character,
                                    // which stops the migration.
                                    bytes[i] = byte.Parse(result.Substring(2 * i, 2), System.Globalization.NumberStyles.HexNumber);
                                }
                            }
                        }
                        else
                        {
                            // The buffer is fixed at 5000 bytes, the declared size of the target
                            // column; GetBytes copies from offset 0 of the field into the start of
                            // the buffer.
                            bytes = new byte[5000];
                            r.GetBytes(2, 0, bytes, 0, 5000);
                        }
                            
                        
                        // The bytes are decoded as UTF-8 into plain text. Null bytes give an empty
                        // string, so the RichTextBox is still cleared for this row.
                        rich.Text = bytes != null ? Encoding.UTF8.GetString(bytes) : string.Empty;
                        
                        // The id is parsed from the string form of the raw value, which works for
                        // any numeric type the provider returns as long as it prints as an
                        // integer; Bytes holds the RTF markup encoded as UTF-8.
                        ArbitraryOrderData data = new ArbitraryOrderData
                                                      {
                                                          Id = long.Parse(r.GetValue(0).ToString()),
                                                          Name = r.GetString(1),
                                                          Bytes =
                                                              Encoding.UTF8.
                                                              GetBytes(
                                                              rich.Rtf)
                                                      };
                        arbitraryOrders.Add(data);
                    }
                }

                // Parameter placeholders depend on the provider: Oracle uses a colon and other
                // databases an at sign, so the names become :id, :name, :text or @id, @name,
                // @text.
                var paramSymbol = Helpers.IsOracleMigration(Database) ? ":" : "@";

                var paramId = String.Format("{0}id", paramSymbol);
                var paramName = String.Format("{0}name", paramSymbol);
                var paramText = String.Format("{0}text", paramSymbol);

                // The insert uses an ADO.NET command on the migration's connection, so the binary
                // TEXT value can be bound as a parameter instead of being written into SQL text.
                using (var cmd = Database.Connection.CreateCommand())
                {
                    // The framework transaction is begun and committed at once. Then the
                    // connection is opened and a separate connection-level transaction is attached
                    // to the command.
                    Database.BeginTransaction();
                    Database.Commit();
                    Database.Connection.Open();
                    cmd.Transaction = Database.Connection.BeginTransaction();
                    // One command with three parameters is prepared once; the loop only changes
                    // parameter values and executes again.
                    cmd.CommandText = String.Format("insert into ORD_ARBITRARY (ID, NAME, TEXT) values ({0}, {1}, {2})", paramId, paramName, paramText);
                    cmd.CommandType = CommandType.Text;
                    var idParam = cmd.CreateParameter();
                    idParam.ParameterName = paramId;
                    cmd.Parameters.Add(idParam);
                    var nameParam = cmd.CreateParameter();
                    nameParam.ParameterName = paramName;
                    cmd.Parameters.Add(nameParam);
                    var textParam = cmd.CreateParameter();
                    textParam.ParameterName = paramText;
                    cmd.Parameters.Add(textParam);
                    // Each buffered order becomes one ORD_ARBITRARY row with its original id. An
                    // empty list runs no insert, and the transaction is still committed.
                    foreach (var data in arbitraryOrders)
                    {
                        idParam.Value = data.Id;
                        nameParam.Value = data.Name;
                        textParam.Value = data.Bytes;
                        cmd.ExecuteNonQuery();
                    }
                    // All inserts are committed together here; if any insert throws, the using
                    // block disposes the command and this commit is never reached.
                    cmd.Transaction.Commit();
                }

                // The student and worker arbitrary tables use string TEXT columns and are created
                // empty; their order types 778 and 779 are registered at the end of Up.
                Database.AddTable("ORD_ARBITRARY_STUDENT",
                                    new Column("id", typeof(long), ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                     new Column("NAME", typeof(string), 150), 
                                     new Column("TEXT", typeof(string), 5000));
                Database.AddTable("ORD_ARBITRARY_WORKER",
                                        new Column("id", typeof(long), ColumnProperties.NotNull | ColumnProperties.PrimaryKey),
                                        new Column("NAME", typeof(string), 150),
                                        new Column("TEXT", typeof(string), 5000));

               // CommitChanges runs before the order type updates and the foreign key changes that
               // follow.
               CommitChanges();
               //1. Перевод на другое место внутри параллели 
               Database.ExecuteNonQuery("update DX_ORDER_TYPE set ORDER_CLASS = 'MoveToParallelClassOrder' where ID = 7");
               //2. Перевод в другой класс (ouо --> ou) 
               Database.ExecuteNonQuery("insert into DX_ORDER_TYPE (ID,ORDER_CLASS,TEXT,PREFIX) values (109,'MoveToOtherClassOrder','Приказ о переводе учащихся в другой класс','01-04-')");
               // Adds the extra vacation days to the base count before the column is dropped;
               // running the two lines in the other order would lose EXTRA_VACATION_DAYS. Example:
               // base 24 and extra 4 become base 28.
               Database.ExecuteNonQuery("update vacation set BASE_VACATION_DAYS = BASE_VACATION_DAYS + EXTRA_VACATION_DAYS");
               Database.RemoveColumn("vacation", "EXTRA_VACATION_DAYS");
               // Each link table's key is dropped by its old name and recreated against the new
               // tables. Worker order links now point to ORD_WORKER and student order links to
               // ORD_STUDENT, so every order id these tables reference must already be present
               // there.
               Database.RemoveForeignKey("FKWORKER_ORDER_ID_WORKER_TO_ORD", "WORKER_TO_ORDER");
               Database.AddForeignKey("WORKER_TO_ORDER", "WORKER_ORDER_ID", "ORD_WORKER", "ID"); 
               Database.RemoveForeignKey("FKSTUDENT_ORDER_ID_STUDENT_TO_O", "STUDENT_TO_ORDER");
               Database.AddForeignKey("STUDENT_TO_ORDER", "STUDENT_ORDER_ID", "ORD_STUDENT", "ID");
               // ORDER_IN_ID and ORDER_OUT_ID of STUDENT_IN_CLASS, and the same pair in
               // STUDENT_IN_OU, all reference ORD_STUDENT from here on.
               Database.RemoveForeignKey("FKORDER_IN_ID_STUDENT_IN_CLASS", "STUDENT_IN_CLASS");
               Database.AddForeignKey("STUDENT_IN_CLASS", "ORDER_IN_ID", "ORD_STUDENT", "ID");
               Database.RemoveForeignKey("FKORDER_OUT_ID_STUDENT_IN_CLASS", "STUDENT_IN_CLASS");
               Database.AddForeignKey("STUDENT_IN_CLASS", "ORDER_OUT_ID", "ORD_STUDENT", "ID");
               Database.RemoveForeignKey("FK_ORDER_IN_ID_IN_STUDENT_IN_OU", "STUDENT_IN_OU");
               Database.AddForeignKey("STUDENT_IN_OU", "ORDER_IN_ID", "ORD_STUDENT", "ID");
               Database.RemoveForeignKey("FKORDER_OUT_ID_STUDENT_IN_OU", "STUDENT_IN_OU");
               Database.AddForeignKey("STUDENT_IN_OU", "ORDER_OUT_ID", "ORD_STUDENT", "ID");
               // Both keys of WORKER_BONUS are recreated: WORKER_ID against WORKER and ORDER_ID
               // against ORD_WORKER.
               Database.RemoveForeignKey("FK_WORKER_ID_IN_WORKER_BONUS", "WORKER_BONUS");
               Database.AddForeignKey("WORKER_BONUS", "WORKER_ID", "WORKER", "ID");
               Database.RemoveForeignKey("FK_ORDER_ID_IN_WORKER_BONUS", "WORKER_BONUS");
               Database.AddForeignKey("WORKER_BONUS", "ORDER_ID", "ORD_WORKER", "ID");

               // Registers order types 778 and 779 with null prefixes and the order classes for
               // the two arbitrary tables created above.
               Database.ExecuteNonQuery("insert into dx_order_type (id, prefix, order_class, text) values (778, null, 'ArbitraryStudentOrder', 'Произвольный приказ по ученикам')");
               Database.ExecuteNonQuery("insert into dx_order_type (id, prefix, order_class, text) values (779, null, 'ArbitraryWorkerOrder', 'Произвольный приказ по сотрудникам')");
        }

        public override void Down()
        {
        }
    }
}
