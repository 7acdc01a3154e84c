/*
 * Creates a new Firebird database file for each test, builds in it the tables and the SCHEMAINFO
 * version that the chosen migrations expect, runs MigrationRunner to a target version, and checks
 * the schema and the data with SQL. The runner and the helpers share one TransformationProvider.
 * Each helper commits after its statement, so later statements see what earlier ones did. After an
 * expected failure the test rolls back to end the failed transaction. Dispose drops the database
 * file again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using Migrations.db.migrations;
using Migrator;
using Migrator.Providers;
using Xunit;

namespace Tests.Migrations
{
    /// <summary>
    /// Runs chosen migrations through the Migrator stand-in on the local Firebird server, in a new
    /// database file made for the test. The server and the login come from the settings
    /// FIREBIRD_HOST (default localhost), ISC_USER and ISC_PASSWORD. The migrations act on an
    /// existing schema, so each test first creates the few tables and the schema version that its
    /// migrations expect.
    /// </summary>
    public class MigrationsTests : IDisposable
    {
        /// <summary>
        /// Built once in the constructor and used both to create the file and to drop it.
        /// </summary>
        readonly string connectionString;
        readonly TransformationProvider database;
        /// <summary>
        /// Runs the migrations found in the assembly of IXMENEXMigration.
        /// </summary>
        readonly MigrationRunner runner;

        public MigrationsTests()
        {
            var password = Environment.GetEnvironmentVariable("ISC_PASSWORD");
            // Fails the test at once with a clear message instead of a login error later.
            Assert.False(string.IsNullOrEmpty(password), "ISC_PASSWORD (the Firebird SYSDBA password) is not set");
            connectionString = new FbConnectionStringBuilder
            {
                DataSource = Environment.GetEnvironmentVariable("FIREBIRD_HOST") ?? "localhost",
                Database = Path.Combine(Path.GetTempPath(), "migrations-test-" + Guid.NewGuid().ToString("N") + ".fdb"),
                UserID = Environment.GetEnvironmentVariable("ISC_USER") ?? "SYSDBA",
                Password = password,
                Charset = "UTF8"
            }.ToString();
            // Page size 8192, forced writes off, and overwrite on; the name already comes from a
            // new Guid, so every test gets its own file.
            FbConnection.CreateDatabase(connectionString, 8192, false, true);
            database = new TransformationProvider(connectionString);
            runner = new MigrationRunner(database, typeof(IXMENEXMigration).Assembly);
        }

        public void Dispose()
        {
            // The provider goes first, then the pools, so that no pooled connection keeps the file
            // open when DropDatabase runs.
            database.Dispose();
            FbConnection.ClearAllPools();
            FbConnection.DropDatabase(connectionString);
        }

        void Sql(params string[] statements)
        {
            foreach (var statement in statements)
            {
                // Each statement is committed on its own. In Firebird, a table created by DDL must
                // be committed before rows can be inserted into it.
                database.ExecuteNonQuery(statement);
                database.Commit();
            }
        }

        object Scalar(string sql)
        {
            // Committing after the read ends the transaction, so the next statement starts a fresh
            // one.
            var value = database.ExecuteScalar(sql);
            database.Commit();
            return value;
        }

        List<string> Texts(string sql)
        {
            var result = new List<string>();
            // The first column comes back as text, and SQL NULL becomes a null entry.
            using (IDataReader reader = database.ExecuteQuery(sql))
            {
                while (reader.Read())
                    result.Add(reader.IsDBNull(0) ? null : reader.GetString(0));
            }
            database.Commit();
            return result;
        }

        [Fact]
        public void CabinetSecurity_CreatesAndFillsItsLookupAndTiesCabinetsToIt()
        {
            // The version row says the schema is at 48, so the runner applies the migrations from
            // there to 49.
            Sql("create table OU (ID bigint not null primary key)",
                "insert into OU (ID) values (1)",
                "insert into SCHEMAINFO (VERSION) values (48)");

            runner.MigrateTo(49);

            Assert.Equal(49, runner.CurrentVersion);
            var subjects = Texts("select TEXT from D_CABINET_SECURITY order by TEXT");
            Assert.Equal(13, subjects.Count);
            Assert.Contains("Математики", subjects);
            Sql("insert into CABINET_SECURITY (ID, CABINET_SUBJECT, CABINET_QUANTITY, OU_ID) values (1, 'Математики', 2, 1)");
            // A new row that gives no VERSION gets 0.
            Assert.Equal(0L, Convert.ToInt64(Scalar("select VERSION from CABINET_SECURITY where ID = 1")));
            // The subject must be one of the lookup's texts, and the OU must exist.
            Assert.ThrowsAny<FbException>(() => Sql("insert into CABINET_SECURITY (ID, CABINET_SUBJECT, OU_ID) values (2, 'Астрономии', 1)"));
            // Ends the transaction left open by the failed insert before the next statement runs.
            database.Rollback();
            Assert.ThrowsAny<FbException>(() => Sql("insert into CABINET_SECURITY (ID, CABINET_SUBJECT, OU_ID) values (3, 'Физики', 2)"));
            database.Rollback();
        }

        [Fact]
        public void From1To4_AltersExistingTablesAndAddsRoles_AndDownRemovesTheClassVersion()
        {
            Sql("create table SCHOOL_CLASS (ID bigint not null primary key, NAME varchar(20))",
                "insert into SCHOOL_CLASS (ID, NAME) values (1, '1А')",
                "insert into SCHOOL_CLASS (ID, NAME) values (2, '2Б')",
                "create table OU_PROPERTY_TYPE (ID bigint not null primary key, DATA_TYPE integer)",
                "insert into OU_PROPERTY_TYPE (ID, DATA_TYPE) values (1, 0)",
                "insert into OU_PROPERTY_TYPE (ID, DATA_TYPE) values (2, 3)",
                "insert into OU_PROPERTY_TYPE (ID, DATA_TYPE) values (3, 100)",
                "insert into OU_PROPERTY_TYPE (ID, DATA_TYPE) values (4, 7)",
                "create sequence HIBERNATE_SEQUENCE",
                "insert into SCHEMAINFO (VERSION) values (1)");

            // Starting from version 1, this runs migrations 2, 3 and 4 in order.
            runner.MigrateTo(4);

            Assert.Equal(4, runner.CurrentVersion);
            // 2: every existing class starts at version 0.
            Assert.Equal(new[] { "0", "0" }, Texts("select VERSION from SCHOOL_CLASS order by ID"));
            // 3: the default roles, their privileges (ids from the sequence trigger) and user 2's role.
            Assert.Equal(new[] { "FreeUser", "Teacher", "Классный руководитель" }, Texts("select ROLE_NAME from ROLES order by ID"));
            Assert.Equal(new[] { "5", "6", "14", "15" }, Texts("select PRIVILEGE from ROLE_TO_PRIVILEGE where ROLE_ID = 2 order by PRIVILEGE"));
            // Counts every privilege row of every role; all of them got an id.
            Assert.Equal(17L, Convert.ToInt64(Scalar("select count(*) from ROLE_TO_PRIVILEGE where ID is not null")));
            Assert.Equal(new[] { "1" }, Texts("select ROLE_ID from USER_TO_ROLE where USER_ID = 2"));
            // 4: the numeric data types become their texts; an unknown code is left empty.
            Assert.Equal(new[] { "да|нет", "string", "дерево|кирпич|панель", null }, Texts("select DATA_TYPE from OU_PROPERTY_TYPE order by ID"));
            // No DATA_TYPE_OLD column is left in the table after the conversion.
            Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from rdb$relation_fields where rdb$relation_name = 'OU_PROPERTY_TYPE' and rdb$field_name = 'DATA_TYPE_OLD'")));

            // Migrating down runs the Down methods from 4 to 2.
            runner.MigrateTo(1);

            Assert.Equal(1, runner.CurrentVersion);
            // The VERSION column that migration 2 added to SCHOOL_CLASS is gone again.
            Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from rdb$relation_fields where rdb$relation_name = 'SCHOOL_CLASS' and rdb$field_name = 'VERSION'")));
        }

        /// <summary>The list conversions that migrations 6 to 8 run for each of their lists.</summary>
        [Migration(1)]
        public class ConvertLists : IXMENEXMigration
        {
            public override void Up()
            {
                // Each entry maps a referencing table to its column: a single name, or an array of
                // names.
                MigrateDictionary2("JobType", new Dictionary<string, object> { { "CONTACT", "KIND_ID" }, { "BASIC_ORDER", new[] { "JOB_TYPE_ID" } } });
                MigrateDictionary(SubType.A1, "FlatType", new Dictionary<string, object> { { "VACANCY", "FLAT_ID" } });
                // Converts a list that already has its own table, here JOB, whose rows are
                // referenced from STAVKA.
                MigrateDictionary2B("JOB", new Dictionary<string, object> { { "STAVKA", "JOB_ID" } });
            }

            public override void Down()
            {
            }
        }

        [Fact]
        public void ListConversions_MoveEntriesToOwnTablesAndRepointTheirReferences()
        {
            Sql("create table DICTIONARY (ID bigint not null primary key, DISCRIMINATOR varchar(60), TEXT varchar(100), INNER_ID bigint)",
                "insert into DICTIONARY values (2004, 'JobType', 'Основная', 0)",
                "insert into DICTIONARY values (2005, 'JobType', 'Совместительство', 1)",
                "insert into DICTIONARY values (2003, 'FlatType', 'Своя', 0)",
                "create table CONTACT (ID bigint not null primary key, KIND_ID bigint)",
                "insert into CONTACT values (1, 2005)",
                "create table BASIC_ORDER (ID bigint not null primary key, JOB_TYPE_ID bigint)",
                "insert into BASIC_ORDER values (1, 2004)",
                "create table VACANCY (ID bigint not null primary key, FLAT_ID bigint)",
                "insert into VACANCY values (1, 2003)",
                "create table JOB (ID bigint not null primary key, TEXT varchar(50), SHORT_TEXT varchar(10), INNER_ID bigint)",
                "insert into JOB values (3001, 'Учитель', 'уч', 5)",
                "create table STAVKA (ID bigint not null primary key, JOB_ID bigint)",
                "alter table STAVKA add constraint FK_STAVKA_JOB foreign key (JOB_ID) references JOB (ID)",
                "insert into STAVKA values (1, 3001)");

            // A second runner over the test assembly, so it runs the ConvertLists migration
            // numbered 1.
            new MigrationRunner(database, typeof(ConvertLists).Assembly).MigrateTo(1);

            // The AIS lists are keyed by their inner ids; a single reference takes the list's name.
            Assert.Equal(new[] { "Основная", "Совместительство" }, Texts("select TEXT from DX_JOB_TYPE order by ID"));
            // CONTACT's reference was 2005, the DICTIONARY id of the entry whose INNER_ID is 1, so
            // it now holds 1.
            Assert.Equal(new[] { "1" }, Texts("select JOB_TYPE_ID from CONTACT"));
            Assert.Equal(new[] { "0" }, Texts("select JOB_TYPE_ID from BASIC_ORDER"));
            // Text-keyed lists: the reference holds the text and must name an entry.
            Assert.Equal(new[] { "Своя" }, Texts("select FLAT_TYPE from VACANCY"));
            // The new FLAT_TYPE column only accepts texts of the list, so an unknown text is
            // refused.
            Assert.ThrowsAny<FbException>(() => Sql("update VACANCY set FLAT_TYPE = 'Иная'"));
            database.Rollback();
            // A list with a table of its own: the reference keeps its name, the old table is gone.
            Assert.Equal(new[] { "5" }, Texts("select JOB_ID from STAVKA"));
            Assert.Equal(new[] { "уч" }, Texts("select SHORT_TEXT from DX_JOB"));
            // The STAVKA foreign key to JOB did not stop JOB from being dropped; STAVKA.JOB_ID now
            // holds the inner id 5.
            Assert.False(database.TableExists("JOB"));
            // TableExists reads through the provider's transaction, so it is committed before the
            // next statement runs.
            database.Commit();
            // Every converted entry was taken out of DICTIONARY.
            Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from DICTIONARY")));
        }
    }
}
