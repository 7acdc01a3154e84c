/*
 * Migration 83 runs only on OU databases. It repairs open-ended student_in_class rows with
 * study_type 1 and no school_class_id that were entered by an order of type 19. Each such row
 * takes the class of the sic2 row that the same order closed, and it gets a student_in_class_group
 * row pointing to that class's default group.
 */
using System;
using Migrations.db.migrations;
using Migrator.Framework;

namespace Migrations.db.migrations
{
    [Migration(83)]
    public class FixSICsAndSICGsAfterConvertingSwitchToDefaultStudyTypeOrder : IXMENEXMigration
    {
        public override void Up()
        {
            if(Helpers.IsOuDatabase(Database))
            {
                // The lambda reads columns by position: 0 is the row to fix, 1 is the class to
                // give it, and 2 is the default group.
                var dataSet = Helpers.ExecuteAndReadQuery(Database,
@"select sic.id, sic2.school_class_id, sg.id
from student_in_class sic, order_info oi, student_in_class sic2, student_group sg
where sic.study_type=1 and sic.period_end_date = (TIMESTAMP '9999-12-31') and sic.school_class_id is null
and oi.id=sic.order_in_id and oi.order_type = 19
and sic2.order_out_id=oi.id
and sg.school_class_id=sic2.school_class_id and sg.is_default=1",
    r => new {studentInClassId = r.GetInt64(0), schoolClassId = r.GetInt64(1), defaultGroupId = r.GetInt64(2)}
                );

            foreach(var l in dataSet)
            {
                /* Исправляем класс в студенте в классе */
                var q = String.Format(@"update student_in_class set school_class_id={0} where id={1}",
                                                         l.schoolClassId,
                                                         l.studentInClassId);
                Database.ExecuteNonQuery(q);

                /* Добавлеяем запись в STUDENT_IN_CLASS_GROUP */
                
                q = String.Format(@"insert into student_in_class_group (id, student_in_class_id, student_group_id) values (GEN_ID(HIBERNATE_SEQUENCE, 1), {0}, {1})",
                    l.studentInClassId,
                    l.defaultGroupId);
                // GEN_ID(HIBERNATE_SEQUENCE, 1) advances the generator and supplies the new row's
                // ID.
                Database.ExecuteNonQuery(q);
                }
            }
        }

        public override void Down()
        {

        }
    }
}
