// Stand-in for the Migrator framework's migration types (the real framework is not served by any
// registry here): the Migration base class, the [Migration(n)] attribute, Column and
// ColumnProperties, with only the members that the migrations in 004_Migrationsdbmigrations use.
using System;
using Migrator.Providers;

namespace Migrator.Framework
{
    /// <summary>Marks a migration class with its version; the runner applies them in version order.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class MigrationAttribute : Attribute
    {
        public MigrationAttribute(long version)
        {
            Version = version;
        }

        public long Version { get; private set; }
    }
}

namespace Migrator
{
    /// <summary>The same attribute, under the namespace most migrations import.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class MigrationAttribute : Framework.MigrationAttribute
    {
        public MigrationAttribute(long version) : base(version)
        {
        }
    }

    public abstract class Migration
    {
        /// <summary>Set by the runner before Up or Down is called.</summary>
        public TransformationProvider Database { get; set; }

        public abstract void Up();

        public abstract void Down();
    }

    [Flags]
    public enum ColumnProperties
    {
        None = 0,
        Null = 1,
        NotNull = 2,
        Unique = 4,
        PrimaryKey = 8,
        ForeignKey = 16
    }

    public class Column
    {
        public Column(string name, Type type) : this(name, type, 0, ColumnProperties.None, null)
        {
        }

        public Column(string name, Type type, int size) : this(name, type, size, ColumnProperties.None, null)
        {
        }

        public Column(string name, Type type, ColumnProperties properties) : this(name, type, 0, properties, null)
        {
        }

        public Column(string name, Type type, int size, ColumnProperties properties) : this(name, type, size, properties, null)
        {
        }

        public Column(string name, Type type, int size, ColumnProperties properties, object defaultValue)
        {
            Name = name;
            Type = type;
            Size = size;
            ColumnProperty = properties;
            DefaultValue = defaultValue;
        }

        public string Name { get; set; }
        public Type Type { get; set; }
        /// <summary>Length of a string column; 0 means the provider's default.</summary>
        public int Size { get; set; }
        public ColumnProperties ColumnProperty { get; set; }
        public object DefaultValue { get; set; }
    }
}
