/*
 * Adds an Int32 ORDERBY column to OU_PROPERTY_TYPE only when the OU table has no rows; a database
 * with any OU row is left unchanged.
 */
using System;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(111)]
    public class AddOrderByToSample : IXMENEXMigration
    {
        public override void Up()
        {
            int OuCount = Convert.ToInt32(Database.ExecuteScalar("select count(1) from ou"));
            if (OuCount == 0)
            {
                Database.AddColumn("OU_PROPERTY_TYPE", "ORDERBY", typeof(Int32));
            }
        }

        public override void Down()
        {
        }
    }
}
