using System;
using System.Collections.Generic;
using System.Linq;

namespace Contracts.QueryDesigner
{
    /// <summary>
    /// What the query designer knows of a class, property or type: the name it shows and the
    /// names (aliases) it is found under, the first of them being the one queries use.
    /// </summary>
    [Serializable]
    public abstract class AbstractMetadata
    {
        protected AbstractMetadata(string name, params string[] aliases)
        {
            Name = name;
            Aliases = aliases.ToList();
        }

        public string Name { get; private set; }

        public IList<string> Aliases { get; private set; }
    }

    /// <summary>
    /// The type of a property: a simple value, an enum, a string dictionary, a component or a class.
    /// </summary>
    [Serializable]
    public class TypeMetadata : AbstractMetadata
    {
        private static readonly Type[] simpleTypes =
        {
            typeof(byte), typeof(short), typeof(int), typeof(long), typeof(string), typeof(bool),
            typeof(float), typeof(double), typeof(decimal), typeof(DateTime)
        };

        public TypeMetadata(string name, params string[] aliases) : base(name, aliases)
        {
        }

        public bool IsSimpleType { get; set; }

        public bool IsComponent { get; set; }

        public bool IsStringDictionary { get; set; }

        /// <summary>
        /// The metadata of a simple value type (a number, string, flag or date, nullable or not),
        /// named after the type; null for any other type.
        /// </summary>
        public static TypeMetadata TryCreateSimpleType(Type type)
        {
            Type underlying = Nullable.GetUnderlyingType(type);
            Type valueType = underlying ?? type;
            if (!simpleTypes.Contains(valueType))
                return null;
            string name = underlying == null ? type.Name : valueType.Name + "?";
            return new TypeMetadata(name, type.FullName) { IsSimpleType = true };
        }
    }

    /// <summary>
    /// An enum type; its values come from IQueryDesignerService.GetEnum.
    /// </summary>
    [Serializable]
    public class EnumMetadata : TypeMetadata
    {
        public EnumMetadata(Type type) : base(type.Name, type.FullName)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }

    /// <summary>
    /// A class that queries are built on, with its properties; a component class is part of the
    /// classes that hold it.
    /// </summary>
    [Serializable]
    public class ClassMetadata : TypeMetadata
    {
        public ClassMetadata(string name, IList<PropertyMetadata> properties, params string[] aliases)
            : base(name, aliases)
        {
            Properties = properties;
        }

        public IList<PropertyMetadata> Properties { get; private set; }

        /// <summary>
        /// The property found under this name or alias; null when the class has none.
        /// </summary>
        public PropertyMetadata this[string propertyName]
        {
            get { return Properties.FirstOrDefault(p => p.Name == propertyName || p.Aliases.Contains(propertyName)); }
        }
    }

    /// <summary>
    /// A property of a class and the type of its value.
    /// </summary>
    [Serializable]
    public class PropertyMetadata : AbstractMetadata
    {
        public PropertyMetadata(string name, TypeMetadata propertyType, params string[] aliases)
            : base(name, aliases)
        {
            PropertyType = propertyType;
        }

        public TypeMetadata PropertyType { get; private set; }
    }

    /// <summary>
    /// A property that holds a list of objects of its type.
    /// </summary>
    [Serializable]
    public class ListPropertyMetadata : PropertyMetadata
    {
        public ListPropertyMetadata(string name, TypeMetadata propertyType, params string[] aliases)
            : base(name, propertyType, aliases)
        {
        }
    }
}
