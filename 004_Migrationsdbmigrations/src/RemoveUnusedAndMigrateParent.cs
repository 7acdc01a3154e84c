/*
 * Migration 47 drops contact, basic_order, in_order_properties and student_in_parallel. It also
 * removes the person table, moving the person fields that parents need into parent. The order
 * matters: foreign keys pointing at orders go first, then student and worker documents are deleted
 * before their person_id columns are dropped. Parent's new columns are added and committed before
 * they are filled from person. Only after that are parent's link, its person rows, the remaining
 * person_id columns and the person tables removed.
 */
using System;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(47)]
    public class RemoveUnusedAndMigrateParent : IXMENEXMigration
    {
        public override void Up()
        {
            //удаляем связи с приказами
            Database.RemoveForeignKey("fkcreated_by_order_id_attestat", "attestation");
            Database.RemoveForeignKey("fk_created_by_order_id_in_awar", "award");
            Database.RemoveForeignKey("fkvacation_order_id_vacation", "vacation");

            //и сами приказы
            Database.RemoveTable("contact");
            Database.RemoveTable("basic_order");
            Database.RemoveTable("in_order_properties");

            //удаляем параллельный класс
            Database.RemoveTable("student_in_parallel");

            //удаляем документы человека
            Database.ExecuteNonQuery("delete from person_document pd where exists (select 1 from student s where s.person_id=pd.person_id)");
            Database.ExecuteNonQuery("delete from person_document pd where exists (select 1 from worker w where w.person_id=pd.person_id)");

            Database.RemoveColumn("worker", "person_id");
            Database.RemoveColumn("student", "person_id");

            // SEX_ID defaults to 0 so it can be NOT NULL on existing rows. The copy below keeps
            // the current value where a parent has no person.
            Database.AddColumn("parent", "SEX_ID", typeof(byte), 2, ColumnProperties.NotNull, 0);
            Database.AddColumn("parent", "BIRTH_DATE", typeof(DateTime));
            Database.AddColumn("parent", "BIRTH_PLACE", typeof(string), 150);
            Database.AddColumn("parent", "FIO_FAMILY", typeof(string), 70);
            Database.AddColumn("parent", "FIO_NAME", typeof(string), 70);
            Database.AddColumn("parent", "FIO_SURNAME", typeof(string), 70);

            CommitChanges();

            //переносим инфу из человека в родителя
            Database.ExecuteNonQuery(@"update parent s set
                    s.birth_date=(select p.birth_date from person p where s.person_id is not null and s.person_id=p.id),
                    s.birth_place=(select p.birth_place from person p where s.person_id is not null and s.person_id=p.id),
                    s.fio_family=(select p.fio_family from person p where s.person_id is not null and s.person_id=p.id),
                    s.fio_name=(select p.fio_name from person p where s.person_id is not null and s.person_id=p.id),
                    s.fio_surname=(select p.fio_surname from person p where s.person_id is not null and s.person_id=p.id),
                    s.sex_id=coalesce((select p.sex_id from person p where s.person_id is not null and s.person_id=p.id), s.sex_id)");

            // The copy above must finish before this key and parent.person_id go. A parent with no
            // person_id gets null birth and name fields, because each subquery then returns no
            // row.
            Database.RemoveForeignKey("FK_PERSON_ID_IN_PARENT", "parent");
            CommitChanges();

            //удаляем человека у родителя
            Database.ExecuteNonQuery("delete from person p where exists (select 1 from parent s where s.person_id=p.id)");
            Database.RemoveColumn("parent", "person_id");
            Database.RemoveColumn("address", "person_id");
            CommitChanges();
            // person and person_document are dropped last, after the person_id columns of worker,
            // student, parent and address have been removed.
            Database.RemoveTable("person");
            Database.RemoveTable("person_document");
        }

        public override void Down()
        {
        }
    }
}
