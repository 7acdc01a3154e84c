/*
 * Extension helpers that migrations call on a TransformationProvider. Beside format-and-run
 * wrappers and reader loops, they keep each table paired with an export copy named by
 * ExpTableName: prefixed EXP_ on Firebird, or placed in the EXPRONO3 schema on Oracle. On Firebird
 * those tables also get three triggers that log changes to migration_record. EnableTriggers can
 * mute these triggers for the current transaction through a context variable they read. Further
 * methods detect the provider and kind of database, toggle Oracle PERSON_ID foreign keys and
 * convert reader columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Migrator.Providers;
using Migrator;

namespace Migrations.db.migrations
{
    public static class Helpers
    {

        /// <summary>
        /// The SQL passes through string.Format, so literal braces must be doubled. The scalar is
        /// turned into text before convert runs, and a null result makes that ToString call throw.
        /// </summary>
        public static T ExecuteScalar<T>(this TransformationProvider database, string sql, Func<string, T> convert, params object[] pars)
        {
            string commandText = string.Format(sql, pars);
            return convert(database.ExecuteScalar(commandText).ToString());
        }

        /// <summary>
        /// This is an iterator: the query runs only when enumeration starts. The reader is disposed
        /// when the loop ends or the enumerator is disposed, so callers should enumerate with
        /// foreach or dispose it.
        /// </summary>
        public static IEnumerable<T> ExecuteAndReadQuery<T>(this TransformationProvider database, string query, Func<IDataReader, T> read)
        {
            using (IDataReader reader = database.ExecuteQuery(query))
            {
                while (reader.Read())
                    yield return read(reader);
            }
        }


        public delegate void VoidDelegate(IDataReader reader);
        /// <summary>
        /// With a null delegate the query still runs and the reader is disposed, but no row is
        /// read.
        /// </summary>
        public static void ExecuteAndReadQuery(this TransformationProvider database, string query, VoidDelegate d)
        {
            using (IDataReader reader = database.ExecuteQuery(query))
            {
                if (d == null)
                    return;
                while (reader.Read())
                    d(reader);
            }
        }

        /// <summary>
        /// Values are spliced into the text by string.Format rather than bound as parameters. For
        /// example, ("drop trigger {0}", "MAD_PERSON") runs drop trigger MAD_PERSON.
        /// </summary>
        public static int ExecuteNonQuery(this TransformationProvider database, string sql, params object[] pars)
        {
            string commandText = string.Format(sql, pars);
            int rowsAffected = database.ExecuteNonQuery(commandText);
            
            return rowsAffected;
        }


        /// <summary>
        /// Firebird trigger templates with {0} as the table name. After a delete, insert or update,
        /// each writes the table name, the row's id (old.id on delete, new.id otherwise) and the
        /// action into migration_record, unless TRIGGERS_DISABLED is '1' in the transaction
        /// context. The table needs an id column.
        /// </summary>
        static readonly string[] triggerQuery = new string[] {@"CREATE OR ALTER TRIGGER MAD_{0} FOR {0}
ACTIVE AFTER DELETE POSITION 0
AS BEGIN
if (RDB$GET_CONTEXT('USER_TRANSACTION','TRIGGERS_DISABLED') is null  or
RDB$GET_CONTEXT('USER_TRANSACTION','TRIGGERS_DISABLED') <> '1')  then
insert into migration_record(RECORD_TABLE,RECORD_ID,ACTION_TYPE) values ( '{0}', old.id, 'DELETE');
end",
                                    @"CREATE OR ALTER TRIGGER MAI_{0} FOR {0}
ACTIVE AFTER INSERT POSITION 0
AS BEGIN
if (RDB$GET_CONTEXT('USER_TRANSACTION','TRIGGERS_DISABLED') is null  or
RDB$GET_CONTEXT('USER_TRANSACTION','TRIGGERS_DISABLED') <> '1')  then
insert into migration_record(RECORD_TABLE,RECORD_ID,ACTION_TYPE) values ( '{0}', new.id, 'INSERT');
end",
                                    @"CREATE OR ALTER TRIGGER MAU_{0} FOR {0}
ACTIVE AFTER UPDATE POSITION 0
AS BEGIN
if (RDB$GET_CONTEXT('USER_TRANSACTION','TRIGGERS_DISABLED') is null  or
RDB$GET_CONTEXT('USER_TRANSACTION','TRIGGERS_DISABLED') <> '1')  then
insert into migration_record(RECORD_TABLE,RECORD_ID,ACTION_TYPE) values ( '{0}', new.id, 'UPDATE');
end"};


        /// <summary>
        /// CREATE OR ALTER lets a repeat call replace the three triggers rather than fail.
        /// </summary>
        public static void AddTriggers(this TransformationProvider database, string tableName)
        {
            foreach (string cmd in triggerQuery)
                database.ExecuteNonQuery(string.Format(cmd, tableName));
        }

        /// <summary>
        /// The table must exist before its triggers are created. Oracle skips the triggers and gets
        /// a global temporary export table whose rows go on commit, while Firebird gets an ordinary
        /// EXP_ table with the same columns.
        /// </summary>
        public static void AddTableWithTriggersAndExpTable(this TransformationProvider database, string name, params Column[] columns)
        {
            bool isOra = IsOracleMigration(database);

            database.AddTable(name, columns);
            if (!isOra)
                AddTriggers(database, name);

            string expTableName = ExpTableName(database, name);
            if (isOra)
                database.AddTable(expTableName, "global temporary", "ON COMMIT DELETE ROWS", columns);
            else
                database.AddTable(expTableName, columns);

        }

        /// <summary>
        /// The column is added with the same definition to both tables, and the export table is not
        /// checked for existence first.
        /// </summary>
        public static void AddColumnWithExpTable(this TransformationProvider database, string table, string column, Type type, int size, ColumnProperties property, object defaultValue)
        {
            Console.WriteLine("Adding column {0} to table {1}", column, table);
            database.AddColumn(table, column, type, size, property, defaultValue);

            
            string EXP_TABLE = ExpTableName(database, table);
            Console.WriteLine("Adding column {0} to table {1}", column, EXP_TABLE);
            database.AddColumn(EXP_TABLE, column, type, size, property, defaultValue);
        }

        /// <summary>
        /// The export table must exist as well, since its removal is not guarded.
        /// </summary>
        public static void RemoveColumnWithExpTable(this TransformationProvider database, string table, string column)
        {
            Console.WriteLine("Removing column {0} to table {1}", column, table);
            database.RemoveColumn(table, column);


            string EXP_TABLE = ExpTableName(database, table);
            Console.WriteLine("Removing column {0} to table {1}", column, EXP_TABLE);

            database.RemoveColumn(EXP_TABLE, column);
        }

        public static void RemoveTableWithTriggersAndExpTable(this TransformationProvider database, string name)
        {
            // Removal runs in this order: export table, triggers, main table, each only if
            // present. A repeat call after a partial run therefore does not fail on what is
            // already gone.
            string EXP_TABLE = ExpTableName(database, name);
            if (database.TableExists(EXP_TABLE))
                database.RemoveTable(EXP_TABLE);

            //remove triggers
            IEnumerable<string> triggres = new string[] { "MAD_", "MAI_", "MAU_" }.Select(t => t + name);
            // Only trigger names the database reports are dropped. Intersect compares exact
            // strings, so the reported names must match in case.
            List<string> existingTriggers = database.GetTriggerNames().Intersect(triggres).ToList();
            foreach (string trgName in existingTriggers)
            {
                database.ExecuteNonQuery("drop trigger {0}", trgName);
            }

            //remove table
            if (database.TableExists(name)) // normal case (i.e. don't error if someone already deleted the table)
                database.RemoveTable(name);
        }

        /// <summary>
        /// The main table is always changed and its export copy only when it exists. The two
        /// overloads below follow the same pattern with a size limit.
        /// </summary>
        public static void ChangeColumnWithExpTable(this TransformationProvider database, string table, string columnName, ColumnProperties columnProperties)
        {
            database.ChangeColumn(table, columnName, columnProperties);

            string EXP_TABLE = ExpTableName(database, table);
            if (database.TableExists(EXP_TABLE))
                database.ChangeColumn(EXP_TABLE, columnName, columnProperties);
        }

        public static void ChangeColumnWithExpTable(this TransformationProvider database, string table, string columnName, int limit)
        {
            database.ChangeColumn(table, columnName, limit);

            string EXP_TABLE = ExpTableName(database, table);
            if (database.TableExists(EXP_TABLE))
                database.ChangeColumn(ExpTableName(database, table), columnName, limit);
        }

        public static void ChangeColumnWithExpTable(this TransformationProvider database, string table, string columnName, int limit, ColumnProperties columnProperties)
        {
            database.ChangeColumn(table, columnName, limit, columnProperties);

            string EXP_TABLE = ExpTableName(database, table);
            if (database.TableExists(EXP_TABLE))
                database.ChangeColumn(ExpTableName(database, table), columnName, limit, columnProperties);
        }

        /// <summary>
        /// For example, PERSON becomes EXPRONO3.PERSON on Oracle and EXP_PERSON otherwise.
        /// </summary>
        private static string ExpTableName(this TransformationProvider database, string name)
        {

            return string.Format("{0}{1}", IsOracleMigration(database) ? "EXPRONO3." : "EXP_", name);
        }

        /// <summary>
        /// Writes 0 when enabling and 1 when disabling, and the trigger templates skip logging only
        /// on '1'. The USER_TRANSACTION namespace keeps the value for the current transaction.
        /// Oracle is left untouched.
        /// </summary>
        public static void EnableTriggers(this TransformationProvider database, bool enable)
        {
            if (!IsOracleMigration(database))
            {
                //if enabled trigger is true then disable == 0
                string commandText = string.Format("execute block as begin RDB$SET_CONTEXT('USER_TRANSACTION', 'TRIGGERS_DISABLED', '{0}'); end", enable ? 0 : 1);
                database.ExecuteNonQuery(commandText);
            }
            //else we cannot turn off triggers as they are autonomous
        }

        /// <summary>
        /// On Oracle, enables or disables every referential constraint in the user's schema on a
        /// column named PERSON_ID, one ALTER TABLE per row. Other providers do nothing.
        /// </summary>
        public static void PrepareForDeleteFromPerson(this TransformationProvider database, bool enable, string table)
        {
            if (IsOracleMigration(database))
            {
                string state = enable ? "ENABLE" : "DISABLE";
                string commandText = @"select ucc.table_name, uc.constraint_name
from user_cons_columns ucc, user_constraints uc
where ucc.constraint_name=uc.constraint_name
and uc.constraint_type='R'
and ucc.column_name='PERSON_ID'";
                using (IDataReader reader = database.ExecuteQuery(commandText))
                {
                    while (reader.Read())
                    {
                        string tableName = reader.GetString(0);
                        string constraintName = reader.GetString(1);
                        database.ExecuteNonQuery("ALTER TABLE {0} {1} CONSTRAINT {2}", tableName, state, constraintName);
                    }
                }
            }
        }


        public static bool IsOracleMigration(this TransformationProvider database)
        {
            return database.ProviderType == ProviderType.Oracle;
        }

        /// <summary>
        /// True when APPLICATION_SERVER has no rows.
        /// </summary>
        public static bool IsSampleDatabase(this TransformationProvider database)
        {
            return Convert.ToInt32(database.ExecuteScalar(@"select count(a.id) from APPLICATION_SERVER a")) == 0;
        }

        /// <summary>
        /// True when some SchoolAppServer row has a security key with a private key. IsMuoDatabase
        /// applies the same test to RegionAppServer.
        /// </summary>
        public static bool IsOuDatabase(this TransformationProvider database)
        {
            return Convert.ToInt32(database.ExecuteScalar(@"select count(a.id)
from application_server a, security_key sk
where
sk.private_key is not null and
a.id=sk.application_server_id and
a.discriminator='SchoolAppServer'")) > 0;
        }

        public static bool IsMuoDatabase(this TransformationProvider database)
        {
            return Convert.ToInt32(database.ExecuteScalar(@"select count(a.id)
from application_server a, security_key sk
where
sk.private_key is not null and
a.id=sk.application_server_id and
a.discriminator='RegionAppServer'")) > 0;
        }

        public static void RecreateExpTables(this TransformationProvider database)
        {
            // Firebird only: drops every table whose upper-cased name starts with EXP_. It then
            // rebuilds global temporary EXP_ copies of each DynamicTableNames table and of
            // APPLICATION_SERVER, with columns read from the live tables. EXP_ tables of any other
            // table are not recreated.
            if (!IsOracleMigration(database))
            {
                foreach (string t in database.GetTables().Where(t => t.ToUpper().StartsWith("EXP_")))
                {
                    database.RemoveTable(t.Trim());
                }

                foreach (string name in DB.Extract.ExtractLogic.DynamicTableNames)
                {
                    database.AddTable("EXP_" + name, "global temporary", string.Empty, database.GetColumns(name));
                }

                database.AddTable("EXP_APPLICATION_SERVER", "global temporary", string.Empty, database.GetColumns("APPLICATION_SERVER"));
            }

        }

        /// <summary>
        /// A DBNull value throws InvalidCastException in these numeric and date readers, while
        /// GetString below gives an empty string for it.
        /// </summary>
        public static long GetInt64(this IDataReader reader, int pos)
        {
            return Convert.ToInt64(reader.GetValue(pos));
        }

        /// <summary>
        /// Converts through Int32, so a value outside that range throws OverflowException, even
        /// though the result is returned as long.
        /// </summary>
        public static long GetInt32(this IDataReader reader, int pos)
        {
            return Convert.ToInt32(reader.GetValue(pos));
        }

        public static byte GetByte(this IDataReader reader, int pos)
        {
            return Convert.ToByte(reader.GetValue(pos));
        }

        public static string GetString(this IDataReader reader, int pos)
        {
            return reader.GetValue(pos).ToString();
        }

        public static DateTime GetDateTime(this IDataReader reader, int pos)
        {
            return Convert.ToDateTime(reader.GetValue(pos));
        }
    }
}
