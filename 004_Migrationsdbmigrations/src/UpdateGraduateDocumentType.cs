/*
 * Migration 134 changes the text of DX_GRADUATE_DOCUMENT_TYPE row 5 and inserts type 8, with 1 in
 * all three AFTER_* columns.
 */
using Migrator;

namespace Migrations.db.migrations
{
	[Migration(134)]
	public class UpdateGraduateDocumentType : IXMENEXMigration
	{
		public override void Up()
		{
			Database.ExecuteNonQuery("UPDATE DX_GRADUATE_DOCUMENT_TYPE SET TEXT='Справка о прослушании курса полной средней школы' where ID = 5");
			Database.ExecuteNonQuery("INSERT INTO DX_GRADUATE_DOCUMENT_TYPE (ID, TEXT, AFTER_BASIC_SCHOOL, AFTER_FULL_SCHOOL, AFTER_CORR_SCHOOL) VALUES (8, 'Свидетельство об окончании коррекционного класса VIII вида', 1, 1, 1)");
		}

		public override void Down()
		{
		}
	}
}
