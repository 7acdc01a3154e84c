/*
 * Removes EGE subject 13 when the OU table has at least one row. Test participants and EGE_STAT
 * rows for the subject are deleted before the egesubject row, so no child row keeps pointing at
 * it. Triggers are off during the deletes, and an empty OU table skips everything.
 */
using System;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(122)]
    public class FixEgeStatIn68RONO : IXMENEXMigration
    {
        public override void Up()
        {
            int OuCount = Convert.ToInt32(Database.ExecuteScalar("select count(*) from ou"));
            if (OuCount > 0)
            { // БД не из пустого шаблона
                Helpers.EnableTriggers(Database, false);
                Database.ExecuteQuery("delete from test_participant tp where tp.ege_subject_id = 13");
                Database.ExecuteQuery("delete from ege_stat es where es.ege_subject_id = 13");
                Database.ExecuteQuery("delete from egesubject es where es.id = 13");
                Helpers.EnableTriggers(Database, true);
            }
        }

        public override void Down()
        {
        }
    }
}
