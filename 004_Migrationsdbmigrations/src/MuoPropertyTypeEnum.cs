/*
 * Migration 46 replaces MUO_PROPERTY_TYPE's numeric DATA_TYPE with a PROPERTY_TYPE key into a new
 * DX_MUO_PROPERTY_TYPE lookup, and links MUO_PROPERTY to STUDY_YEAR. It commits between phases:
 * new columns and table, lookup rows 0 to 4, code mapping, foreign keys plus dropping DATA_TYPE,
 * and finally the study year.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(46)]
    public class MuoPropertyTypeEnum : IXMENEXMigration
    {
        public override void Up()
        {
            AddVersion("MUO_PASSPORT");

            Database.AddTable("DX_MUO_PROPERTY_TYPE",
                             new Column("ID", typeof(long), ColumnProperties.PrimaryKey)
                             );
            Database.AddColumn("DX_MUO_PROPERTY_TYPE", "TEXT", typeof(string), 20);

            //добавили поле для ссылки на класс перечисления и поля имя года
            Database.AddColumn("MUO_PROPERTY_TYPE", "PROPERTY_TYPE", typeof(long));
            Database.AddColumn("MUO_PROPERTY", "STUDY_YEAR_ID", typeof(long));
            CommitChanges();
            //добавили значения базового класса перечисления           
            Database.ExecuteNonQuery("insert into  DX_MUO_PROPERTY_TYPE (ID,TEXT) values (0,'да/нет')");
            Database.ExecuteNonQuery("insert into  DX_MUO_PROPERTY_TYPE (ID,TEXT) values (1,'целое')");
            Database.ExecuteNonQuery("insert into  DX_MUO_PROPERTY_TYPE (ID,TEXT) values (2,'дробное')");
            Database.ExecuteNonQuery("insert into  DX_MUO_PROPERTY_TYPE (ID,TEXT) values (3,'строка')");
            Database.ExecuteNonQuery("insert into  DX_MUO_PROPERTY_TYPE (ID,TEXT) values (4,'число либо нет')");
            CommitChanges();
            //проставили ссылки для полей малых классов заполнение
            Database.ExecuteNonQuery("update MUO_PROPERTY_TYPE  set PROPERTY_TYPE = 0 where DATA_TYPE = 0");
            Database.ExecuteNonQuery("update MUO_PROPERTY_TYPE set PROPERTY_TYPE = 1 where DATA_TYPE = 1");
            Database.ExecuteNonQuery("update MUO_PROPERTY_TYPE set PROPERTY_TYPE = 2 where DATA_TYPE = 2");
            Database.ExecuteNonQuery("update MUO_PROPERTY_TYPE set PROPERTY_TYPE = 3 where DATA_TYPE = 3");
            Database.ExecuteNonQuery("update MUO_PROPERTY_TYPE set PROPERTY_TYPE = 4 where DATA_TYPE = 4");
            CommitChanges();
            //добавили главные связи
            Database.AddForeignKey("MUO_PROPERTY_TYPE", "PROPERTY_TYPE", "DX_MUO_PROPERTY_TYPE", "ID");
            Database.AddForeignKey("MUO_PROPERTY", "STUDY_YEAR_ID", "STUDY_YEAR", "ID");
            Database.RemoveColumn("MUO_PROPERTY_TYPE", "DATA_TYPE");
            CommitChanges();
            // Every MUO_PROPERTY row gets the same study year id. That id must exist in
            // STUDY_YEAR, because the foreign key is already in place.
            Database.ExecuteNonQuery("update MUO_PROPERTY set STUDY_YEAR_ID = 120686452 ");
        }

        public override void Down()
        {
        }
    }
}
