/*
 * Migration 79 clears ou_id for every student who has no open student_in_class or student_in_ou
 * row (order_out_id null) but has a student_in_class row with an order_in_id. Students with no
 * class rows at all keep their ou_id.
 */
using Migrator.Framework;

namespace Migrations.db.migrations
{
    [Migration(79)]
    public class _079_FixOuIdInStudent : IXMENEXMigration
    {
        public override void Up()
        {
            Database.ExecuteNonQuery(@"update student s set s.ou_id = null where not exists 
                    (select * from student_in_class sic where sic.order_out_id is null and sic.student_id = s.id)
                    and not exists
                    (select * from student_in_ou sio where sio.order_out_id is null and sio.student_id = s.id)
                    and exists 
                    (select * from student_in_class sic where sic.order_in_id is not null and sic.student_id = s.id)");
        }

        public override void Down()
        {
        }
    }
}
