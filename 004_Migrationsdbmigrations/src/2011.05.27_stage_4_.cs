/*
 * Creates the tables for migrations 49 to 51 as pairs of a lookup table and the data tables that
 * point at it. Each lookup table is created, committed and filled before any foreign key names its
 * TEXT column, so the keys are added to tables whose target rows already exist. CabinetSecurity
 * builds D_CABINET_SECURITY with thirteen rows and CABINET_SECURITY, which is linked to it and to
 * OU. SchoolPreparation builds D_SCHOOL_PREPARATION with five rows, then SCHOOL_PREPARATION,
 * linked to OU and STUDY_YEAR, then SCHOOL_PREPARATION_REPAIR, linked to both. The steps only work
 * in the order written, because each foreign key needs its target table.
 */
using System;
using System.Windows.Forms;
using Migrator;

namespace Migrations.db.migrations
{
    /// <summary>
    /// Version 49 adds cabinet-equipment records whose subject must be one of a fixed list of
    /// names.
    /// </summary>
    [Migration(49)]
    public class CabinetSecurity : IXMENEXMigration
    {
        public override void Up()
        {
            // TEXT is the primary key, so a subject name is both the stored value and what
            // CABINET_SECURITY.CABINET_SUBJECT points at; both columns are 60 characters.
            Database.AddTable("D_CABINET_SECURITY",
                              new Column("TEXT", typeof(string), 60, ColumnProperties.PrimaryKey));
            // The table is committed before the inserts below write to it.
            CommitChanges();

            // Each of the thirteen names is a separate insert; because TEXT is the key, a repeated
            // name would fail its insert.
            Database.ExecuteNonQuery("insert into  D_CABINET_SECURITY (TEXT) values ('Начальные классы (учебные предметы)')");
            Database.ExecuteNonQuery("insert into  D_CABINET_SECURITY (TEXT) values ('Русского и литературы')");
            Database.ExecuteNonQuery("insert into  D_CABINET_SECURITY (TEXT) values ('Иностранного языка')");
            Database.ExecuteNonQuery("insert into  D_CABINET_SECURITY (TEXT) values ('Математики')");
            Database.ExecuteNonQuery("insert into  D_CABINET_SECURITY (TEXT) values ('Информатики')");
            Database.ExecuteNonQuery("insert into  D_CABINET_SECURITY (TEXT) values ('Истории и право')");
            Database.ExecuteNonQuery("insert into  D_CABINET_SECURITY (TEXT) values ('Географии')");
            Database.ExecuteNonQuery("insert into  D_CABINET_SECURITY (TEXT) values ('Физики')");
            Database.ExecuteNonQuery("insert into  D_CABINET_SECURITY (TEXT) values ('Химии')");
            Database.ExecuteNonQuery("insert into  D_CABINET_SECURITY (TEXT) values ('Биологии')");
            Database.ExecuteNonQuery("insert into  D_CABINET_SECURITY (TEXT) values ('Музыки')");
            Database.ExecuteNonQuery("insert into  D_CABINET_SECURITY (TEXT) values ('ИЗО')");
            Database.ExecuteNonQuery("insert into  D_CABINET_SECURITY (TEXT) values ('ОБЖ')");
            CommitChanges();

            // ID is declared only as the primary key, with no identity property, so whatever
            // writes rows must supply the ID.
            Database.AddTable("CABINET_SECURITY", new Column("ID", typeof(long), ColumnProperties.PrimaryKey));
            Database.AddColumn("CABINET_SECURITY", "CABINET_SUBJECT", typeof(string), 60);
            Database.AddColumn("CABINET_SECURITY", "CABINET_QUANTITY", typeof(int));
            Database.AddColumn("CABINET_SECURITY", "SPEC_CABINET_QUANTITY", typeof(int));
            Database.AddColumn("CABINET_SECURITY", "PRINT_EQUIPMENT", typeof(int));
            Database.AddColumn("CABINET_SECURITY", "DEMONSTRATION_EQUIPMENT", typeof(int));
            Database.AddColumn("CABINET_SECURITY", "LABOR_EQUIPMENT", typeof(int));
            Database.AddColumn("CABINET_SECURITY", "COR_EQUIPMENT", typeof(int));
            Database.AddColumn("CABINET_SECURITY", "NEED_EQUIPMENT", typeof(string), 255);
            // Every cabinet row must name an OU; the foreign key below makes that ID exist in OU.
            Database.AddColumn("CABINET_SECURITY", "OU_ID", typeof(long), ColumnProperties.NotNull);
            AddVersion("CABINET_SECURITY");
            // CABINET_SUBJECT is nullable, so a row may leave it empty; when set, it must match
            // one of the thirteen TEXT values exactly.
            Database.AddForeignKey("CABINET_SECURITY", "CABINET_SUBJECT", "D_CABINET_SECURITY", "TEXT");
            Database.AddForeignKey("CABINET_SECURITY", "OU_ID", "OU", "ID");
            // The foreign keys are added only after every column and the version step, and the
            // whole table is committed at once.
            CommitChanges();
        }

        public override void Down()
        {
        }
    }

    [Migration(50)]
    public class AddSchoolBus : IXMENEXMigration
    {
        public override void Up()
        {
        }

        public override void Down()
        {
        }
    }

    [Migration(51)]
    public class SchoolPreparation : IXMENEXMigration
    {
        public override void Up()
        {
            // The 150-character key matches the length of
            // SCHOOL_PREPARATION_REPAIR.SCHOOL_PREPARATION_NAME, which points at it.
            Database.AddTable("D_SCHOOL_PREPARATION",
                              new Column("TEXT", typeof(string), 150, ColumnProperties.PrimaryKey));
            CommitChanges();

            Database.ExecuteNonQuery("insert into  D_SCHOOL_PREPARATION (TEXT) values ('Текущий ремонт (косметический) общеобразовательных учреждений')");
            Database.ExecuteNonQuery("insert into  D_SCHOOL_PREPARATION (TEXT) values ('Капитальный ремонт (комплексный) общеобразовательных учреждений')");
            Database.ExecuteNonQuery("insert into  D_SCHOOL_PREPARATION (TEXT) values ('Капитальный ремонт (выборочный) общеобразовательных учреждений')");
            // This value ends with a space; the foreign key compares the exact text, so a
            // referencing row must include that space.
            Database.ExecuteNonQuery("insert into  D_SCHOOL_PREPARATION (TEXT) values ('Ремонт источников теплоснабжения, систем отопления и канализации ')");
            Database.ExecuteNonQuery("insert into  D_SCHOOL_PREPARATION (TEXT) values ('Ремонт электросетей и электрооборудования')");
            CommitChanges();

            // One preparation record is created for a school and study year; the repair rows below
            // hang off its ID.
            Database.AddTable("SCHOOL_PREPARATION", new Column("ID", typeof(long), ColumnProperties.PrimaryKey));
            Database.AddColumn("SCHOOL_PREPARATION", "OGPN_TOTAL", typeof(int));
            Database.AddColumn("SCHOOL_PREPARATION", "OGPN_DONE", typeof(int));
            Database.AddColumn("SCHOOL_PREPARATION", "RPND_TOTAL", typeof(int));
            Database.AddColumn("SCHOOL_PREPARATION", "RPND_DONE", typeof(int));
            Database.AddColumn("SCHOOL_PREPARATION", "ACCEPT_COMISSION", typeof(bool));
            Database.AddColumn("SCHOOL_PREPARATION", "DATE_RECORD", typeof(DateTime));
            Database.AddColumn("SCHOOL_PREPARATION", "DATE_ACCEPT", typeof(DateTime));
            // OU_ID and STUDY_YEAR_ID are both NotNull, so a record cannot exist without a school
            // and a study year, though nothing here stops duplicates for the same pair.
            Database.AddColumn("SCHOOL_PREPARATION", "OU_ID", typeof(long), ColumnProperties.NotNull);
            Database.AddColumn("SCHOOL_PREPARATION", "STUDY_YEAR_ID", typeof(long), ColumnProperties.NotNull);
            AddVersion("SCHOOL_PREPARATION");
            Database.AddForeignKey("SCHOOL_PREPARATION", "OU_ID", "OU", "ID");
            Database.AddForeignKey("SCHOOL_PREPARATION", "STUDY_YEAR_ID", "STUDY_YEAR", "ID");
            CommitChanges();

            // SCHOOL_PREPARATION_REPAIR is created only after SCHOOL_PREPARATION is committed,
            // because its last foreign key points at that table.
            Database.AddTable("SCHOOL_PREPARATION_REPAIR", new Column("ID", typeof(long), ColumnProperties.PrimaryKey));
            Database.AddColumn("SCHOOL_PREPARATION_REPAIR", "SCHOOL_PREPARATION_NAME", typeof(string), 150);
            Database.AddColumn("SCHOOL_PREPARATION_REPAIR", "SCHOOL_PREPARATION_TYPE", typeof(string), 60);
            Database.AddColumn("SCHOOL_PREPARATION_REPAIR", "MUO_FINANCE", typeof(double));
            Database.AddColumn("SCHOOL_PREPARATION_REPAIR", "REGION_FINANCE", typeof(double));
            Database.AddColumn("SCHOOL_PREPARATION_REPAIR", "OTHER_FINANCE", typeof(double));
            Database.AddColumn("SCHOOL_PREPARATION_REPAIR", "PERIOD_BEGIN_DATE", typeof(DateTime));
            Database.AddColumn("SCHOOL_PREPARATION_REPAIR", "PERIOD_END_DATE", typeof(DateTime));
            Database.AddColumn("SCHOOL_PREPARATION_REPAIR", "TOTAL_SPENT", typeof(double));
            // Unlike the parent's OU_ID, this link is nullable, so a repair row can exist without
            // a preparation record.
            Database.AddColumn("SCHOOL_PREPARATION_REPAIR", "SCHOOL_PREPARATION_ID", typeof(long));
            AddVersion("SCHOOL_PREPARATION_REPAIR");
            // SCHOOL_PREPARATION_NAME must be one of the five lookup texts or null;
            // SCHOOL_PREPARATION_TYPE has no such check.
            Database.AddForeignKey("SCHOOL_PREPARATION_REPAIR", "SCHOOL_PREPARATION_NAME", "D_SCHOOL_PREPARATION", "TEXT");
            Database.AddForeignKey("SCHOOL_PREPARATION_REPAIR", "SCHOOL_PREPARATION_ID", "SCHOOL_PREPARATION", "ID");
            CommitChanges();
        }

        public override void Down()
        {
        }
    }
}
