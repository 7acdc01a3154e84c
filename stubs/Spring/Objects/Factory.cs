// Stand-in for Spring.NET (not served by any registry): the object factory interfaces, attributes
// and exceptions this program calls.
using System;

namespace Spring.Objects.Factory
{
    public interface IObjectFactory
    {
        object this[string name] { get; }
        object GetObject(string name);
        /// <summary>A new object of the definition <paramref name="name"/> built with these constructor (or factory method) arguments.</summary>
        object GetObject(string name, object[] arguments);
        /// <summary>Injects the properties of the definition <paramref name="name"/> into an existing object.</summary>
        object ConfigureObject(object target, string name);
    }

    public interface IListableObjectFactory : IObjectFactory
    {
        bool ContainsObjectDefinition(string name);
    }

    /// <summary>Objects that implement it are called once their properties are set.</summary>
    public interface IInitializingObject
    {
        void AfterPropertiesSet();
    }

    public class ObjectDefinitionStoreException : Exception
    {
        public ObjectDefinitionStoreException(string message) : base(message) { }
        public ObjectDefinitionStoreException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>Serializable: it is handed back through service proxies (an embedded service the server lacks).</summary>
    [Serializable]
    public class NoSuchObjectDefinitionException : Exception
    {
        public NoSuchObjectDefinitionException(string name) : base("No object named '" + name + "' is defined.") { }

        protected NoSuchObjectDefinitionException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    public class ObjectCreationException : Exception
    {
        public ObjectCreationException(string message) : base(message) { }
        public ObjectCreationException(string message, Exception inner) : base(message, inner) { }
    }
}

namespace Spring.Objects.Factory.Attributes
{
    /// <summary>The property must be set by the object's definition; the context fails at start otherwise.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredAttribute : Attribute
    {
    }
}

namespace Spring.Objects.Factory.Config
{
    using Spring.Objects.Factory.Support;

    /// <summary>Objects of the context that implement it see every other object the context creates.</summary>
    public interface IObjectPostProcessor
    {
        object PostProcessBeforeInitialization(object instance, string name);
        object PostProcessAfterInitialization(object instance, string objectName);
    }

    /// <summary>A value that stands for the object of that name in the context.</summary>
    public class RuntimeObjectReference
    {
        public RuntimeObjectReference(string objectName)
        {
            ObjectName = objectName;
        }

        public string ObjectName { get; private set; }

        public override string ToString()
        {
            return "<" + ObjectName + ">";
        }
    }

    public class ObjectDefinitionHolder
    {
        public ObjectDefinitionHolder(AbstractObjectDefinition definition, string name)
            : this(definition, name, null)
        {
        }

        public ObjectDefinitionHolder(AbstractObjectDefinition definition, string name, string[] aliases)
        {
            ObjectDefinition = definition;
            ObjectName = name;
            Aliases = aliases ?? new string[0];
        }

        public AbstractObjectDefinition ObjectDefinition { get; private set; }
        public string ObjectName { get; private set; }
        public string[] Aliases { get; private set; }
    }
}
