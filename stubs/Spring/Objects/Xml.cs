// Stand-in for Spring.NET (not served by any registry): reads the <objects> XML of the
// configuration into object definitions, and the API the custom namespace parsers (such as
// Spring.WinForms.Config) are written against.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;
using Spring.Core.TypeResolution;
using Spring.Objects.Factory.Config;
using Spring.Objects.Factory.Support;

namespace Spring.Objects.Factory.Xml
{
    public interface IObjectDefinitionParser
    {
        /// <summary>Parses one element; registers what it defines and returns the main definition.</summary>
        AbstractObjectDefinition ParseElement(XmlElement element, ParserContext parserContext);
    }

    public interface INamespaceParser
    {
        void Init();
        AbstractObjectDefinition ParseElement(XmlElement element, ParserContext parserContext);
    }

    /// <summary>Names the XML namespace a namespace parser handles.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class NamespaceParserAttribute : Attribute
    {
        public string Namespace { get; set; }
        public Type SchemaLocationAssemblyHint { get; set; }
        public string SchemaLocation { get; set; }
    }

    /// <summary>Hands each element of its namespace to the parser registered for the element's name.</summary>
    public abstract class NamespaceParserSupport : INamespaceParser
    {
        private readonly Dictionary<string, IObjectDefinitionParser> parsers = new Dictionary<string, IObjectDefinitionParser>();

        public abstract void Init();

        protected void RegisterObjectDefinitionParser(string elementName, IObjectDefinitionParser parser)
        {
            parsers[elementName] = parser;
        }

        public virtual AbstractObjectDefinition ParseElement(XmlElement element, ParserContext parserContext)
        {
            IObjectDefinitionParser parser;
            if (!parsers.TryGetValue(element.LocalName, out parser))
            {
                parserContext.ReaderContext.ReportException(element, element.LocalName,
                    "No parser for element <" + element.LocalName + "> of namespace '" + element.NamespaceURI + "'.");
                return null;
            }
            return parser.ParseElement(element, parserContext);
        }
    }

    /// <summary>The namespace parsers known to the readers, by XML namespace.</summary>
    public static class NamespaceParserRegistry
    {
        private static readonly Dictionary<string, INamespaceParser> parsers = new Dictionary<string, INamespaceParser>();
        private static bool configRead;

        static NamespaceParserRegistry()
        {
            RegisterParser(new Spring.Validation.Config.ValidationNamespaceParser(), Spring.Validation.Config.ValidationNamespaceParser.Namespace);
        }

        /// <summary>Registers a parser under the namespace given, or the one its NamespaceParserAttribute names.</summary>
        public static void RegisterParser(INamespaceParser parser, string namespaceUri = null)
        {
            if (string.IsNullOrEmpty(namespaceUri))
            {
                var attributes = (NamespaceParserAttribute[])parser.GetType().GetCustomAttributes(typeof(NamespaceParserAttribute), false);
                if (attributes.Length == 0 || string.IsNullOrEmpty(attributes[0].Namespace))
                    throw new ArgumentException("No namespace is given for the parser " + parser.GetType().FullName + ".");
                namespaceUri = attributes[0].Namespace;
            }
            parser.Init();
            lock (parsers) parsers[namespaceUri] = parser;
        }

        public static void RegisterParser(Type parserType, string namespaceUri = null)
        {
            RegisterParser((INamespaceParser)Activator.CreateInstance(parserType), namespaceUri);
        }

        /// <summary>The parser of the namespace; the "spring/parsers" section of the program's config is read first.</summary>
        public static INamespaceParser GetParser(string namespaceUri)
        {
            if (!configRead)
            {
                configRead = true;
                ConfigurationManager.GetSection("spring/parsers");
            }
            INamespaceParser parser;
            lock (parsers) parsers.TryGetValue(namespaceUri, out parser);
            return parser;
        }
    }

    /// <summary>
    /// Collects the problems the parsers report; the context that reads the resource fails with
    /// all of them once the resource is read.
    /// </summary>
    public class XmlReaderContext
    {
        private readonly List<string> problems = new List<string>();

        public XmlReaderContext(string resource)
        {
            Resource = resource;
        }

        public string Resource { get; private set; }

        public IList<string> Problems
        {
            get { return problems.AsReadOnly(); }
        }

        public void ReportException(XmlNode node, string name, string message)
        {
            ReportException(node, name, message, null);
        }

        /// <summary>
        /// Only records the problem and returns, so parsing goes on past it. Spring.NET's
        /// XmlReaderContext throws an ObjectDefinitionStoreException from ReportException at once,
        /// so a caller here can't rely on this call ending the parse.
        /// </summary>
        public void ReportException(XmlNode node, string name, string message, Exception cause)
        {
            problems.Add(Describe(node, name, message) + (cause != null ? " (" + cause.Message + ")" : ""));
        }

        /// <summary>An error to throw at once, for the problems after which reading cannot go on.</summary>
        public ObjectDefinitionStoreException Error(XmlNode node, string name, string message, Exception cause = null)
        {
            return new ObjectDefinitionStoreException(Describe(node, name, message), cause);
        }

        private string Describe(XmlNode node, string name, string message)
        {
            return string.Format("Error in '{0}', element <{1}> ({2}): {3}", Resource, node != null ? node.Name : "", name, message);
        }
    }

    public class ParserContext
    {
        public ParserContext(XmlReaderContext readerContext, IObjectDefinitionRegistry registry)
        {
            ReaderContext = readerContext;
            Registry = registry;
            ParserHelper = new ObjectDefinitionParserHelper(this);
        }

        public XmlReaderContext ReaderContext { get; private set; }
        public IObjectDefinitionRegistry Registry { get; private set; }
        public ObjectDefinitionParserHelper ParserHelper { get; private set; }
    }

    /// <summary>
    /// Parses the standard elements: object (id, name, type, singleton, lazy-init, abstract,
    /// autowire, init-method, factory-object, factory-method), constructor-arg and property
    /// (value, ref, or a value element: value, ref, null, list, dictionary, inner object, or an
    /// element of a registered namespace).
    /// </summary>
    public class ObjectDefinitionParserHelper
    {
        public const string ObjectsNamespaceUri = "http://www.springframework.net";
        private readonly ParserContext parserContext;
        private static int generatedNames;
        private bool defaultLazyInit;

        public ObjectDefinitionParserHelper(ParserContext parserContext)
        {
            this.parserContext = parserContext;
        }

        /// <summary>A definition for a namespace parser; it follows the default-lazy-init of the objects element too.</summary>
        public ObjectDefinitionBuilder CreateRootObjectDefinitionBuilder(Type objectType)
        {
            ObjectDefinitionBuilder builder = ObjectDefinitionBuilder.RootObjectDefinition(objectType);
            builder.ObjectDefinition.IsLazyInit = defaultLazyInit;
            return builder;
        }

        /// <summary>Parses every child of an objects element and registers the definitions.</summary>
        public void ParseObjects(XmlElement objects)
        {
            defaultLazyInit = objects.GetAttribute("default-lazy-init") == "true";
            foreach (XmlNode node in objects.ChildNodes)
            {
                var element = node as XmlElement;
                if (element == null) continue;
                if (IsDefaultNamespace(element))
                {
                    if (element.LocalName == "object")
                        ParseObjectElement(element, true);
                    else if (element.LocalName == "alias")
                        parserContext.Registry.RegisterAlias(element.GetAttribute("name"), element.GetAttribute("alias"));
                    else
                        throw parserContext.ReaderContext.Error(element, element.LocalName, "Unknown element.");
                }
                else
                {
                    ParseCustomElement(element);
                }
            }
        }

        private static bool IsDefaultNamespace(XmlElement element)
        {
            return element.NamespaceURI.Length == 0 || element.NamespaceURI == ObjectsNamespaceUri;
        }

        public AbstractObjectDefinition ParseCustomElement(XmlElement element)
        {
            INamespaceParser parser = NamespaceParserRegistry.GetParser(element.NamespaceURI);
            if (parser == null)
            {
                throw parserContext.ReaderContext.Error(element, element.LocalName,
                    "No namespace parser is registered for '" + element.NamespaceURI + "'.");
            }
            return parser.ParseElement(element, parserContext);
        }

        /// <summary>Parses an object element; a top-level one (or a named inner one) is registered.</summary>
        public AbstractObjectDefinition ParseObjectElement(XmlElement element, bool register)
        {
            // In this stub an object element reads only the attributes below. Parent, depends-on
            // and destroy-method are silently ignored. Child elements such as lookup-method or
            // replaced-method hit the "Unknown element" error. Spring.NET reads all of these.
            var definition = new RootObjectDefinition();
            string typeName = element.GetAttribute("type");
            if (typeName.Length > 0)
            {
                definition.ObjectTypeName = typeName;
                try
                {
                    definition.ObjectType = TypeResolutionUtils.ResolveType(typeName);
                }
                catch (Exception e)
                {
                    throw parserContext.ReaderContext.Error(element, element.GetAttribute("id"), e.Message, e);
                }
            }
            if (element.HasAttribute("singleton")) definition.IsSingleton = element.GetAttribute("singleton") == "true";
            definition.IsLazyInit = element.HasAttribute("lazy-init") ? element.GetAttribute("lazy-init") == "true" : defaultLazyInit;
            definition.IsAbstract = element.GetAttribute("abstract") == "true";
            if (element.HasAttribute("autowire")) definition.Autowire = element.GetAttribute("autowire");
            if (element.HasAttribute("init-method")) definition.InitMethodName = element.GetAttribute("init-method");
            if (element.HasAttribute("factory-object")) definition.FactoryObjectName = element.GetAttribute("factory-object");
            if (element.HasAttribute("factory-method")) definition.FactoryMethodName = element.GetAttribute("factory-method");
            if (definition.ObjectType == null && definition.FactoryObjectName == null && !definition.IsAbstract)
                throw parserContext.ReaderContext.Error(element, element.GetAttribute("id"), "An object needs a type or a factory-object.");

            int index = 0;
            foreach (XmlNode node in element.ChildNodes)
            {
                var child = node as XmlElement;
                if (child == null) continue;
                if (child.LocalName == "property")
                    definition.AddPropertyValue(child.GetAttribute("name"), ParsePropertyValue(child));
                else if (child.LocalName == "constructor-arg")
                {
                    int i = child.HasAttribute("index") ? int.Parse(child.GetAttribute("index")) : (child.HasAttribute("name") ? -1 : index);
                    definition.ConstructorArguments.Add(new ConstructorArgument(i, child.HasAttribute("name") ? child.GetAttribute("name") : null, ParsePropertyValue(child)));
                    index++;
                }
                else if (child.LocalName != "description")
                    throw parserContext.ReaderContext.Error(child, child.LocalName, "Unknown element inside <object>.");
            }

            if (register)
            {
                string id = element.GetAttribute("id");
                var aliases = new List<string>(element.GetAttribute("name").Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries));
                if (id.Length == 0 && aliases.Count > 0)
                {
                    id = aliases[0];
                    aliases.RemoveAt(0);
                }
                if (id.Length == 0) id = GenerateName(definition);
                parserContext.Registry.RegisterObjectDefinition(id, definition);
                foreach (string alias in aliases) parserContext.Registry.RegisterAlias(id, alias);
            }
            return definition;
        }

        internal static string GenerateName(AbstractObjectDefinition definition)
        {
            string typeName = definition.ObjectType != null ? definition.ObjectType.FullName : definition.FactoryObjectName;
            return typeName + "#" + System.Threading.Interlocked.Increment(ref generatedNames);
        }

        private object ParsePropertyValue(XmlElement element)
        {
            if (element.HasAttribute("value")) return element.GetAttribute("value");
            if (element.HasAttribute("ref")) return new RuntimeObjectReference(element.GetAttribute("ref"));
            foreach (XmlNode node in element.ChildNodes)
            {
                var child = node as XmlElement;
                if (child != null) return ParseValueElement(child);
            }
            throw parserContext.ReaderContext.Error(element, element.GetAttribute("name"), "No value is given.");
        }

        private object ParseValueElement(XmlElement element)
        {
            if (!IsDefaultNamespace(element)) return ParseCustomElement(element);
            // In this stub, set, idref and name-values elements fall through to the "Unknown value
            // element" error below. Spring.NET accepts them as value elements.
            switch (element.LocalName)
            {
                case "value":
                    return element.InnerText;
                case "null":
                    return null;
                case "ref":
                    return new RuntimeObjectReference(element.HasAttribute("object") ? element.GetAttribute("object") : element.GetAttribute("local"));
                case "object":
                    return ParseObjectElement(element, element.HasAttribute("id"));
                case "list":
                    var list = new ManagedList();
                    if (element.HasAttribute("element-type")) list.ElementTypeName = element.GetAttribute("element-type");
                    foreach (XmlNode node in element.ChildNodes)
                        if (node is XmlElement) list.Add(ParseValueElement((XmlElement)node));
                    return list;
                case "dictionary":
                    var dictionary = new ManagedDictionary();
                    foreach (XmlNode node in element.ChildNodes)
                    {
                        var entry = node as XmlElement;
                        if (entry == null) continue;
                        object key = entry.HasAttribute("key") ? entry.GetAttribute("key")
                            : entry.HasAttribute("key-ref") ? (object)new RuntimeObjectReference(entry.GetAttribute("key-ref")) : null;
                        object value;
                        if (entry.HasAttribute("value")) value = entry.GetAttribute("value");
                        else if (entry.HasAttribute("value-ref")) value = new RuntimeObjectReference(entry.GetAttribute("value-ref"));
                        else value = ParsePropertyValue(entry);
                        dictionary[key] = value;
                    }
                    return dictionary;
            }
            throw parserContext.ReaderContext.Error(element, element.LocalName, "Unknown value element.");
        }
    }

    public abstract class AbstractObjectDefinitionParser : IObjectDefinitionParser
    {
        public AbstractObjectDefinition ParseElement(XmlElement element, ParserContext parserContext)
        {
            AbstractObjectDefinition definition = ParseInternal(element, parserContext);
            if (definition == null) return null;
            string id = ResolveId(element, definition, parserContext);
            if (string.IsNullOrEmpty(id)) id = ObjectDefinitionParserHelper.GenerateName(definition);
            RegisterObjectDefinition(new ObjectDefinitionHolder(definition, id), parserContext.Registry);
            return definition;
        }

        protected abstract AbstractObjectDefinition ParseInternal(XmlElement element, ParserContext parserContext);

        /// <summary>The name the definition is registered under; by default the id attribute.</summary>
        protected virtual string ResolveId(XmlElement element, AbstractObjectDefinition definition, ParserContext parserContext)
        {
            return element.GetAttribute("id");
        }

        protected virtual void RegisterObjectDefinition(ObjectDefinitionHolder definition, IObjectDefinitionRegistry registry)
        {
            registry.RegisterObjectDefinition(definition.ObjectName, definition.ObjectDefinition);
            foreach (string alias in definition.Aliases) registry.RegisterAlias(definition.ObjectName, alias);
        }
    }

    /// <summary>A parser that makes one definition of the type GetObjectType names and fills it in DoParse.</summary>
    public abstract class AbstractSingleObjectDefinitionParser : AbstractObjectDefinitionParser
    {
        protected override AbstractObjectDefinition ParseInternal(XmlElement element, ParserContext parserContext)
        {
            ObjectDefinitionBuilder builder = parserContext.ParserHelper.CreateRootObjectDefinitionBuilder(GetObjectType(element));
            DoParse(element, parserContext, builder);
            return builder.ObjectDefinition;
        }

        protected abstract Type GetObjectType(XmlElement element);

        protected virtual void DoParse(XmlElement element, ParserContext parserContext, ObjectDefinitionBuilder builder)
        {
        }
    }

    /// <summary>
    /// The empty body adds nothing to AbstractSingleObjectDefinitionParser. Unlike Spring.NET's
    /// class of this name, this stub maps no element attributes onto properties of the definition.
    /// A subclass here must set every property itself in DoParse.
    /// </summary>
    public abstract class AbstractSimpleObjectDefinitionParser : AbstractSingleObjectDefinitionParser
    {
    }
}
