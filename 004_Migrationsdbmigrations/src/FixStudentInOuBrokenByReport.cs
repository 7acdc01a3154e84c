/*
 * Migration 82 repairs STUDENT_IN_OU rows whose order_in_id equals order_out_id. It sets
 * order_in_id to the student's order of type 1 or 2 dated on the row's period_begin_date; if no
 * such order exists, order_in_id becomes null.
 */
using Migrations.db.migrations;
using Migrator.Framework;

namespace Migrations.db.migrations
{
    [Migration(82)]
    public class FixStudentInOuBrokenByReport : IXMENEXMigration
    {
        public override void Up()
        {
            Database.ExecuteNonQuery(@"update STUDENT_IN_OU sio set sio.order_in_id=(
select sto.student_order_id
from STUDENT_IN_OU si, STUDENT_TO_ORDER sto, ORDER_INFO oi
where si.id=sio.id
and sto.student_id=si.student_id
and oi.id=sto.student_order_id
and oi.order_date=si.period_begin_date and oi.order_type in (1,2))
where sio.order_in_id=sio.order_out_id");
        }

        public override void Down()
        {
        }
    }
}
