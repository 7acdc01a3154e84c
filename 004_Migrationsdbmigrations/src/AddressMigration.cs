/*
 * Restructures addresses. It first deletes address rows that have no description, no person and no
 * passport reference. It then links each student and worker to at most one living address and one
 * registration address through new foreign-key columns. Finally it replaces the kladr id
 * references in address with stored text and type columns. The steps must run in this order: new
 * columns are committed before updates fill them, and description is read to pick addresses before
 * it is dropped.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(9)]
    public class AddressMigration : IXMENEXMigration
    {
        public override void Up()
        {
            // Only rows with neither description nor person go, and only if no ou_passport or
            // muo_passport row points at them through address_id.
            Database.ExecuteNonQuery(@"delete from address t 
                    where t.description is null and t.person_id is null 
                    and not exists (select 1 from ou_passport o where o.address_id=t.id) 
                    and not exists (select 1 from muo_passport m where m.address_id=t.id)");

            Database.AddColumn("student", "live_address_id", typeof(long));
            Database.AddColumn("student", "reg_address_id", typeof(long));
            // Committed before the updates below so the two new student columns exist when those
            // statements set them.
            CommitChanges();
            // max(a.id) picks one address when a person has several with the same description. If
            // there is none, the subquery yields null and the column stays null.
            Database.ExecuteNonQuery("update student s set s.live_address_id=(select max(a.id) from address a where a.person_id=s.person_id and a.description='домашний (по фактическому проживанию)')");
            Database.ExecuteNonQuery("update student s set s.reg_address_id=(select max(a.id) from address a where a.person_id=s.person_id and a.description='домашний (по прописке)')");
            Database.AddForeignKey("student", "live_address_id", "address", "id");
            Database.AddForeignKey("student", "reg_address_id", "address", "id");
            // Any address now reached from a student column loses its person link, so the link is
            // held only on the student row.
            Database.ExecuteNonQuery("update address a set a.person_id=null where exists (select s.id from student s where s.live_address_id=a.id or s.reg_address_id=a.id)");

            Database.AddColumn("worker", "live_address_id", typeof(long));
            Database.AddColumn("worker", "reg_address_id", typeof(long));
            CommitChanges();
            // Same matching as for students: the highest address id per person and description
            // wins, or null when nothing matches.
            Database.ExecuteNonQuery("update worker s set s.live_address_id=(select max(a.id) from address a where a.person_id=s.person_id and a.description='домашний (по фактическому проживанию)')");
            Database.ExecuteNonQuery("update worker s set s.reg_address_id=(select max(a.id) from address a where a.person_id=s.person_id and a.description='домашний (по прописке)')");
            Database.AddForeignKey("worker", "live_address_id", "address", "id");
            Database.AddForeignKey("worker", "reg_address_id", "address", "id");
            Database.ExecuteNonQuery("update address a set a.person_id=null where exists (select s.id from worker s where s.live_address_id=a.id or s.reg_address_id=a.id)");

            // Any failure of the DROP INDEX statement is swallowed, so the migration goes on
            // whether or not it succeeds.
            try
            {
                Database.ExecuteNonQuery(@"DROP INDEX ADDRESS_IDX1");
            }
            catch { }
            // description can be dropped only here, after both the student and worker passes have
            // used it to choose addresses.
            Database.RemoveColumn("address", "description");
            Database.AddColumn("ADDRESS", "SETTLEMENT_TYPE", typeof(string), 10, ColumnProperties.Null);
            Database.AddColumn("ADDRESS", "STREET_TYPE", typeof(string), 10, ColumnProperties.Null);

            CommitChanges();

            // settlement_id and street_id must still exist at this point; UpdateAddressKladrInfo
            // removes them further down.
            Database.ExecuteNonQuery("update address a set a.settlement_type=(select kl.kladr_type from kladr kl where kl.id=a.settlement_id)");
            Database.ExecuteNonQuery("update address a set a.street_type=(select kl.kladr_type from kladr kl where kl.id=a.street_id)");

            // Region, district and settlement are converted now. Street is held back because the
            // post-index update below still reads street_id.
            UpdateAddressKladrInfo("region");
            UpdateAddressKladrInfo("district");
            UpdateAddressKladrInfo("settlement");
            CommitChanges();

            // The post index is filled from the street's kladr row only where none was entered;
            // the column is then renamed to post_index.
            Database.ExecuteNonQuery("update address a set a.post_index_other=(select k.post_index from kladr k where k.id=a.street_id) where a.post_index_other is null and a.street_id is not null");
            Database.RenameColumn("address", "post_index_other", "post_index");

            // Street goes last, after post_index has been taken from street_id.
            UpdateAddressKladrInfo("street");

            Database.RenameColumn("address", "LIVING_ADDRESS", "additional_info");
            AddVersion("address");

            // Must follow every UpdateAddressKladrInfo call, because each of those reads
            // k.caption.
            Database.RenameColumn("kladr","caption","text");

        }

        public override void Down()
        {
        }

        /// <summary>
        /// For "region": it sets a.region_other to the caption of the kladr row that a.region_id
        /// points to, but only where region_other is null. It then drops address.region_id and
        /// renames region_other to region. A value already present in *_other is kept over the
        /// kladr caption.
        /// </summary>
        private void UpdateAddressKladrInfo(string kladrType)
        {
            Database.ExecuteNonQuery(string.Format("update address a set a.{0}_other=(select k.caption from kladr k where k.id=a.{1}_id) where a.{2}_other is null", kladrType, kladrType, kladrType));
            Database.RemoveColumn("address", kladrType + "_id");
            Database.RenameColumn("address", kladrType + "_other", kladrType);
        }
    }
}
