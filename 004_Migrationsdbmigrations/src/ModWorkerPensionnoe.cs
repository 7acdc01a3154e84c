/*
 * Normalises the pensionnoe value of every worker row. It first reads all ids and values, strips
 * non-digits, and sorts the rows into two groups before writing anything. Values that do not leave
 * exactly 11 digits are set to null in batches of up to 100 ids. Values that do leave 11 digits
 * are rewritten as NNN-NNN-NNN-NN, but only where the stored text differs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(59)]
    public class ModWorkerPensionnoe : IXMENEXMigration
    {
        public override void Up()
        {
            var reader = Database.Select("id, pensionnoe", "worker");
            var pensionnoeNull = new List<string>();
            var pensionnoeNotNull = new Dictionary<string, string>();

            var regex = new Regex(@"[^\d]");
            while (reader.Read())
            {
                var id = reader.GetValue(0).ToString();
                // A database null reads as an empty string here, so it falls into the null group.
                var pensionnoe = reader.GetValue(1).ToString();
                var editable = regex.Replace(pensionnoe, string.Empty);
                // неверная длина pensionnoe
                if (editable.Length != 11)
                    pensionnoeNull.Add(id);
                else
                {
                    // For example, '123 456 789 01' reduces to 12345678901 and becomes
                    // '123-456-789-01'. A value that is already formatted gives the same string
                    // and is skipped.
                    var result = string.Format("{0}-{1}-{2}-{3}", editable.Substring(0, 3), editable.Substring(3, 3),
                                               editable.Substring(6, 3), editable.Substring(9));
                    if (pensionnoe != result)
                        pensionnoeNotNull.Add(id, result);
                }
            }
            reader.Dispose();

            var pnnArr = new string[pensionnoeNull.Count];
            pensionnoeNull.CopyTo(pnnArr);
            var n = 100;
            var i = 0;
            while (i < pensionnoeNull.Count)
            {
                // The last batch takes the remainder, so 250 ids give batches of 100, 100 and 50.
                var len = (i + n < pensionnoeNull.Count) ? n : (pensionnoeNull.Count - i);
                var sql = String.Format("update worker set pensionnoe = null where id in ({0})", String.Join(",", pnnArr, i, len));
                Database.ExecuteNonQuery(sql);
                i += n;
            }
            foreach (var pnn in pensionnoeNotNull)
            {
                // Runs one update per reformatted row, keyed by its id.
                var sql = String.Format("update worker set pensionnoe = '{0}' where id = {1}", pnn.Value, pnn.Key);
                Database.ExecuteNonQuery(sql);
            }
            CommitChanges();
        }

        public override void Down() { }
    }
}
