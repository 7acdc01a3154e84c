using System;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(116)]
    public class AddMissingOuProperties : IXMENEXMigration
    {
        public override void Up()
        {
            // Triggers are switched off so the inserts below are not recorded as edits.
            Helpers.EnableTriggers(Database, false);
            int OuCount = Convert.ToInt32(Database.ExecuteScalar("select count(1) from ou"));
            if(OuCount >0){//если это ведущий, то таблица приедет вместе со всеми данными
                //есть два параметра, которые не пришли,из за того, что id+1 для нового параметра вышло на уже существующую строчку
                Helpers.ExecuteNonQuery(Database,
@"insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,ORDERBY, PROPERTY_TYPE)
                values ({0},'{1}',{2},{3}, {4})", 3067, "занимаются в 2 и более кружках", 2927, 24, 1);
                Helpers.ExecuteNonQuery(Database,
@"insert into  OU_PROPERTY_TYPE (ID,TEXT,PARENT_FOLDER_ID,ORDERBY, PROPERTY_TYPE)
                values ({0},'{1}',{2},{3}, {4})", 3068, "занимаются в 2 и более платных кружках", 2927, 25, 1);
            }
            Helpers.EnableTriggers(Database, true);
        }

        public override void Down()
        {
        }
    }
}
