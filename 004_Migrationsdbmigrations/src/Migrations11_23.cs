/*
 * Schema and data migrations numbered 11 through 23, each a class whose Up method changes the
 * database through the inherited Database object and the CommitChanges, AddVersion and Helpers
 * calls. Most data moves follow one order: add the new column or table, commit so later statements
 * can refer to it, copy or translate the data with raw SQL, add foreign keys, and only then drop
 * the old key, column or table. The Migration attribute numbers set the run order, and each
 * migration expects the schema left by the ones before it. Helpers.IsOracleMigration selects
 * Oracle-only steps or SQL where the two paths differ.
 */
using System;
using System.Collections.Generic;
using Migrator;

namespace Migrations.db.migrations
{
    /// <summary>
    /// Replaces the id-keyed language_type lookup with ds_language_type, keyed by its text, and
    /// switches student, SCHOOL_CLASS and FOREIGN_LANGUAGE from a numeric language id to the
    /// language text.
    /// </summary>
    [Migration(11)]
    public class MigrateLanguageType : IXMENEXMigration
    {
        public override void Up()
        {
            // на всякий случай
            if (Helpers.IsOracleMigration(Database))
            {
                // This index is dropped only on Oracle; on other databases the name is handled
                // solely by the RemoveForeignKey call further down.
                Database.DropIndex("UNQ1_FOREIGN_LANG");
            }
            // The text column is the primary key, so every reference to ds_language_type further
            // down is by text, and duplicate texts in language_type would make the insert below
            // fail.
            Database.AddTable("ds_language_type",
                new Column("text", typeof(string), 90, ColumnProperties.PrimaryKey),
                new Column("D7REPORT_CODE", typeof(byte)),
                new Column("IS_FOREIGN", typeof(bool)),
                new Column("inner_id", typeof(byte))
                );

            CommitChanges(); //необходимо, потому что далее я ссылаюсь на колонки

            // Every column except id is copied, so the old ids survive only in language_type,
            // which the three update statements below still read.
            Database.ExecuteNonQuery("insert into ds_language_type (text, D7REPORT_CODE, IS_FOREIGN, inner_id) select text, D7REPORT_CODE, IS_FOREIGN, inner_id from language_type");

            // The old foreign key has to go before native_language_id can be dropped at the end of
            // this block.
            Database.RemoveForeignKey("FKNATIVE_LANGUAGE_ID_STUDENT", "student");
            Database.AddColumn("student", "native_language_type", typeof(string), 90);
            CommitChanges();
            // A correlated subquery turns each student's language id into its text; a student with
            // a null or unmatched Native_Language_ID gets null.
            Database.ExecuteNonQuery("update student s set s.Native_Language_Type=(select l.text from language_type l where l.id=s.Native_Language_ID)");
            // Added only after the update, so every non-null value already exists in
            // ds_language_type, since both came from language_type.
            Database.AddForeignKey("student", "Native_Language_Type", "ds_language_type", "text");
            Database.RemoveColumn("student", "native_language_id");

            // Same drop-key, add, commit, translate, re-key, drop-column sequence as for student,
            // applied to SCHOOL_CLASS.
            Database.RemoveForeignKey("FK_LANGUAGE_ID_IN_SCHOOL_CLASS", "SCHOOL_CLASS");
            Database.AddColumn("SCHOOL_CLASS", "language_type", typeof(string), 90);
            CommitChanges();
            Database.ExecuteNonQuery("update SCHOOL_CLASS s set s.Language_Type=(select l.text from language_type l where l.id=s.LANGUAGE_ID)");
            Database.AddForeignKey("SCHOOL_CLASS", "Language_Type", "ds_language_type", "text");
            Database.RemoveColumn("SCHOOL_CLASS", "LANGUAGE_ID");

            // Same sequence again for FOREIGN_LANGUAGE, with its unique constraint rebuilt before
            // LANGUAGE_ID is dropped.
            Database.RemoveForeignKey("FKLANGUAGE_ID_FOREIGN_LANGUAGE", "FOREIGN_LANGUAGE");
            Database.AddColumn("FOREIGN_LANGUAGE", "language_type", typeof(string), 90);
            CommitChanges();
            Database.ExecuteNonQuery("update FOREIGN_LANGUAGE s set s.Language_Type=(select l.text from language_type l where l.id=s.LANGUAGE_ID)");
            Database.AddForeignKey("FOREIGN_LANGUAGE", "Language_Type", "ds_language_type", "text");
            Database.RemoveForeignKey("UNQ1_FOREIGN_LANG", "FOREIGN_LANGUAGE");
            // The pair LANGUAGE_TYPE, WORKER_ID must be unique; two rows sharing both values would
            // make this step fail.
            Database.AddUniqueConstraint("UNQ1_FOREIGN_LANG", "FOREIGN_LANGUAGE", "LANGUAGE_TYPE,WORKER_ID");
            Database.RemoveColumn("FOREIGN_LANGUAGE", "LANGUAGE_ID");
            CommitChanges();

            // Dropped last because all three translating updates read language_type.
            Database.RemoveTable("language_type");
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Moves student-specific data out of the shared person, person_document, medical_insurance and
    /// contact tables into new student columns and new student_document and student_contact tables,
    /// then deletes the person rows that belonged to students.
    /// </summary>
    [Migration(12)]
    public class StudentModifications : IXMENEXMigration
    {
        public override void Up()
        {
            //привожу эти данные к порядку, чтобы был возможен частичный откат
            Database.ExecuteNonQuery("update student s set s.person_id = null where s.id in (2475014000000064295, 2475014000000064304, 2475014000000064313)");
            // Dependent student_in_parallel rows are deleted first so the student delete below
            // leaves no dangling references.
            Database.ExecuteNonQuery("delete from student_in_parallel sip where exists(select * from student where person_id is null and id = sip.student_id)");
            Database.ExecuteNonQuery("delete from student where person_id is null");
            Database.ExecuteNonQuery("delete from family_member where id = 2406000300000013583");

            // New string column tied to D_FAMILY_FEATURE_TYPE.TEXT through the named key
            // FK_FAMILY_FAMILY_FEATURE2.
            Database.AddColumn("Family", "FAMILY_FEATURE_TYPE2", typeof(string), 40);
            Database.AddForeignKey("FK_FAMILY_FAMILY_FEATURE2", "Family", "FAMILY_FEATURE_TYPE2", "D_FAMILY_FEATURE_TYPE", "TEXT");

            Database.RemoveColumn("student", "state");

            Database.AddColumn("student", "medical_insurance_id", typeof(long));
            Database.AddColumn("worker", "medical_insurance_id", typeof(long));
            CommitChanges();
            // max(mi.id) picks one insurance per person: with insurance ids 5 and 9 the student
            // gets 9, with none it gets null.
            Database.ExecuteNonQuery(@"update student s set s.medical_insurance_id=(select max(mi.id) from medical_insurance mi where s.person_id=mi.person_id)");
            Database.ExecuteNonQuery(@"update worker w set w.medical_insurance_id=(select max(mi.id) from medical_insurance mi where w.person_id=mi.person_id)");
            Database.AddForeignKey("student", "medical_insurance_id", "medical_insurance", "id");
            Database.AddForeignKey("worker", "medical_insurance_id", "medical_insurance", "id");
            CommitChanges();
            // The foreign key on medical_insurance.person_id is removed and committed before the
            // column itself is dropped.
            Database.RemoveForeignKey("FKPERSON_ID_MEDICAL_INSURANCE", "medical_insurance");
            CommitChanges();
            Database.RemoveColumn("medical_insurance", "person_id");

            // NotNull with default 0 lets the column be added to a table that already has rows;
            // the update below then copies the values from person.
            Database.AddColumn("student", "SEX_ID", typeof(byte), 2, ColumnProperties.NotNull, 0);
            Database.AddColumn("student", "BIRTH_DATE", typeof(DateTime));
            Database.AddColumn("student", "BIRTH_PLACE", typeof(string), 150);
            Database.AddColumn("student", "FIO_FAMILY", typeof(string), 70);
            Database.AddColumn("student", "FIO_NAME", typeof(string), 70);
            Database.AddColumn("student", "FIO_SURNAME", typeof(string), 70);
            CommitChanges();

            // Each column is filled by its own subquery on the same person row, so person data now
            // lives on student.
            Database.ExecuteNonQuery(@"update student s set
                    s.birth_date=(select p.birth_date from person p where s.person_id is not null and s.person_id=p.id),
                    s.birth_place=(select p.birth_place from person p where s.person_id is not null and s.person_id=p.id),
                    s.fio_family=(select p.fio_family from person p where s.person_id is not null and s.person_id=p.id),
                    s.fio_name=(select p.fio_name from person p where s.person_id is not null and s.person_id=p.id),
                    s.fio_surname=(select p.fio_surname from person p where s.person_id is not null and s.person_id=p.id),
                    s.sex_id=(select p.sex_id from person p where s.person_id is not null and s.person_id=p.id)"
              );

            // Dropping this key lets the person rows be deleted later while student.person_id
            // still holds their ids.
            Database.RemoveForeignKey("FK_PERSON_ID_IN_STUDENT", "student");

            Database.AddTable("student_document",
              new Column("id", typeof(long), ColumnProperties.PrimaryKey),
              new Column("seria", typeof(string), 70),
              new Column("number_", typeof(string), 70),
              new Column("given_date", typeof(DateTime)),
              new Column("given_by", typeof(string), 200),
              new Column("other_document_name", typeof(string), 50),

              new Column("student_id", typeof(long)),
              new Column("document_type_id", typeof(byte))
            );
            CommitChanges();
            // Called after CommitChanges so the new table exists; student_contact follows the same
            // order.
            AddVersion("student_document");

            // Добавляем в таблицу информацию о документах студента
            Database.ExecuteNonQuery(
              @"insert into student_document (id, seria, number_, given_date, given_by, other_document_name, document_type_id)
              select pd.id, pd.seria, pd.number_, pd.given_date, pd.given_by, pd.other_document_name, pd.document_type_id
              from person_document pd, student s where pd.person_id=s.person_id");

            // Проставляем соответствие между информацией о документах и id студента
            Database.ExecuteNonQuery(
              @"update student_document sd set sd.student_id=(
                select s.id from student s, person_document pd, person p
                  where pd.id=sd.id and pd.person_id=p.id and s.person_id=p.id)");
            // The insert above keeps each person_document id as the student_document id, and the
            // update matches on pd.id=sd.id through that shared id to find the owning student.
            CommitChanges();

            // Keys are added only after student_id has been filled.
            Database.AddForeignKey("student_document", "student_id", "student", "id");
            Database.AddForeignKey("student_document", "document_type_id", "dx_document_type", "id");

            // Built like student_document: rows copied from contact keep their contact ids, and
            // student_id is filled afterwards by matching on that id.
            Database.AddTable("student_contact",
              new Column("id", typeof(long), ColumnProperties.PrimaryKey),
              new Column("CONTACT_RESOURCE", typeof(string), 255),
              new Column("DESCRIPTION", typeof(string), 80),
              new Column("CONTACT_TYPE_ID", typeof(byte)),
              new Column("CONTACT_LOCATION_TYPE", typeof(string), 10),
              new Column("student_id", typeof(long))
            );
            CommitChanges();
            AddVersion("student_contact");
            Database.AddForeignKey("student_contact", "CONTACT_TYPE_ID", "dx_CONTACT_TYPE", "id");
            Database.AddForeignKey("student_contact", "CONTACT_LOCATION_TYPE", "d_CONTACT_LOCATION_TYPE", "text");
            CommitChanges();
            // Only contacts whose person_id belongs to a student are copied.
            Database.ExecuteNonQuery(
              @"insert into student_contact (id, CONTACT_RESOURCE, DESCRIPTION, CONTACT_TYPE_ID, CONTACT_LOCATION_TYPE)
              select c.id, c.CONTACT_RESOURCE, c.DESCRIPTION, c.CONTACT_TYPE_ID, c.CONTACT_LOCATION_TYPE
              from contact c, student s where c.person_id=s.person_id");

            Database.ExecuteNonQuery(
              @"update student_contact sc set sc.student_id=(
                select s.id from student s, contact c, person p
                  where c.id=sc.id and c.person_id=p.id and s.person_id=p.id)");
            // Made NotNull only after the update, so a copied contact left without a matching
            // student would make this step fail.
            Database.ChangeColumn("student_contact", "student_id", ColumnProperties.NotNull);
            Database.AddForeignKey("student_contact", "student_id", "student", "id");

            // Removes from contact exactly the rows copied into student_contact, matched by the
            // shared id.
            Database.ExecuteNonQuery(
@"delete from contact c where exists (select 1 from student_contact sc where sc.id=c.id)");

            Database.RemoveColumn("award", "motiv");

            // Removed so the person rows behind students can be deleted below.
            Database.RemoveForeignKey("FK_PERSON_ID_IN_PERSON_DOCUMENT", "person_document");
            CommitChanges();

            // Addresses of student persons are deleted before the persons they refer to.
            Database.ExecuteNonQuery(
@"delete from address a where exists (select 1 from student s where s.person_id=a.person_id)");

            // Called with false before the person delete and with true after it, both times for
            // the STUDENT table.
            Helpers.PrepareForDeleteFromPerson(Database, false, "STUDENT");
            Database.ExecuteNonQuery(
@"delete from person p where exists (select 1 from student s where s.person_id=p.id)");
            Helpers.PrepareForDeleteFromPerson(Database, true, "STUDENT");

            // в этих таблицах есть привязка к PERSON, которое также является обязательным атрибутом
            Database.ChangeColumn("PARENT", "STUDENT_ID", ColumnProperties.Null);
            // Same change as for PARENT above: STUDENT_ID becomes nullable in these tables.
            Database.ChangeColumn("PHYSICAL_DATA", "STUDENT_ID", ColumnProperties.Null);
            Database.ChangeColumn("OUT_CLASS_ACTIVITY", "STUDENT_ID", ColumnProperties.Null);
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Applies AddVersion to a fixed list of tables, renames three orphan columns, and drops
    /// columns from study_plan_for_class, mark_type and parent.
    /// </summary>
    [Migration(13)]
    public class AddVersionColumn : IXMENEXMigration
    {
        public override void Up()
        {
            string[] tbls = new String[] {"Achievement", "After_School", "Award", "Family", "Family_Member",
        "Orphan", "Parent", "Person_Document", "Physical_Data", "Student", "Lesson" ,
        "Subject", "Subject_Hours", "Study_Plan_For_Class", "Student_Group",
        "Lessons_In_Group", "Student_Mark", "Mark_Type", "Out_Class_Activity"
        , "Worker", "Attestation", "Qualification_Upgrade",
        "Military_Registration", "Part_Time_Studying",
        "Post_Graduate_Document", "Retraining", "Social_Privilege",
        "Stazh", "Vacation", "Worker_Award", "Worker_Bonus",
        "Occupation", "Foreign_Language", "Education_document", "Ou_Filial"
        , "IN_ORDER_PROPERTIES", "Stavka", "Reason_To_Place_Type", "Vacancy"
        };

            // Each listed name is passed to AddVersion one by one.
            foreach (string name in tbls)
                AddVersion(name);


            // The three renames drop the HOMEFROMSTATE_ prefix from the orphan columns.
            Database.RenameColumn("orphan", "HOMEFROMSTATE_DOCUMENT", "DOCUMENT");
            Database.RenameColumn("orphan", "HOMEFROMSTATE_NUMBER", "NUMBER_");
            Database.RenameColumn("orphan", "HOMEFROMSTATE_DOCUMENT_DATE", "DOCUMENT_DATE");

            //кривые колонки, необходимые для информации и отчетности
            Database.RemoveColumn("study_plan_for_class", "inner_id");
            // mark_type loses inner_id, text and short_text together.
            Database.RemoveColumn("mark_type", "inner_id");
            Database.RemoveColumn("mark_type", "text");
            Database.RemoveColumn("mark_type", "short_text");
            Database.RemoveColumn("parent", "work_place");
            Database.RemoveColumn("parent", "work_position");
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Renames OUT_CLASS_ACTIVITY.ACTIVITY_RESULT to ACTIVITY_GROUP_NAME; no data is changed.
    /// </summary>
    [Migration(14)]
    public class ColumnsRename : IXMENEXMigration
    {
        public override void Up()
        {
            Database.RenameColumn("OUT_CLASS_ACTIVITY", "ACTIVITY_RESULT", "ACTIVITY_GROUP_NAME");
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Makes five link columns nullable, so rows in these tables may exist without their parent
    /// reference.
    /// </summary>
    [Migration(15)]
    public class RemoveNotNull : IXMENEXMigration
    {
        public override void Up()
        {
            Database.ChangeColumn("ACHIEVEMENT", "STUDENT_ID", ColumnProperties.Null);
            Database.ChangeColumn("AWARD", "STUDENT_ID", ColumnProperties.Null);
            Database.ChangeColumn("ORGANIZATIONS_IN_OU", "OU_PASSPORT_ID", ColumnProperties.Null);
            Database.ChangeColumn("STUDENT_IN_CLASS_GROUP", "STUDENT_IN_CLASS_ID", ColumnProperties.Null);
            Database.ChangeColumn("STUDENT_IN_CLASS", "SCHOOL_CLASS_ID", ColumnProperties.Null);
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Adds a nullable TMP_CLASS_TYPE column to student with a foreign key to DX_CLASS_TYPE.ID;
    /// existing students keep null.
    /// </summary>
    [Migration(16)]
    public class AddTmpClassTypeToStudent : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("student", "TMP_CLASS_TYPE", typeof(byte), ColumnProperties.Null);

            Database.AddForeignKey("student", "TMP_CLASS_TYPE", "DX_CLASS_TYPE", "ID");
        }

        public override void Down()
        {
        }
    }

    [Migration(17)]
    public class AddOuPassportFields : IXMENEXMigration
    {
        public override void Up()
        {
            string tableName = "OU_PASSPORT";

            // AddVersion runs on the Ou table, while the five new string columns are added to
            // OU_PASSPORT through tableName.
            AddVersion("Ou");

            Database.AddColumn(tableName, "OKVED", typeof(string), 50);
            Database.AddColumn(tableName, "OGRN", typeof(string), 50);
            Database.AddColumn(tableName, "INN", typeof(string), 50);
            Database.AddColumn(tableName, "KPP", typeof(string), 50);
            Database.AddColumn(tableName, "OKTMO", typeof(string), 50);
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Renames OCCUPATION.PROFESSION to OCCUPATION_TYPE and replaces the occupation_type lookup
    /// with ds_occupation_type, keyed by text, in the same way migration 11 does for languages.
    /// </summary>
    [Migration(18)]
    public class WorkerMigration : IXMENEXMigration
    {
        public override void Up()
        {
            Database.RenameColumn("OCCUPATION", "PROFESSION", "OCCUPATION_TYPE");

            Database.AddTable("ds_occupation_type",
                new Column("text", typeof(string), 90, ColumnProperties.PrimaryKey),
                new Column("oKPDTR", typeof(byte)),
                new Column("inner_id", typeof(byte))
                );

            CommitChanges(); //необходимо, потому что далее я ссылаюсь на колонки

            // Copies text, oKPDTR and inner_id; the old table's other columns are not carried
            // over.
            Database.ExecuteNonQuery("insert into ds_occupation_type (text, oKPDTR, inner_id) select text, oKPDTR, inner_id from occupation_type");

            // The copied rows are committed before the source table is removed.
            CommitChanges(); 

            Database.RemoveTable("occupation_type");

            
        }

        public override void Down()
        {
        }
    }

    [Migration(19)]
    public class AddUserPassword : IXMENEXMigration
    {
        public override void Up()
        {
            // Added as nullable first, because existing rows have no value yet.
            Database.AddColumn("USERS", "psw", typeof(string), 50, ColumnProperties.Null);

            CommitChanges();

            // Maps user_name to the value written into psw for that user.
            Dictionary<string, string> userHashList = new Dictionary<string, string>
            {
                {"test", "098f6bcd4621d373cade4e832627b4f6"},
                {"Admin", "d41d8cd98f00b204e9800998ecf8427e"}
            };

            foreach (KeyValuePair<string, string> pair in userHashList)
            {
                // One update per entry; a name with no matching user updates nothing.
                Database.ExecuteNonQuery(String.Format("update users set psw = '{0}' where user_name = '{1}'", pair.Value, pair.Key));
            }

            // Succeeds only if every row in USERS now has a psw value, so any user not in the
            // dictionary would make this step fail.
            Database.ChangeColumn("USERS", "psw", ColumnProperties.NotNull);
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Replaces seven groups of document columns on ou_passport with rows in a new OU_DOCUMENT
    /// table, each labelled by a type text from the new D_OU_DOCUMENT_TYPE lookup.
    /// </summary>
    [Migration(20)]
    public class OuPassportDocuments : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddTable("OU_DOCUMENT",
                new Column("ID", typeof(Int64), ColumnProperties.PrimaryKey),

                new Column("OU_PASSPORT_ID", typeof(Int64)),
                new Column("OU_DOCUMENT_TYPE", typeof(string), 50, ColumnProperties.NotNull),
                new Column("DOCUMENT_NUMBER", typeof(string), 50, ColumnProperties.NotNull),
                new Column("DOCUMENT_SERIA", typeof(string), 50),
                new Column("DOCUMENT_BEGIN_DATE", typeof(DateTime)),
                new Column("DOCUMENT_END_DATE", typeof(DateTime)),
                new Column("WHO_GAVE_IT", typeof(string), 150)
                );

            Database.AddTable("D_OU_DOCUMENT_TYPE",
                new Column("TEXT", typeof(string), 50, ColumnProperties.PrimaryKey)
                );

            CommitChanges();

            // The seven seeded texts must match the literals in the queries below exactly, or the
            // foreign key added after the copy fails.
            Database.ExecuteNonQuery("insert into D_OU_DOCUMENT_TYPE (TEXT) values ('Лицензия на общее образование')");
            Database.ExecuteNonQuery("insert into D_OU_DOCUMENT_TYPE (TEXT) values ('Лицензия на профессиональную подготовку')");
            Database.ExecuteNonQuery("insert into D_OU_DOCUMENT_TYPE (TEXT) values ('Государственная аккредитация')");
            Database.ExecuteNonQuery("insert into D_OU_DOCUMENT_TYPE (TEXT) values ('Свидетельство о государственной регистрации')");
            Database.ExecuteNonQuery("insert into D_OU_DOCUMENT_TYPE (TEXT) values ('Документ о закреплении за ОУ имущества')");
            Database.ExecuteNonQuery("insert into D_OU_DOCUMENT_TYPE (TEXT) values ('Документ о закреплении за ОУ земельного участка')");
            Database.ExecuteNonQuery("insert into D_OU_DOCUMENT_TYPE (TEXT) values ('Документ о внесении в ЕГРЮЛ')");

            // Each copied row takes a new id from hibernate_sequence, written in Oracle syntax or
            // as a gen_id call depending on the database.
            string genId = Helpers.IsOracleMigration(Database) ? "hibernate_sequence.nextval" : "gen_id(hibernate_sequence, 1)";
            
            // Each query turns one column group into at most one row per passport, and only where
            // that group's number is set; a passport with COMMONLICENSE_number and LAND_number
            // filled yields two OU_DOCUMENT rows.
            List<string> queries = new List<string>
                                          {
                                              @"insert into OU_DOCUMENT (ID, OU_PASSPORT_ID, OU_DOCUMENT_TYPE, DOCUMENT_SERIA, DOCUMENT_NUMBER, DOCUMENT_BEGIN_DATE, DOCUMENT_END_DATE, WHO_GAVE_IT)
            select {0}, op.id, 'Лицензия на общее образование', op.COMMONLICENSE_seria, op.COMMONLICENSE_number, op.COMMONLICENSE_begin_date, op.COMMONLICENSE_end_date, op.COMMONLICENSE_who_gave_it
              from ou_passport op
              where op.COMMONLICENSE_number is not null",
	@"insert into OU_DOCUMENT (ID, OU_PASSPORT_ID, OU_DOCUMENT_TYPE, DOCUMENT_SERIA, DOCUMENT_NUMBER, DOCUMENT_BEGIN_DATE, DOCUMENT_END_DATE, WHO_GAVE_IT)
            select {0}, op.id, 'Лицензия на профессиональную подготовку', op.PROFLICENSE_seria, op.PROFLICENSE_number, op.PROFLICENSE_begin_date, op.PROFLICENSE_end_date, op.PROFLICENSE_who_gave_it
              from ou_passport op
              where op.PROFLICENSE_number is not null",
	@"insert into OU_DOCUMENT (ID, OU_PASSPORT_ID, OU_DOCUMENT_TYPE, DOCUMENT_SERIA, DOCUMENT_NUMBER, DOCUMENT_BEGIN_DATE, DOCUMENT_END_DATE, WHO_GAVE_IT)
            select {0}, op.id, 'Государственная аккредитация', op.accrediation_seria, op.accrediation_number, op.accrediation_begin_date, op.accrediation_end_date, op.accrediation_who_gave_it
              from ou_passport op
              where op.accrediation_number is not null",
	@"insert into OU_DOCUMENT (ID, OU_PASSPORT_ID, OU_DOCUMENT_TYPE, DOCUMENT_SERIA, DOCUMENT_NUMBER, DOCUMENT_BEGIN_DATE, DOCUMENT_END_DATE, WHO_GAVE_IT)
            select {0}, op.id, 'Свидетельство о государственной регистрации', op.REGISTRATION_seria, op.REGISTRATION_number, op.REGISTRATION_begin_date, op.REGISTRATION_end_date, op.REGISTRATION_who_gave_it
              from ou_passport op
              where op.REGISTRATION_number is not null",
	@"insert into OU_DOCUMENT (ID, OU_PASSPORT_ID, OU_DOCUMENT_TYPE, DOCUMENT_SERIA, DOCUMENT_NUMBER, DOCUMENT_BEGIN_DATE, DOCUMENT_END_DATE, WHO_GAVE_IT)
            select {0}, op.id, 'Документ о закреплении за ОУ имущества', op.PROPERTY_seria, op.PROPERTY_number, op.PROPERTY_begin_date, op.PROPERTY_end_date, op.PROPERTY_who_gave_it
              from ou_passport op
              where op.PROPERTY_number is not null",
	@"insert into OU_DOCUMENT (ID, OU_PASSPORT_ID, OU_DOCUMENT_TYPE, DOCUMENT_SERIA, DOCUMENT_NUMBER, DOCUMENT_BEGIN_DATE, DOCUMENT_END_DATE, WHO_GAVE_IT)
            select {0}, op.id, 'Документ о закреплении за ОУ земельного участка', op.LAND_seria, op.LAND_number, op.LAND_begin_date, op.LAND_end_date, op.LAND_who_gave_it
              from ou_passport op
              where op.LAND_number is not null",
	@"insert into OU_DOCUMENT (ID, OU_PASSPORT_ID, OU_DOCUMENT_TYPE, DOCUMENT_SERIA, DOCUMENT_NUMBER, DOCUMENT_BEGIN_DATE, DOCUMENT_END_DATE, WHO_GAVE_IT)
            select {0}, op.id, 'Документ о внесении в ЕГРЮЛ', op.EGRUL_seria, op.EGRUL_number, op.EGRUL_begin_date, op.EGRUL_end_date, op.EGRUL_who_gave_it
              from ou_passport op
              where op.EGRUL_number is not null"
};
            string query;
            foreach (var j in queries)
            {
                // {0} in each query is replaced by the id expression, so the sequence is evaluated
                // once per selected row.
                query = string.Format(j, genId);
                Database.ExecuteNonQuery(query);
            }

            // Added after the copy, when every OU_DOCUMENT_TYPE value is one of the seeded texts.
            Database.AddForeignKey("OU_DOCUMENT", "OU_DOCUMENT_TYPE", "D_OU_DOCUMENT_TYPE", "TEXT");
            // The 35 old columns, seven groups of five, are dropped only after their data has been
            // copied.
            Database.RemoveColumn("ou_passport", "commonlicense_seria");
            Database.RemoveColumn("ou_passport", "commonlicense_number");
            Database.RemoveColumn("ou_passport", "commonlicense_begin_date");
            Database.RemoveColumn("ou_passport", "commonlicense_end_date");
            Database.RemoveColumn("ou_passport", "commonlicense_who_gave_it");
            Database.RemoveColumn("ou_passport", "proflicense_seria");
            Database.RemoveColumn("ou_passport", "proflicense_number");
            Database.RemoveColumn("ou_passport", "proflicense_begin_date");
            Database.RemoveColumn("ou_passport", "proflicense_end_date");
            Database.RemoveColumn("ou_passport", "proflicense_who_gave_it");
            Database.RemoveColumn("ou_passport", "accrediation_seria");
            Database.RemoveColumn("ou_passport", "accrediation_number");
            Database.RemoveColumn("ou_passport", "accrediation_begin_date");
            Database.RemoveColumn("ou_passport", "accrediation_end_date");
            Database.RemoveColumn("ou_passport", "accrediation_who_gave_it");
            Database.RemoveColumn("ou_passport", "registration_seria");
            Database.RemoveColumn("ou_passport", "registration_number");
            Database.RemoveColumn("ou_passport", "registration_begin_date");
            Database.RemoveColumn("ou_passport", "registration_end_date");
            Database.RemoveColumn("ou_passport", "registration_who_gave_it");
            Database.RemoveColumn("ou_passport", "property_seria");
            Database.RemoveColumn("ou_passport", "property_number");
            Database.RemoveColumn("ou_passport", "property_begin_date");
            Database.RemoveColumn("ou_passport", "property_end_date");
            Database.RemoveColumn("ou_passport", "property_who_gave_it");
            Database.RemoveColumn("ou_passport", "land_seria");
            Database.RemoveColumn("ou_passport", "land_number");
            Database.RemoveColumn("ou_passport", "land_begin_date");
            Database.RemoveColumn("ou_passport", "land_end_date");
            Database.RemoveColumn("ou_passport", "land_who_gave_it");
            Database.RemoveColumn("ou_passport", "egrul_seria");
            Database.RemoveColumn("ou_passport", "egrul_number");
            Database.RemoveColumn("ou_passport", "egrul_begin_date");
            Database.RemoveColumn("ou_passport", "egrul_end_date");
            Database.RemoveColumn("ou_passport", "egrul_who_gave_it");
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Links users and roles to an application server taken from the security_key row that has a
    /// private key.
    /// </summary>
    [Migration(21)]
    public class AddUserAppServer : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("Users", "APPLICATION_SERVER_ID", typeof(long), ColumnProperties.Null);
            Database.AddColumn("Roles", "APPLICATION_SERVER_ID", typeof(long), ColumnProperties.Null);
            // Commit so the foreign keys below can refer to the new columns.
            CommitChanges();
            Database.AddForeignKey("users", "APPLICATION_SERVER_ID", "APPLICATION_SERVER", "id");
            Database.AddForeignKey("roles", "APPLICATION_SERVER_ID", "APPLICATION_SERVER", "id");

            // The scalar subquery must return at most one row; if several security_key rows have a
            // private key, the update fails.
            Database.ExecuteNonQuery("update Users set APPLICATION_SERVER_ID = (select s.application_server_id from security_key s where s.private_key is not null)");
            // Only roles with is_default=0 are linked; default roles keep a null server id.
            Database.ExecuteNonQuery("update Roles set APPLICATION_SERVER_ID = (select s.application_server_id from security_key s where s.private_key is not null) where is_default=0");

            // Only Users becomes NotNull, so this fails if the subquery above gave null because no
            // security_key row had a private key.
            Database.ChangeColumn("Users", "APPLICATION_SERVER_ID", ColumnProperties.NotNull);
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Extends ou_control_form with props and foundation_date, shortens two column names, lets
    /// OU_PASSPORT_ID be null, and applies AddVersion to the table.
    /// </summary>
    [Migration(22)]
    public class OuControlForm : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("ou_control_form", "props", typeof(string), 250);
            Database.AddColumn("ou_control_form", "foundation_date", typeof(DateTime));
            Database.RenameColumn("ou_control_form", "other_control_type", "control_type");
            Database.RenameColumn("ou_control_form", "other_control_organ", "control_organ");
            Database.ChangeColumn("OU_CONTROL_FORM", "OU_PASSPORT_ID", ColumnProperties.Null);
            AddVersion("ou_control_form");
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Moves studying_schedule_id from extra_properties onto ou and then drops extra_properties.
    /// </summary>
    [Migration(23)]
    public class RemoveExtraProperties : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("Ou", "studying_schedule_id", typeof(byte));
            CommitChanges();
            // Each ou takes the schedule of its extra_properties row; an ou without one gets null.
            Database.ExecuteNonQuery("update ou o set o.studying_schedule_id = (select ep.studying_schedule_id from extra_properties ep where ep.ou_id = o.id)");
            // Runs second, so for rows with is_mixed = 1 the value 3 overwrites what the previous
            // update copied.
            Database.ExecuteNonQuery("update ou o set o.studying_schedule_id = 3 where o.id in (select ep.ou_id from extra_properties ep where ep.is_mixed = 1)");
            Database.AddForeignKey("ou", "studying_schedule_id", "DX_STUDYING_SCHEDULE", "ID");
            CommitChanges();
            // Dropped after the commit, once both updates have read from it.
            Database.RemoveTable("extra_properties");
        }

        public override void Down()
        {
        }
    }
}
