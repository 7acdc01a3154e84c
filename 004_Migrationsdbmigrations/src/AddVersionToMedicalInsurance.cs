/*
 * Migration 48 calls AddVersion for MIGRATION_MESSAGE and Medical_Insurance and rewrites two
 * subject values to new type names. It then renames SUBJECT to TYPE and deletes every
 * MIGRATION_MESSAGE row.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(48)]
    public class AddVersionToMedicalInsurance : IXMENEXMigration
    {
        public override void Up()
        {
            AddVersion("MIGRATION_MESSAGE");
            AddVersion("Medical_Insurance");
            Database.ExecuteNonQuery("update migration_message mm set mm.subject='Contracts.DTO.MigrationMessages.StudentInformationMessage' where mm.subject='CYMEREX.IXMENEX.GeneratedBusinessObjects.MigrationMessages.StudentInformationMessage'");
            Database.ExecuteNonQuery("update migration_message mm set mm.subject='Contracts.DTO.MigrationMessages.SimpleMessage' where mm.subject='CYMEREX.IXMENEX.GeneratedBusinessObjects.MigrationMessages.SimpleMessage'");
            // The rename has to come after the two updates, because they still refer to the column
            // as subject.
            Database.RenameColumn("MIGRATION_MESSAGE", "SUBJECT", "TYPE");
            Database.ExecuteNonQuery("delete from MIGRATION_MESSAGE");
        }

        public override void Down()
        {
        }
    }
}
