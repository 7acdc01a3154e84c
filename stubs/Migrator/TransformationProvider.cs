// Stand-in for the Migrator framework's transformation provider (the real framework is not served
// by any registry here). It carries out each call that the migrations in 004_Migrationsdbmigrations
// make as Firebird 3 SQL, through the served FirebirdSql.Data.FirebirdClient, on one connection and
// one open transaction. Only the called members are here.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace Migrator.Providers
{
    public enum ProviderType
    {
        Firebird,
        Oracle
    }

    public interface ILogger
    {
        void Log(string message);
    }

    class ConsoleLogger : ILogger
    {
        public void Log(string message)
        {
            Console.WriteLine(message);
        }
    }

    public class TransformationProvider : IDisposable
    {
        readonly FbConnection connection;
        FbTransaction transaction;

        public TransformationProvider(string connectionString)
        {
            connection = new FbConnection(connectionString);
            Logger = new ConsoleLogger();
        }

        /// <summary>
        /// ProviderType is fixed to Firebird in this stub, where the framework's provider reports
        /// the database kind it was created for.
        /// </summary>
        public ProviderType ProviderType
        {
            get { return ProviderType.Firebird; }
        }

        public IDbConnection Connection
        {
            get { return connection; }
        }

        public ILogger Logger { get; set; }

        // ---- transactions

        /// <summary>Opens the connection if it is closed, and a transaction if none is open.</summary>
        public void BeginTransaction()
        {
            if (connection.State != ConnectionState.Open)
                connection.Open();
            if (transaction == null)
                transaction = connection.BeginTransaction();
        }

        /// <summary>
        /// Commits and closes the connection; the next call opens it again. A migration may so open
        /// the Connection itself after a Commit, for work under a transaction of its own.
        /// </summary>
        public void Commit()
        {
            if (transaction != null)
                transaction.Commit();
            transaction = null;
            connection.Close();
        }

        public void Rollback()
        {
            if (transaction != null)
                transaction.Rollback();
            transaction = null;
            connection.Close();
        }

        // ---- plain SQL

        public IDbCommand GetCommand()
        {
            BeginTransaction();
            return new FbCommand(null, connection, transaction);
        }

        public int ExecuteNonQuery(string sql)
        {
            using (var cmd = GetCommand())
            {
                cmd.CommandText = sql;
                return cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar(string sql)
        {
            using (var cmd = GetCommand())
            {
                cmd.CommandText = sql;
                return cmd.ExecuteScalar();
            }
        }

        public IDataReader ExecuteQuery(string sql)
        {
            var cmd = GetCommand();
            cmd.CommandText = sql;
            return cmd.ExecuteReader();
        }

        public IDataReader Select(string what, string from)
        {
            return ExecuteQuery(string.Format("select {0} from {1}", what, from));
        }

        /// <summary>Each item is "column = value", the value already written as SQL.</summary>
        public int Insert(string table, string[] assignments)
        {
            var pairs = assignments.Select(a => a.Split(new[] { '=' }, 2)).ToList();
            return ExecuteNonQuery(string.Format("insert into {0} ({1}) values ({2})", table,
                string.Join(", ", pairs.Select(p => p[0].Trim())), string.Join(", ", pairs.Select(p => p[1].Trim()))));
        }

        public string GenIdExpression(string sequence)
        {
            return string.Format("GEN_ID({0}, 1)", sequence);
        }

        public long GetNextId(string sequence)
        {
            return Convert.ToInt64(ExecuteScalar(string.Format("select {0} from rdb$database", GenIdExpression(sequence))));
        }

        // ---- tables

        public void AddTable(string name, params Column[] columns)
        {
            AddTable(name, string.Empty, string.Empty, columns);
        }

        /// <summary>kind goes before TABLE (e.g. "global temporary"), options after the column list.</summary>
        public void AddTable(string name, string kind, string options, params Column[] columns)
        {
            var defs = columns.Select(ColumnSql).ToList();
            var keys = columns.Where(c => (c.ColumnProperty & ColumnProperties.PrimaryKey) != 0).Select(c => c.Name).ToArray();
            if (keys.Length > 0)
                defs.Add(string.Format("constraint {0} primary key ({1})", Limit("PK_" + name), string.Join(", ", keys)));
            ExecuteNonQuery(string.Format("create {0} table {1} ({2}) {3}", kind, name, string.Join(", ", defs), options));
        }

        public void RemoveTable(string name)
        {
            ExecuteNonQuery(string.Format("drop table {0}", name));
        }

        public bool TableExists(string name)
        {
            return Names("select rdb$relation_name from rdb$relations where rdb$relation_name = @name", name.ToUpperInvariant()).Any();
        }

        public string[] GetTables()
        {
            return Names("select rdb$relation_name from rdb$relations where coalesce(rdb$system_flag, 0) = 0 and rdb$view_blr is null").ToArray();
        }

        /// <summary>The table's columns as Column objects: name, type, length and NOT NULL.</summary>
        public Column[] GetColumns(string table)
        {
            var result = new List<Column>();
            using (var cmd = GetCommand())
            {
                cmd.CommandText =
                    "select rf.rdb$field_name, f.rdb$field_type, f.rdb$field_sub_type, f.rdb$character_length, rf.rdb$null_flag, f.rdb$field_scale " +
                    "from rdb$relation_fields rf join rdb$fields f on f.rdb$field_name = rf.rdb$field_source " +
                    "where rf.rdb$relation_name = @name order by rf.rdb$field_position";
                AddParameter(cmd, table.ToUpperInvariant());
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int code = Convert.ToInt32(reader.GetValue(1));
                        int size = reader.IsDBNull(3) ? (code == 261 ? 8192 : 0) : Convert.ToInt32(reader.GetValue(3));
                        bool notNull = !reader.IsDBNull(4) && Convert.ToInt32(reader.GetValue(4)) == 1;
                        bool scaled = !reader.IsDBNull(5) && Convert.ToInt32(reader.GetValue(5)) != 0;
                        bool text = !reader.IsDBNull(2) && Convert.ToInt32(reader.GetValue(2)) == 1;
                        result.Add(new Column(reader.GetString(0).Trim(), ClrType(code, scaled, text), size,
                            notNull ? ColumnProperties.NotNull : ColumnProperties.None));
                    }
                }
            }
            return result.ToArray();
        }

        // ---- columns

        public void AddColumn(string table, Column column)
        {
            ExecuteNonQuery(string.Format("alter table {0} add {1}", table, ColumnSql(column)));
        }

        public void AddColumn(string table, string column, Type type)
        {
            AddColumn(table, new Column(column, type));
        }

        public void AddColumn(string table, string column, Type type, int size)
        {
            AddColumn(table, new Column(column, type, size));
        }

        public void AddColumn(string table, string column, Type type, ColumnProperties properties)
        {
            AddColumn(table, new Column(column, type, properties));
        }

        public void AddColumn(string table, string column, Type type, int size, ColumnProperties properties)
        {
            AddColumn(table, new Column(column, type, size, properties));
        }

        public void AddColumn(string table, string column, Type type, int size, ColumnProperties properties, object defaultValue)
        {
            AddColumn(table, new Column(column, type, size, properties, defaultValue));
        }

        public void RemoveColumn(string table, string column)
        {
            ExecuteNonQuery(string.Format("alter table {0} drop {1}", table, column));
        }

        public void RenameColumn(string table, string oldName, string newName)
        {
            ExecuteNonQuery(string.Format("alter table {0} alter column {1} to {2}", table, oldName, newName));
        }

        /// <summary>Sets a string column's length.</summary>
        public void ChangeColumn(string table, string column, int size)
        {
            ExecuteNonQuery(string.Format("alter table {0} alter column {1} type {2}", table, column, SqlType(typeof(string), size)));
        }

        /// <summary>Makes the column NULL or NOT NULL.</summary>
        public void ChangeColumn(string table, string column, ColumnProperties properties)
        {
            if ((properties & (ColumnProperties.NotNull | ColumnProperties.PrimaryKey)) != 0)
                ExecuteNonQuery(string.Format("alter table {0} alter column {1} set not null", table, column));
            else if ((properties & ColumnProperties.Null) != 0)
                ExecuteNonQuery(string.Format("alter table {0} alter column {1} drop not null", table, column));
        }

        public void ChangeColumn(string table, string column, int size, ColumnProperties properties)
        {
            ChangeColumn(table, column, size);
            ChangeColumn(table, column, properties);
        }

        // ---- constraints and indexes

        public void AddForeignKey(string name, string fromTable, string fromColumn, string toTable, string toColumn)
        {
            ExecuteNonQuery(string.Format("alter table {0} add constraint {1} foreign key ({2}) references {3} ({4})",
                fromTable, name, fromColumn, toTable, toColumn));
        }

        /// <summary>Drops the named constraint of the table: a foreign key, unique or primary key.</summary>
        public void RemoveForeignKey(string name, string table)
        {
            ExecuteNonQuery(string.Format("alter table {0} drop constraint {1}", table, name));
        }

        public void AddPrimaryKey(string name, string table, params string[] columns)
        {
            ExecuteNonQuery(string.Format("alter table {0} add constraint {1} primary key ({2})", table, name, string.Join(", ", columns)));
        }

        public void AddUniqueConstraint(string name, string table, params string[] columns)
        {
            ExecuteNonQuery(string.Format("alter table {0} add constraint {1} unique ({2})", table, name, string.Join(", ", columns)));
        }

        public void DropIndex(string name)
        {
            ExecuteNonQuery(string.Format("drop index {0}", name));
        }

        /// <summary>Foreign keys of the schema: constraint name to table name.</summary>
        public List<KeyValuePair<string, string>> GetConstraintNames()
        {
            var result = new List<KeyValuePair<string, string>>();
            using (var reader = ExecuteQuery("select rdb$constraint_name, rdb$relation_name from rdb$relation_constraints where rdb$constraint_type = 'FOREIGN KEY'"))
            {
                while (reader.Read())
                    result.Add(new KeyValuePair<string, string>(reader.GetString(0).Trim(), reader.GetString(1).Trim()));
            }
            return result;
        }

        // ---- triggers and procedures

        public string[] GetTriggerNames()
        {
            return Names("select rdb$trigger_name from rdb$triggers where coalesce(rdb$system_flag, 0) = 0").ToArray();
        }

        public string[] GetProcedures()
        {
            return Names("select rdb$procedure_name from rdb$procedures where coalesce(rdb$system_flag, 0) = 0").ToArray();
        }

        public void RemoveProcedure(string name)
        {
            ExecuteNonQuery(string.Format("drop procedure {0}", name));
        }

        public void Dispose()
        {
            Rollback();
            connection.Dispose();
        }

        // ---- SQL text

        List<string> Names(string sql, string name = null)
        {
            var result = new List<string>();
            using (var cmd = GetCommand())
            {
                cmd.CommandText = sql;
                if (name != null)
                    AddParameter(cmd, name);
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        result.Add(reader.GetString(0).Trim());
                }
            }
            return result;
        }

        static void AddParameter(IDbCommand cmd, string name)
        {
            var parameter = cmd.CreateParameter();
            parameter.ParameterName = "@name";
            parameter.Value = name;
            cmd.Parameters.Add(parameter);
        }

        /// <summary>Firebird 3 names hold at most 31 characters.</summary>
        static string Limit(string name)
        {
            return name.Length > 31 ? name.Substring(0, 31) : name;
        }

        static string ColumnSql(Column column)
        {
            var sql = column.Name + " " + SqlType(column.Type, column.Size);
            if (column.DefaultValue != null)
                sql += " default " + Literal(column.DefaultValue);
            if ((column.ColumnProperty & (ColumnProperties.NotNull | ColumnProperties.PrimaryKey)) != 0)
                sql += " not null";
            if ((column.ColumnProperty & ColumnProperties.Unique) != 0)
                sql += " unique";
            return sql;
        }

        static string SqlType(Type type, int size)
        {
            if (type == typeof(string))
            {
                // A UTF8 VARCHAR holds at most 8191 characters.
                if (size > 8191)
                    return "blob sub_type text";
                return string.Format("varchar({0})", size > 0 ? size : 255);
            }
            if (type == typeof(long)) return "bigint";
            if (type == typeof(int)) return "integer";
            if (type == typeof(short) || type == typeof(byte) || type == typeof(bool)) return "smallint";
            if (type == typeof(DateTime)) return "timestamp";
            if (type == typeof(double)) return "double precision";
            if (type == typeof(float)) return "float";
            if (type == typeof(decimal)) return "decimal(18, 4)";
            if (type == typeof(byte[])) return "blob sub_type binary";
            throw new NotSupportedException("No Firebird type for " + type);
        }

        static Type ClrType(int code, bool scaled, bool text)
        {
            switch (code)
            {
                case 7: return scaled ? typeof(decimal) : typeof(short);
                case 8: return scaled ? typeof(decimal) : typeof(int);
                case 16: return scaled ? typeof(decimal) : typeof(long);
                case 10: return typeof(float);
                case 27: return typeof(double);
                case 12: case 35: return typeof(DateTime);
                case 14: case 37: return typeof(string);
                case 261: return text ? typeof(string) : typeof(byte[]);
                default: throw new NotSupportedException("Firebird field type " + code);
            }
        }

        static string Literal(object value)
        {
            if (value is string)
                return "'" + ((string)value).Replace("'", "''") + "'";
            if (value is bool)
                return (bool)value ? "1" : "0";
            if (value is DateTime)
                return "timestamp '" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
