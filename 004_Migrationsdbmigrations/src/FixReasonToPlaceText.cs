/*
 * Widens DX_LEAVING_REASON_TYPE.text to 40 characters and commits. Only then does it write the new
 * 36-character text to row 1796.
 */
using Migrator;
namespace Migrations.db.migrations
{
    [Migration(60)]
    public class FixReasonToPlaceText : IXMENEXMigration
    {
        public override void Up()
        {
            Database.ChangeColumn("DX_LEAVING_REASON_TYPE", "text", 40);
            CommitChanges();
            Database.ExecuteNonQuery("update DX_LEAVING_REASON_TYPE set text = 'Исключен(а) за недостойное поведение' where id=1796");
            CommitChanges();
        }

        public override void Down() { }
    }
}
