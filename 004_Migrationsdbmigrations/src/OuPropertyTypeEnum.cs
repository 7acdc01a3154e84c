/*
 * Migration 43 replaces OU_PROPERTY_TYPE's text DATA_TYPE with a PROPERTY_TYPE key into a new
 * DX_OU_PROPERTY_TYPE lookup, and links OU_PROPERTY to STUDY_YEAR. It commits between phases so
 * each step sees the tables and rows of the one before. The lookup holds five general value kinds
 * with ids 0 to 4, plus three fixed-choice kinds with ids 100 to 102. For those three, DATA_TYPE
 * listed the allowed options separated by '|'.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(43)]
    public class OuPropertyTypeEnum : IXMENEXMigration
    {
        public override void Up()
        {
             //создали базовый классс перечисления
            Database.AddTable( "DX_OU_PROPERTY_TYPE",
                               new Column("ID", typeof(long), ColumnProperties.PrimaryKey)
                             );
            // TEXT is limited to 20 characters, and every label inserted below fits within it.
            Database.AddColumn("DX_OU_PROPERTY_TYPE", "TEXT", typeof(string), 20);
            //добавили поле для ссылки на класс перечисления и имя года
            Database.AddColumn("OU_PROPERTY_TYPE", "PROPERTY_TYPE", typeof(long));
            Database.AddColumn("OU_PROPERTY", "STUDY_YEAR_ID", typeof(long));
            CommitChanges();
            //добавили значения базового класса перечисления           
            Database.ExecuteNonQuery("insert into  DX_OU_PROPERTY_TYPE (ID,TEXT) values (0,'да/нет')");
            Database.ExecuteNonQuery("insert into  DX_OU_PROPERTY_TYPE (ID,TEXT) values (1,'целое')");
            Database.ExecuteNonQuery("insert into  DX_OU_PROPERTY_TYPE (ID,TEXT) values (2,'дробное')");
            Database.ExecuteNonQuery("insert into  DX_OU_PROPERTY_TYPE (ID,TEXT) values (3,'строка')");
            Database.ExecuteNonQuery("insert into  DX_OU_PROPERTY_TYPE (ID,TEXT) values (4,'число либо нет')");
            Database.ExecuteNonQuery("insert into  DX_OU_PROPERTY_TYPE (ID,TEXT) values (100,'материал стен ОУ')");
            Database.ExecuteNonQuery("insert into  DX_OU_PROPERTY_TYPE (ID,TEXT) values (101,'отопление')");
            Database.ExecuteNonQuery("insert into  DX_OU_PROPERTY_TYPE (ID,TEXT) values (102,'наличие охраны')");
            CommitChanges();
            //проставили ссылки для полей малых классов заполнение 
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set PROPERTY_TYPE = 0 where DATA_TYPE = 'да|нет'");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set PROPERTY_TYPE = 1 where DATA_TYPE = 'int'");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set PROPERTY_TYPE = 2 where DATA_TYPE = 'double'");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set PROPERTY_TYPE = 3 where DATA_TYPE = 'string'");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set PROPERTY_TYPE = 4 where DATA_TYPE = 'double?'");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set PROPERTY_TYPE = 100 where DATA_TYPE = 'дерево|кирпич|панель'");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set PROPERTY_TYPE = 101 where DATA_TYPE = 'централизованное|собственная котельная|собственная электробойлерная|печное'");
            Database.ExecuteNonQuery("update OU_PROPERTY_TYPE set PROPERTY_TYPE = 102 where DATA_TYPE = 'собственная|частная охранная структура|вневедомственная охрана УВД'");
            CommitChanges();
            //добавили главные связи
            Database.AddForeignKey("OU_PROPERTY_TYPE", "PROPERTY_TYPE", "DX_OU_PROPERTY_TYPE", "ID");
            Database.AddForeignKey("OU_PROPERTY","STUDY_YEAR_ID","STUDY_YEAR","ID");
            Database.RemoveColumn("OU_PROPERTY_TYPE", "DATA_TYPE");
            CommitChanges();
            // Every OU_PROPERTY row is assigned one fixed study year id. That id must already
            // exist in STUDY_YEAR, because the foreign key was added before this update.
            Database.ExecuteNonQuery("update OU_PROPERTY set STUDY_YEAR_ID = 120686452 ");

        }

        public override void Down()
        {
        }       

    }
}
