/*
 * Migration 126 deletes two OU property types and one property folder by fixed id, with triggers
 * disabled, and skips databases that Helpers.IsSampleDatabase flags.
 */
using Migrator;

namespace Migrations.db.migrations
{
	[Migration(126)]
	public class RemoveOsh1T3OuProperties : IXMENEXMigration
	{
		public override void Up()
		{
			if (!Helpers.IsSampleDatabase(Database))
			{
				Helpers.EnableTriggers(Database, false);

				// ou_property rows that refer to these types through OU_PROPERTY_TYPE_ID are
				// deleted before the types themselves.
				Database.ExecuteNonQuery($"delete from ou_property where OU_PROPERTY_TYPE_ID in (45000611, 45000609)");
				Database.ExecuteNonQuery($"delete from ou_property_type where id in (45000611, 45000609)");
				Database.ExecuteNonQuery($"delete from ou_property_folder where id = 49349270");

				Helpers.EnableTriggers(Database, true);
			}
		}

		public override void Down()
		{
		}

	}
}
