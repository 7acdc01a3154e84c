// Stand-in for Spring.NET (not served by any registry): object definitions, the builder the
// namespace parsers fill them with, and the managed collections whose elements the container
// resolves when it builds the object.
using System;
using System.Collections;
using System.Collections.Generic;
using Spring.Objects.Factory.Config;

namespace Spring.Objects.Factory.Support
{
    public class PropertyValue
    {
        public PropertyValue(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; set; }
    }

    public class ConstructorArgument
    {
        public ConstructorArgument(int index, string name, object value)
        {
            Index = index;
            Name = name;
            Value = value;
        }

        /// <summary>-1 when the argument is placed by its order or name.</summary>
        public int Index { get; private set; }
        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    /// <summary>
    /// How to build one object: its type (or the factory object and method that make it), its
    /// constructor arguments, properties, singleton flag and init method. Values may be plain
    /// objects, strings converted to the target type, RuntimeObjectReference, inner definitions,
    /// ManagedList or ManagedDictionary.
    /// </summary>
    public abstract class AbstractObjectDefinition
    {
        private readonly List<PropertyValue> propertyValues = new List<PropertyValue>();
        private readonly List<ConstructorArgument> constructorArguments = new List<ConstructorArgument>();

        protected AbstractObjectDefinition()
        {
            IsSingleton = true;
        }

        public Type ObjectType { get; set; }
        public string ObjectTypeName { get; set; }
        public bool IsSingleton { get; set; }
        public bool IsLazyInit { get; set; }
        public bool IsAbstract { get; set; }
        public string FactoryObjectName { get; set; }
        public string FactoryMethodName { get; set; }
        public string InitMethodName { get; set; }
        /// <summary>"byName" fills each unset writable property from the object of the same name, when that object fits the property's type.</summary>
        public string Autowire { get; set; }

        public IList<PropertyValue> PropertyValues
        {
            get { return propertyValues; }
        }

        public IList<ConstructorArgument> ConstructorArguments
        {
            get { return constructorArguments; }
        }

        public void AddPropertyValue(string name, object value)
        {
            propertyValues.RemoveAll(p => p.Name == name);
            propertyValues.Add(new PropertyValue(name, value));
        }

        public bool HasPropertyValue(string name)
        {
            return propertyValues.Exists(p => p.Name == name);
        }
    }

    public class RootObjectDefinition : AbstractObjectDefinition
    {
        public RootObjectDefinition()
        {
        }

        public RootObjectDefinition(Type objectType)
        {
            ObjectType = objectType;
        }
    }

    /// <summary>A list whose elements are resolved (references, inner definitions) when the object is built.</summary>
    public class ManagedList : ArrayList
    {
        /// <summary>Type name of the elements, when the target needs a typed list.</summary>
        public string ElementTypeName { get; set; }
    }

    /// <summary>A dictionary whose keys and values are resolved when the object is built. Keeps the order of its entries.</summary>
    public class ManagedDictionary : IDictionary
    {
        private readonly List<DictionaryEntry> entries = new List<DictionaryEntry>();

        public object this[object key]
        {
            get
            {
                int i = IndexOf(key);
                return i < 0 ? null : entries[i].Value;
            }
            set
            {
                int i = IndexOf(key);
                if (i < 0) entries.Add(new DictionaryEntry(key, value));
                else entries[i] = new DictionaryEntry(key, value);
            }
        }

        private int IndexOf(object key)
        {
            return entries.FindIndex(e => Equals(e.Key, key));
        }

        public ICollection Keys
        {
            get { return entries.ConvertAll(e => e.Key); }
        }

        public ICollection Values
        {
            get { return entries.ConvertAll(e => e.Value); }
        }

        public bool IsReadOnly { get { return false; } }
        public bool IsFixedSize { get { return false; } }
        public int Count { get { return entries.Count; } }
        public object SyncRoot { get { return this; } }
        public bool IsSynchronized { get { return false; } }
        public bool Contains(object key) { return IndexOf(key) >= 0; }

        public void Add(object key, object value)
        {
            if (Contains(key)) throw new ArgumentException("Duplicate key '" + key + "'.");
            entries.Add(new DictionaryEntry(key, value));
        }

        public void Clear() { entries.Clear(); }

        public void Remove(object key)
        {
            int i = IndexOf(key);
            if (i >= 0) entries.RemoveAt(i);
        }

        public IDictionaryEnumerator GetEnumerator()
        {
            var table = new List<DictionaryEntry>(entries);
            return new Enumerator(table);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void CopyTo(Array array, int index)
        {
            foreach (DictionaryEntry entry in entries) array.SetValue(entry, index++);
        }

        private sealed class Enumerator : IDictionaryEnumerator
        {
            private readonly List<DictionaryEntry> entries;
            private int position = -1;

            public Enumerator(List<DictionaryEntry> entries) { this.entries = entries; }
            public DictionaryEntry Entry { get { return entries[position]; } }
            public object Key { get { return Entry.Key; } }
            public object Value { get { return Entry.Value; } }
            public object Current { get { return Entry; } }
            public bool MoveNext() { return ++position < entries.Count; }
            public void Reset() { position = -1; }
        }
    }

    public interface IObjectDefinitionRegistry
    {
        void RegisterObjectDefinition(string name, AbstractObjectDefinition definition);
        void RegisterAlias(string name, string alias);
        bool ContainsObjectDefinition(string name);
    }

    /// <summary>Fills one definition; the namespace parsers use it.</summary>
    public class ObjectDefinitionBuilder
    {
        private readonly AbstractObjectDefinition definition;

        private ObjectDefinitionBuilder(AbstractObjectDefinition definition)
        {
            this.definition = definition;
        }

        public static ObjectDefinitionBuilder RootObjectDefinition(Type objectType)
        {
            return new ObjectDefinitionBuilder(new RootObjectDefinition(objectType));
        }

        public AbstractObjectDefinition ObjectDefinition
        {
            get { return definition; }
        }

        public ObjectDefinitionBuilder AddPropertyValue(string name, object value)
        {
            definition.AddPropertyValue(name, value);
            return this;
        }

        public ObjectDefinitionBuilder AddPropertyReference(string name, string objectName)
        {
            definition.AddPropertyValue(name, new RuntimeObjectReference(objectName));
            return this;
        }

        public ObjectDefinitionBuilder AddConstructorArg(object value)
        {
            definition.ConstructorArguments.Add(new ConstructorArgument(definition.ConstructorArguments.Count, null, value));
            return this;
        }

        public ObjectDefinitionBuilder AddConstructorArgReference(string objectName)
        {
            return AddConstructorArg(new RuntimeObjectReference(objectName));
        }

        public ObjectDefinitionBuilder SetSingleton(bool singleton)
        {
            definition.IsSingleton = singleton;
            return this;
        }

        /// <summary>The object is made by calling <paramref name="factoryMethod"/> on the object named <paramref name="factoryObject"/>.</summary>
        public ObjectDefinitionBuilder SetFactoryObject(string factoryObject, string factoryMethod)
        {
            definition.FactoryObjectName = factoryObject;
            definition.FactoryMethodName = factoryMethod;
            return this;
        }
    }
}
