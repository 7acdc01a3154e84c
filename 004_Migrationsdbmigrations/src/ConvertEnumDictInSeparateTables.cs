/*
 * Converts the enumeration tables listed in a map through MigrateDictionary2B, after dropping
 * unique constraints and columns in the way, then trims columns of dx_job and
 * dx_self_government_type. ou_subclass goes through DictionaryMigrator2 into dx_ou_subclass with
 * its own copy and reference-fix delegates, so its new id combines inner_id and ou_class_id.
 * Worker award subtypes are then filtered and copied into a text-keyed D_WORKER_AWARD_SUB_TYPE
 * table, and the old table is removed. CommitChanges separates schema changes from the statements
 * that rely on them.
 */
using System.Collections.Generic;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(8)]
    public class ConvertEnumDictInSeparateTables : IXMENEXMigration
    {
        public override void Up()
        {
            // The three unique constraints are removed through RemoveForeignKey and committed
            // before any data or column changes.
            Database.RemoveForeignKey("UNQ3_PARALLEL", "parallel");
            Database.RemoveForeignKey("UNQ1_OU_SUBCLASS", "OU_SUBCLASS");
            Database.RemoveForeignKey("UNQ1_GROUP_IN_FPLAN", "GROUP_IN_FEDERAL_PLAN");
            CommitChanges();
            // order_type rows with a null order_class are deleted before order_type is passed to
            // MigrateDictionary2B.
            Database.ExecuteNonQuery("delete from order_type where order_class is null");
            Database.RemoveColumn("order_type", "short_text");
            Database.RemoveColumn("GROUP_SUBJECT", "OWNER_OU_ID");
            Database.RemoveColumn("GROUP_SUBJECT", "SHORT_TEXT");
            Database.RemoveColumn("WORKER_AWARD_TYPE", "SHORT_TEXT");
            Database.RemoveColumn("WORKER_AWARD_SUB_TYPE", "SHORT_TEXT");
            CommitChanges();

            // Maps each old table to its referencing tables and columns. basic_order refers to
            // class_type through five columns, passed as an array.
            var enums = new Dictionary<string, Dictionary<string, object>>
                        {
                            {
                                "class_type",
                                new Dictionary<string, dynamic>
                                    {
                                        {"class_complect", "class_type_id"},
                                        {"basic_order", new[] {"new_class_type_id", "old_class_type_id", "to_class_type_id", "destinantion_class_id", "current_class_id"}},
                                        {"foreign_marks", "class_type_id"},
                                        {"class_type_in_federal_plan", "class_type_id"},
                                        {"study_plan_for_class", "class_type_id"},
                                        {"parallel", "type_id"}
                                    }
                                }
                            ,
                            {
                                "order_type",
                                new Dictionary<string, object>
                                    {
                                        {"basic_order", "order_type_id"}
                                    }
                                }
                            ,
                            {
                                "ou_class",
                                new Dictionary<string, object>
                                    {
                                        {"ou_passport", "ou_class_id"},
                                        {"ou_subclass", "ou_class_id"}
                                    }
                                }
                            ,
                            {
                                "worker_award_type",
                                new Dictionary<string, object>
                                    {
                                        {"WORKER_AWARD", "AWARD_TYPE_ID"},
                                        {"WORKER_AWARD_SUB_TYPE", "WORKER_AWARD_TYPE_ID"}
                                    }
                                }
                            ,
                            {
                                "job",
                                new Dictionary<string, object>
                                    {
                                        {"basic_order", new []{"job_id", "old_job_id"}},
                                        {"stavka", "job_id"}
                                    }
                                }
                            ,
                            {
                                "self_government_type",
                                new Dictionary<string, object>
                                    {
                                        {"ou_control_form", "self_government_id"}
                                    }
                                }
                            ,
                            {
                                "group_subject",
                                new Dictionary<string, object>
                                    {
                                        {"GROUP_IN_FEDERAL_PLAN", "SUBJECT_GROUP_ID"},
                                        {"SUBJECT", "GROUP_SUBJECT_ID"},
                                        {"SUBJECT_HOURS", "GROUP_SUBJECT_ID"}
                                    }
                                }
                        };

            foreach (var item in enums)
            {
                // The table name is logged before each conversion, so a failure can be traced to
                // the table being converted.
                Database.Logger.Log(item.Key);
                MigrateDictionary2B(item.Key, item.Value);
            }

            CommitChanges();
            // These columns are removed after the loop, once dx_job and dx_self_government_type
            // exist, and committed before ou_subclass is handled.
            Database.RemoveColumn("dx_job", "position_name");
            Database.RemoveColumn("dx_job", "short_text");
            Database.RemoveColumn("dx_self_government_type", "short_text");

            CommitChanges();

            // ou_subclass has one reference, ou_passport.ou_subclass_id. CreateTable,
            // CopyDictRows, FixReferences and DropOldTable are called in that order, with a commit
            // after CreateTable.
            var migrator = new DictionaryMigrator2(Database, "ou_subclass", "dx_ou_subclass", new Dictionary<string, object> { { "ou_passport", "ou_subclass_id" } });
            migrator.CreateTable();
            CommitChanges();

            // Example: inner_id 3 with ou_class_id 2 gives 3 + 200 = 203. Distinct pairs give
            // distinct ids while inner_id stays within 0 to 99.
            var calculatedId = "d.inner_id + d.ou_class_id*100";
            // The delegate receives the old and new table names and copies text, short_text and
            // ou_class_id under the calculated id.
            migrator.CopyDictRows(
                delegate(string oldTable, string newTable)
                    {
                        Database.ExecuteNonQuery(
                            "insert into " + newTable + " (id, text, short_text, ou_class_id)" + " select " +
                            calculatedId + ", d.text, d.short_text, d.ou_class_id from " +
                            oldTable + " d");
                    });

            // For each referencing column, it adds a short column, commits, and sets it to the
            // calculated id of the old row its old column points at; unmatched rows get null. The
            // column is short, so calculated ids must stay at or below 32767.
            migrator.FixReferences(
                delegate(string table, string oldTable, string newColumnName, string oldColumnName)
                    {
                        Database.AddColumn(table, newColumnName, typeof(short));
                        CommitChanges();
                        Database.ExecuteNonQuery("update " + table + " t set " + "t." + newColumnName + "=(select " +
                                                 calculatedId + " from " + oldTable + " d where d.id=t." + oldColumnName + ")");
                    });

            // The old table is dropped only after references have been rewritten through it.
            migrator.DropOldTable();

            CommitChanges();

            // Deletes 'Иное' subtypes except under award type 4, and the 'Благодарность
            // губернатора' row with inner_id 2. Both run before the copy into a table keyed by
            // text, where each text may appear only once.
            Database.ExecuteNonQuery("delete from WORKER_AWARD_SUB_TYPE d where d.text='Иное' and d.WORKER_AWARD_TYPE_ID<>4");
            Database.ExecuteNonQuery("delete from worker_award_sub_type d where d.text='Благодарность губернатора' and d.inner_id=2");

            // text is NOT NULL with width 90, and WORKER_AWARD_TYPE_ID is a byte. The primary key
            // on text is added after the commit.
            Database.AddTable("D_WORKER_AWARD_SUB_TYPE",
                              new Column("text", typeof(string), 90, ColumnProperties.NotNull),
                              new Column("WORKER_AWARD_TYPE_ID", typeof(byte)));
            CommitChanges();

            Database.AddPrimaryKey("FK_d_WORKER_AWARD_SUB_TYPE", "d_WORKER_AWARD_SUB_TYPE", "text");


            // Copies every remaining subtype's text and award type; any repeated text would break
            // the primary key added above.
            Database.ExecuteNonQuery(@"insert into d_WORKER_AWARD_SUB_TYPE (text, WORKER_AWARD_TYPE_ID) 
                                select d.text, d.WORKER_AWARD_TYPE_ID from WORKER_AWARD_SUB_TYPE d");
            CommitChanges();
            // The old table is removed only after the copy has been committed.
            Database.RemoveTable("WORKER_AWARD_SUB_TYPE");
        }


        public override void Down()
        {
        }
    }
}
