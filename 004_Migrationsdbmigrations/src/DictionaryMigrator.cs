using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Migrator;
using Migrator.Providers;

namespace Migrations.db.migrations
{
    /// <summary>
    /// Moves the rows of one discriminator of the shared DICTIONARY table (ID, DISCRIMINATOR, TEXT,
    /// INNER_ID) into a table of its own, and repoints the columns that referred to them. The links
    /// map a table to one referring column (string) or several (string[]); null means none.
    /// </summary>
    public class DictionaryMigrator
    {
        readonly TransformationProvider database;
        readonly string discriminator;
        readonly string tableName;
        readonly Dictionary<string, object> links;

        public DictionaryMigrator(TransformationProvider database, string discriminator, string tableName, Dictionary<string, object> links)
        {
            this.database = database;
            this.discriminator = discriminator;
            this.tableName = tableName;
            this.links = links;
        }

        /// <summary>A table keyed by TEXT, as wide as the longest text of the discriminator.</summary>
        public void CreateTable()
        {
            CreateTable("TEXT", null);
        }

        /// <summary>
        /// columns starts with the TEXT column; adjust may change it and add more. The column named
        /// keyColumn becomes the primary key.
        /// </summary>
        public void CreateTable(string keyColumn, Action<List<Column>> adjust)
        {
            var columns = new List<Column> { new Column("TEXT", typeof(string), TextSize()) };
            if (adjust != null)
                adjust(columns);
            foreach (var column in columns.Where(c => string.Equals(c.Name, keyColumn, StringComparison.OrdinalIgnoreCase)))
                column.ColumnProperty |= ColumnProperties.PrimaryKey;
            database.AddTable(tableName, columns.ToArray());
        }

        /// <summary>Copies each distinct text of the discriminator.</summary>
        public void CopyDictRows()
        {
            Execute("insert into " + tableName + " (TEXT) select distinct d.text from dictionary d where d.discriminator = @discriminator and d.text is not null");
        }

        /// <summary>Runs the insert that makeInsert builds from each row's INNER_ID and TEXT.</summary>
        public void CopyDictRows(Func<KeyValuePair<long, string>, string> makeInsert)
        {
            var rows = new List<KeyValuePair<long, string>>();
            using (var cmd = Command("select d.inner_id, d.text from dictionary d where d.discriminator = @discriminator"))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                    rows.Add(new KeyValuePair<long, string>(Convert.ToInt64(reader.GetValue(0)), reader.IsDBNull(1) ? null : reader.GetString(1)));
            }
            foreach (var row in rows)
                database.ExecuteNonQuery(makeInsert(row));
        }

        /// <summary>
        /// Text-keyed tables (A1, A2): each referring column is replaced by a text column that holds
        /// the entry's TEXT and refers to the new table. A single column takes the name of the list
        /// (discriminator "FlatType" gives FLAT_TYPE), each of several drops its "_ID" ending.
        /// </summary>
        public void FixReferences(IXMENEXMigration.SubType subType)
        {
            int size = TextSize();
            FixReferences(subType, "TEXT",
                (oldColumnName, isArray) => isArray ? WithoutIdEnding(oldColumnName) : discriminator.Tableize().Singularize(),
                (table, newColumnName, oldColumnName) =>
                {
                    database.AddColumn(table, newColumnName, typeof(string), size);
                    database.Commit();
                    database.BeginTransaction();
                    database.ExecuteNonQuery(string.Format("update {0} t set t.{1}=(select d.text from dictionary d where d.id=t.{2})", table, newColumnName, oldColumnName));
                });
        }

        /// <summary>
        /// For each referring column: newName names its replacement; fill adds and fills it from the
        /// old column (table, new name, old name). The old column is dropped, and the new one refers
        /// to keyColumn of the new table.
        /// </summary>
        public void FixReferences(IXMENEXMigration.SubType subType, string keyColumn, Func<string, bool, string> newName, Action<string, string, string> fill)
        {
            ForEachLink(links, (table, oldColumn, isArray) =>
                ReplaceColumn(database, table, oldColumn, newName(oldColumn, isArray), tableName, keyColumn, fill));
        }

        public void DeleteDictRows()
        {
            Execute("delete from dictionary d where d.discriminator = @discriminator");
        }

        int TextSize()
        {
            using (var cmd = Command("select max(char_length(d.text)) from dictionary d where d.discriminator = @discriminator"))
            {
                var size = cmd.ExecuteScalar();
                return size is DBNull || size == null || Convert.ToInt32(size) == 0 ? 255 : Convert.ToInt32(size);
            }
        }

        void Execute(string sql)
        {
            using (var cmd = Command(sql))
                cmd.ExecuteNonQuery();
        }

        IDbCommand Command(string sql)
        {
            var cmd = database.GetCommand();
            cmd.CommandText = sql;
            var parameter = cmd.CreateParameter();
            parameter.ParameterName = "@discriminator";
            parameter.Value = discriminator;
            cmd.Parameters.Add(parameter);
            return cmd;
        }

        static string WithoutIdEnding(string column)
        {
            return column.EndsWith("_ID", StringComparison.OrdinalIgnoreCase) ? column.Substring(0, column.Length - 3) : column;
        }

        internal static void ForEachLink(Dictionary<string, object> links, Action<string, string, bool> action)
        {
            if (links == null)
                return;
            foreach (var link in links)
            {
                var columns = link.Value as string[];
                if (columns == null)
                    action(link.Key, (string)link.Value, false);
                else
                    foreach (var column in columns)
                        action(link.Key, column, true);
            }
        }

        internal static void ReplaceColumn(TransformationProvider database, string table, string oldColumn, string newColumn,
            string keyTable, string keyColumn, Action<string, string, string> fill)
        {
            // A replacement that keeps the old name is filled under a new one first: a column that
            // a constraint uses can be dropped but not renamed.
            var filled = newColumn;
            if (string.Equals(oldColumn, newColumn, StringComparison.OrdinalIgnoreCase))
                filled = (oldColumn.Length > 27 ? oldColumn.Substring(0, 27) : oldColumn) + "_NEW";
            fill(table, filled, oldColumn);
            database.RemoveColumn(table, oldColumn);
            database.Commit();
            database.BeginTransaction();
            if (filled != newColumn)
                database.RenameColumn(table, filled, newColumn);
            database.AddForeignKey(table, newColumn, keyTable, keyColumn);
            database.Commit();
            database.BeginTransaction();
        }
    }

    /// <summary>
    /// Moves a list that has a table of its own (ID, TEXT, INNER_ID and other columns) into a new
    /// table whose ID is the old INNER_ID, repoints the columns that referred to the old ids, and
    /// drops the old table. The referring columns keep their names.
    /// </summary>
    public class DictionaryMigrator2
    {
        readonly TransformationProvider database;
        readonly string oldTable;
        readonly string newTable;
        readonly Dictionary<string, object> links;

        public DictionaryMigrator2(TransformationProvider database, string oldTable, string newTable, Dictionary<string, object> links)
        {
            this.database = database;
            this.oldTable = oldTable;
            this.newTable = newTable;
            this.links = links;
        }

        /// <summary>The old table's columns but ID and INNER_ID, after a short ID primary key.</summary>
        public void CreateTable()
        {
            var columns = new List<Column> { new Column("ID", typeof(short), ColumnProperties.PrimaryKey) };
            columns.AddRange(CopiedColumns());
            database.AddTable(newTable, columns.ToArray());
        }

        public void CopyDictRows()
        {
            var names = string.Join("", CopiedColumns().Select(c => ", " + c.Name));
            database.ExecuteNonQuery(string.Format("insert into {0} (ID{1}) select d.inner_id{2} from {3} d",
                newTable, names, names.Replace(", ", ", d."), oldTable));
        }

        /// <summary>copy gets the old and the new table's names and fills the new one.</summary>
        public void CopyDictRows(Action<string, string> copy)
        {
            copy(oldTable, newTable);
        }

        public void FixReferences()
        {
            FixReferences((table, old, newColumnName, oldColumnName) =>
            {
                database.AddColumn(table, newColumnName, typeof(short));
                database.Commit();
                database.BeginTransaction();
                database.ExecuteNonQuery(string.Format("update {0} t set t.{1}=(select d.inner_id from {2} d where d.id=t.{3})", table, newColumnName, old, oldColumnName));
            });
        }

        /// <summary>fill gets the table, the old list table, the new column's name and the old column's.</summary>
        public void FixReferences(Action<string, string, string, string> fill)
        {
            DictionaryMigrator.ForEachLink(links, (table, column, isArray) =>
                DictionaryMigrator.ReplaceColumn(database, table, column, column, newTable, "ID",
                    (t, newColumnName, oldColumnName) => fill(t, oldTable, newColumnName, oldColumnName)));
        }

        public void DropOldTable()
        {
            database.RemoveTable(oldTable);
        }

        IEnumerable<Column> CopiedColumns()
        {
            return database.GetColumns(oldTable).Where(c => c.Name != "ID" && c.Name != "INNER_ID");
        }
    }
}
