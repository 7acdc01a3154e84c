// Stand-in for Spring.NET (not served by any registry): the XML application context, the
// registry of contexts, the handlers of the program's "spring" configuration sections, and a
// message source whose texts are kept in the configuration.
//
// App.config:
//   <sectionGroup name="spring">
//     <section name="context" type="Spring.Context.Support.ContextHandler, Spring.Core"/>
//     <section name="objects" type="Spring.Context.Support.DefaultSectionHandler, Spring.Core"/>
//     <section name="parsers" type="Spring.Context.Support.NamespaceParsersSectionHandler, Spring.Core"/>
//   </sectionGroup>
//   <spring>
//     <parsers><parser type="Spring.WinForms.Config.WinFormsConfigParser, Spring.WinForms"/></parsers>
//     <context>
//       <resource uri="config://spring/objects"/>
//       <context name="ServerContext"><resource uri="file://server-objects.xml"/></context>
//     </context>
//     <objects xmlns="http://www.springframework.net"> ... </objects>
//   </spring>
// A nested context is a child of the one around it: it hands out its own objects and asks its
// parent for the rest. The messages are an object named "messageSource" (StaticMessageSource).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Xml;
using Spring.Core.IO;
using Spring.Objects.Factory;
using Spring.Objects.Factory.Support;
using Spring.Objects.Factory.Xml;

namespace Spring.Context.Support
{
    public class XmlApplicationContext : IApplicationContext
    {
        public const string DefaultName = "spring.root";
        public const string MessageSourceObjectName = "messageSource";
        private readonly DefaultListableObjectFactory factory;

        public XmlApplicationContext(params string[] resourceLocations)
            : this(DefaultName, null, resourceLocations)
        {
        }

        /// <summary>
        /// Reads the object definitions of every resource ("config://section/path" of the program's
        /// configuration, "file://path", "assembly://Assembly/Namespace/file.xml") and starts the context.
        /// </summary>
        public XmlApplicationContext(string name, IApplicationContext parent, params string[] resourceLocations)
            : this(name, parent, true, resourceLocations)
        {
        }

        /// <param name="start">False: only read the definitions; Start makes the objects later.</param>
        internal XmlApplicationContext(string name, IApplicationContext parent, bool start, string[] resourceLocations)
        {
            Name = name;
            ParentContext = parent;
            factory = new DefaultListableObjectFactory(this, parent);
            foreach (string location in resourceLocations)
                LoadObjectDefinitions(location, ReadResource(location));
            if (start) Start();
        }

        /// <summary>Makes the object post processors and the non-lazy singletons; [Required] properties are checked first.</summary>
        internal void Start()
        {
            factory.PreInstantiateSingletons();
        }

        /// <summary>A context of the objects element given.</summary>
        public XmlApplicationContext(string name, IApplicationContext parent, XmlElement objects)
        {
            Name = name;
            ParentContext = parent;
            factory = new DefaultListableObjectFactory(this, parent);
            LoadObjectDefinitions(name, objects);
            factory.PreInstantiateSingletons();
        }

        private static XmlElement ReadResource(string location)
        {
            if (location.StartsWith("config://", StringComparison.OrdinalIgnoreCase))
            {
                var section = ConfigurationManager.GetSection(location.Substring("config://".Length)) as XmlElement;
                if (section == null) throw new ObjectDefinitionStoreException("The configuration has no section '" + location + "'.");
                return section;
            }
            using (Stream stream = new ConfigurableResourceLoader().GetResource(location).InputStream)
            {
                if (stream == null) throw new ObjectDefinitionStoreException("Resource '" + location + "' does not exist.");
                var document = new XmlDocument();
                document.Load(stream);
                return document.DocumentElement;
            }
        }

        private void LoadObjectDefinitions(string resource, XmlElement objects)
        {
            var parserContext = new ParserContext(new XmlReaderContext(resource), factory);
            parserContext.ParserHelper.ParseObjects(objects);
            if (parserContext.ReaderContext.Problems.Count > 0)
                throw new ObjectDefinitionStoreException(string.Join(Environment.NewLine, parserContext.ReaderContext.Problems));
        }

        public string Name { get; private set; }
        public IApplicationContext ParentContext { get; private set; }

        public object this[string name]
        {
            get { return factory.GetObject(name); }
        }

        public object GetObject(string name)
        {
            return factory.GetObject(name);
        }

        public object GetObject(string name, object[] arguments)
        {
            return factory.GetObject(name, arguments);
        }

        public object ConfigureObject(object target, string name)
        {
            return factory.ConfigureObject(target, name);
        }

        public bool ContainsObjectDefinition(string name)
        {
            return factory.ContainsObjectDefinition(name);
        }

        public string GetMessage(string name, params object[] arguments)
        {
            return GetMessage(name, name, CultureInfo.CurrentUICulture, arguments);
        }

        public string GetMessage(string name, string defaultMessage, CultureInfo culture, params object[] arguments)
        {
            string text = FindMessage(name, culture);
            return text == null ? defaultMessage : StaticMessageSource.Format(text, culture, arguments);
        }

        /// <summary>The unformatted text of the message from this context's message source, else its parent's; null when none has it.</summary>
        private string FindMessage(string name, CultureInfo culture)
        {
            if (factory.ContainsObjectDefinition(MessageSourceObjectName))
            {
                object source = factory.GetObject(MessageSourceObjectName);
                var messages = source as StaticMessageSource;
                string text = messages != null ? messages.FindMessage(name)
                    : ((IMessageSource)source).GetMessage(name, null, culture);
                if (text != null) return text;
            }
            var parent = ParentContext as XmlApplicationContext;
            if (parent != null) return parent.FindMessage(name, culture);
            return ParentContext != null ? ParentContext.GetMessage(name, null, culture) : null;
        }
    }

    /// <summary>Message texts by id, set from the configuration (a dictionary property).</summary>
    public class StaticMessageSource : IMessageSource
    {
        private readonly Dictionary<string, string> messages = new Dictionary<string, string>();

        public IDictionary<string, string> Messages
        {
            get { return messages; }
            set
            {
                messages.Clear();
                foreach (KeyValuePair<string, string> pair in value) messages[pair.Key] = pair.Value;
            }
        }

        internal string FindMessage(string name)
        {
            string text;
            return name != null && messages.TryGetValue(name, out text) ? text : null;
        }

        public string GetMessage(string name, params object[] arguments)
        {
            return GetMessage(name, name, CultureInfo.CurrentUICulture, arguments);
        }

        public string GetMessage(string name, string defaultMessage, CultureInfo culture, params object[] arguments)
        {
            string text = FindMessage(name);
            return text == null ? defaultMessage : Format(text, culture, arguments);
        }

        internal static string Format(string text, CultureInfo culture, object[] arguments)
        {
            if (arguments == null || arguments.Length == 0) return text;
            try
            {
                return string.Format(culture ?? CultureInfo.CurrentUICulture, text, arguments);
            }
            catch (FormatException)
            {
                return text;
            }
        }
    }

    /// <summary>The contexts of the program: the root one, and any other by its name.</summary>
    public static class ContextRegistry
    {
        private static readonly Dictionary<string, IApplicationContext> contexts = new Dictionary<string, IApplicationContext>();
        private static IApplicationContext root;
        private static readonly object sync = new object();

        /// <summary>The root context; read from the program's "spring/context" section on first use.</summary>
        public static IApplicationContext GetContext()
        {
            lock (sync)
            {
                if (root == null) ConfigurationManager.GetSection("spring/context");
                if (root == null) throw new ApplicationException("No context is registered and the configuration has no 'spring/context' section.");
                return root;
            }
        }

        public static IApplicationContext GetContext(string name)
        {
            lock (sync)
            {
                if (root == null) ConfigurationManager.GetSection("spring/context");
                IApplicationContext context;
                if (!contexts.TryGetValue(name, out context))
                    throw new ApplicationException("No context is registered under the name '" + name + "'.");
                return context;
            }
        }

        /// <summary>Registers a context under its name; the first one without a parent becomes the root.</summary>
        public static void RegisterContext(IApplicationContext context)
        {
            lock (sync)
            {
                if (contexts.ContainsKey(context.Name))
                    throw new ApplicationException("A context named '" + context.Name + "' is registered already.");
                contexts[context.Name] = context;
                if (root == null && context.ParentContext == null) root = context;
            }
        }

        /// <summary>Forgets every context.</summary>
        public static void Clear()
        {
            lock (sync)
            {
                contexts.Clear();
                root = null;
            }
        }
    }

    /// <summary>Handler of the "spring/context" section: builds and registers the context it describes, and the contexts nested in it.</summary>
    public class ContextHandler : IConfigurationSectionHandler
    {
        /// <summary>
        /// All contexts are read and registered before any makes its objects, so objects may look
        /// up any context (ContextRegistry) while they are made.
        /// </summary>
        public object Create(object parent, object configContext, XmlNode section)
        {
            var contexts = new List<XmlApplicationContext>();
            CreateContext((XmlElement)section, null, contexts);
            foreach (XmlApplicationContext context in contexts) context.Start();
            return contexts[0];
        }

        private static void CreateContext(XmlElement element, IApplicationContext parent, List<XmlApplicationContext> contexts)
        {
            string name = element.HasAttribute("name") ? element.GetAttribute("name") : XmlApplicationContext.DefaultName;
            var resources = new List<string>();
            foreach (XmlNode node in element.ChildNodes)
                if (node is XmlElement && node.LocalName == "resource") resources.Add(((XmlElement)node).GetAttribute("uri"));
            var context = new XmlApplicationContext(name, parent, false, resources.ToArray());
            ContextRegistry.RegisterContext(context);
            contexts.Add(context);
            foreach (XmlNode node in element.ChildNodes)
                if (node is XmlElement && node.LocalName == "context") CreateContext((XmlElement)node, context, contexts);
        }
    }

    /// <summary>Handler of a section that holds object definitions: hands out the section's element.</summary>
    public class DefaultSectionHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }

    /// <summary>Handler of the "spring/parsers" section: registers each parser's type under its namespace (the attribute, or the one the class names).</summary>
    public class NamespaceParsersSectionHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            var registered = new ArrayList();
            foreach (XmlNode node in section.ChildNodes)
            {
                var element = node as XmlElement;
                if (element == null || element.LocalName != "parser") continue;
                Type type = Spring.Core.TypeResolution.TypeResolutionUtils.ResolveType(element.GetAttribute("type"));
                NamespaceParserRegistry.RegisterParser(type, element.GetAttribute("namespace"));
                registered.Add(type);
            }
            return registered;
        }
    }
}
