/*
 * Migration 34 links each school class to a class complect, using the complect's comma-separated
 * classes_ids list.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(34)]
    public class ClassComplects : IXMENEXMigration
    {
        public override void Up()
        {
            Database.AddColumn("SCHOOL_CLASS", "CLASS_COMPLECT_ID", typeof(long));
            AddVersion("CLASS_COMPLECT");
            CommitChanges();
            // Wrapping both the list and the id in commas prevents partial matches: class 1
            // matches ',1,5,' but not ',12,'. If several complects list a class, the highest id
            // wins; if none lists it, the link is null.
            Database.ExecuteNonQuery("update SCHOOL_CLASS sc set sc.CLASS_COMPLECT_ID = (select max(id) from CLASS_COMPLECT cc where ','||cc.classes_ids||',' like '%,'||sc.ID||',%')");
        }

        public override void Down()
        {
        }
    }
}
