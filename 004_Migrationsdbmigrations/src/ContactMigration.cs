/*
 * Adds a contact location dictionary (home, work, other), fills it, and sets each contact's
 * location from its old contact type id before those ids are renumbered. Location is derived from
 * contact_type_id 0 and 1 before those values are merged. The foreign key is added only once every
 * row holds a text present in the new table.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(10)]
    public class ContactMigration : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddTable("d_contact_location_type", new Column("text", typeof(string), 10, ColumnProperties.PrimaryKey));
            CommitChanges();
            string[] locationTypes = { "Домашний", "Рабочий", "Другой" };
            foreach (string locationType in locationTypes)
            {
                Database.ExecuteNonQuery("insert into d_contact_location_type (text) values ('" + locationType + "')");
            }

            // NOT NULL with the default 'Другой', so every existing row gets a valid value before
            // the foreign key is added.
            Database.AddColumn("contact", "contact_location_type", typeof(string), 10, ColumnProperties.NotNull, "'Другой'");
            CommitChanges();
            Database.ExecuteNonQuery("update contact set contact_location_type='Домашний' where contact_type_id=0");
            Database.ExecuteNonQuery("update contact set contact_location_type='Рабочий' where contact_type_id=1");
            Database.AddForeignKey("contact", "contact_location_type", "d_contact_location_type", "text");

            // Must run after the location assignment, and in this order: 1 merges into 0, then 2
            // moves into the freed 1. Reversed, rows with 2 would become 1 and then 0.
            Database.ExecuteNonQuery("update contact set contact_type_id=0 where contact_type_id=1");
            Database.ExecuteNonQuery("update contact set contact_type_id=1 where contact_type_id=2");
            // The labels of dx_contact_type are rewritten to match the new numbering of
            // contact_type_id.
            Database.ExecuteNonQuery("update dx_contact_type set text='Телефон' where id=0");
            Database.ExecuteNonQuery("update dx_contact_type set text='Мобильный телефон' where id=1");
            Database.ExecuteNonQuery("update dx_contact_type set text='ICQ' where id=2");

            Database.ChangeColumn("contact", "CONTACT_RESOURCE", 255);
            AddVersion("Contact");
        }

        public override void Down()
        {
        }
    }
}
