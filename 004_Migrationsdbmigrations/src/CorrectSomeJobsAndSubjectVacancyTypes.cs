/*
 * Removes the trailing period from one DX_JOB name and merges two vacancy type fragments into a
 * single full name, with triggers off throughout. The full name is inserted first, VACANCY rows
 * pointing at either fragment are moved to it, and only then are the fragments deleted from
 * D_SUBJECT_VACANCY_TYPE.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(114)]
    public class CorrectSomeJobsAndSubjectVacancyTypes : IXMENEXMigration
    {
        public override void Up()
        {
            Helpers.EnableTriggers(Database, false);

            Database.ExecuteNonQuery("update DX_JOB set text='Посудомойщица' where text='Посудомойщица.'");

            // раскладка по фактам обращений
            Database.ExecuteNonQuery("insert into D_SUBJECT_VACANCY_TYPE (text) values ('преподаватель-организатор (основ безопасности жизнедеятельности, допризывной подготовки)')");
            Database.ExecuteNonQuery("update VACANCY set SUBJECT_VACANCY_TYPE='преподаватель-организатор (основ безопасности жизнедеятельности, допризывной подготовки)' where SUBJECT_VACANCY_TYPE='преподаватель-организатор (основ безопасностижизнедеятельности'");
            Database.ExecuteNonQuery("update VACANCY set SUBJECT_VACANCY_TYPE='преподаватель-организатор (основ безопасности жизнедеятельности, допризывной подготовки)' where SUBJECT_VACANCY_TYPE='допризывной подготовки)'");

            // The fragments are deleted only after the updates, so no VACANCY row still references
            // them through the foreign key created in version 106.
            Database.ExecuteNonQuery("delete from D_SUBJECT_VACANCY_TYPE where text='преподаватель-организатор (основ безопасностижизнедеятельности'");
            Database.ExecuteNonQuery("delete from D_SUBJECT_VACANCY_TYPE where text='допризывной подготовки)'");

            Helpers.EnableTriggers(Database, true);
        }

        public override void Down()
        {
        }
    }
}
