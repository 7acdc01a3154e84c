/*
 * Migration 35 adds an INNER_ID column to D_HEALTH_GROUP_TYPE and gives each known health-group
 * label a numeric INNER_ID. The column is added and committed first, because the statements that
 * follow write to it. The 'Пятая' row is inserted if it is missing and updated if it exists, and
 * the other labels are updated to 0 through 4.
 */
using System;

using Migrator;

namespace Migrations.db.migrations
{
    [Migration(35)]
    public class AddHealthGroup : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("D_HEALTH_GROUP_TYPE", "INNER_ID", typeof(long));
            CommitChanges();

            // A count of 0 means no 'Пятая' row exists, so the code inserts one. Any higher count,
            // duplicates included, takes the update branch, which sets INNER_ID to 5 on every
            // matching row.
            int count = Convert.ToInt32(Database.ExecuteScalar("select count(*) from D_HEALTH_GROUP_TYPE where TEXT='Пятая'"));
            if(count==0)
            {
                Database.ExecuteNonQuery("insert into D_HEALTH_GROUP_TYPE(TEXT,INNER_ID) values ('Пятая',5)"); 
            }
            else
            {
                Database.ExecuteNonQuery("update  D_HEALTH_GROUP_TYPE set INNER_ID = 5  where TEXT = 'Пятая'");
            }
            // A label with no matching row is left alone, because an update that matches nothing
            // changes nothing.
            Database.ExecuteNonQuery("update  D_HEALTH_GROUP_TYPE set INNER_ID = 0  where TEXT = 'Нет данных'");
            Database.ExecuteNonQuery("update  D_HEALTH_GROUP_TYPE set INNER_ID = 1  where TEXT = 'Первая'");
            Database.ExecuteNonQuery("update  D_HEALTH_GROUP_TYPE set INNER_ID = 2  where TEXT = 'Вторая'");
            Database.ExecuteNonQuery("update  D_HEALTH_GROUP_TYPE set INNER_ID = 3  where TEXT = 'Третья'");
            Database.ExecuteNonQuery("update  D_HEALTH_GROUP_TYPE set INNER_ID = 4  where TEXT = 'Четвертая'");
        }

        public override void Down()
        {
        }
    }
}
