// Stand-in for the Migrator framework's runner (the real framework is not served by any registry
// here): finds the [Migration(n)] classes of an assembly and applies them in version order through
// a TransformationProvider, up or down to a target version. The database keeps the applied versions
// in the table SCHEMAINFO; its highest version is the schema's current one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Migrator.Providers;

namespace Migrator
{
    public class MigrationRunner
    {
        readonly TransformationProvider provider;
        readonly SortedDictionary<long, Type> migrations = new SortedDictionary<long, Type>();

        public MigrationRunner(TransformationProvider provider, Assembly assembly)
        {
            this.provider = provider;
            foreach (var type in assembly.GetTypes().Where(t => typeof(Migration).IsAssignableFrom(t) && !t.IsAbstract))
            {
                var attribute = type.GetCustomAttribute<Framework.MigrationAttribute>();
                if (attribute == null)
                    continue;
                if (migrations.ContainsKey(attribute.Version))
                    throw new InvalidOperationException(string.Format("Migrations {0} and {1} share version {2}",
                        migrations[attribute.Version].Name, type.Name, attribute.Version));
                migrations.Add(attribute.Version, type);
            }
            if (!provider.TableExists("SCHEMAINFO"))
            {
                provider.AddTable("SCHEMAINFO", new Column("VERSION", typeof(long), ColumnProperties.PrimaryKey));
                provider.Commit();
            }
        }

        public long CurrentVersion
        {
            get
            {
                var version = provider.ExecuteScalar("select max(version) from schemainfo");
                provider.Commit();
                return version is DBNull ? 0 : Convert.ToInt64(version);
            }
        }

        /// <summary>
        /// Runs Up of each migration above the current version up to target, in ascending order, or
        /// Down of each one above target, in descending order. Each migration runs in its own
        /// transaction, committed together with its SCHEMAINFO row; a failure rolls back and stops.
        /// </summary>
        public void MigrateTo(long target)
        {
            long current = CurrentVersion;
            if (target >= current)
            {
                foreach (var pair in migrations.Where(p => p.Key > current && p.Key <= target))
                    Run(pair.Key, pair.Value, true);
            }
            else
            {
                foreach (var pair in migrations.Where(p => p.Key > target && p.Key <= current).Reverse())
                    Run(pair.Key, pair.Value, false);
            }
        }

        void Run(long version, Type type, bool up)
        {
            provider.Logger.Log(string.Format("{0} {1} {2}", up ? "Up" : "Down", version, type.Name));
            var migration = (Migration)Activator.CreateInstance(type);
            migration.Database = provider;
            try
            {
                provider.BeginTransaction();
                if (up)
                    migration.Up();
                else
                    migration.Down();
                using (var cmd = provider.GetCommand())
                {
                    cmd.CommandText = up ? "insert into schemainfo (version) values (@version)" : "delete from schemainfo where version = @version";
                    var parameter = cmd.CreateParameter();
                    parameter.ParameterName = "@version";
                    parameter.Value = version;
                    cmd.Parameters.Add(parameter);
                    cmd.ExecuteNonQuery();
                }
                provider.Commit();
            }
            catch (Exception e)
            {
                provider.Rollback();
                throw new InvalidOperationException(string.Format("Migration {0} ({1}) failed: {2}", version, type.Name, e.Message), e);
            }
        }
    }
}
