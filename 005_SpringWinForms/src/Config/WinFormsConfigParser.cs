/*
 * Registers parsers for the application, commandTree and icon elements of the winforms XML
 * namespace and turns them into Spring object definitions. A commandTree or icon element is not
 * built directly. DoParse registers a second definition, a CommandTreeBuilder or a
 * BitmapResourceFactory, under a generated name (a new GUID plus "Factory"), and the element's own
 * definition calls CreateTree or GetImage on that object. Trees nest: each child <commandTree>
 * becomes a CommandTreeDefinition holding either a reference to another tree or an inline tree
 * parsed by the same DoParse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Spring.Core.TypeResolution;
using Spring.Objects.Factory.Support;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Spring.Objects.Factory.Config;
using Spring.Core.IO;
using Spring.Objects.Factory;
using Spring.Objects.Factory.Xml;
using Spring.Util;
using Spring.WinForms.Menu;
using Spring.WinForms.Resources;

namespace Spring.WinForms.Config
{
    public class WfCommandTreeDefinitionParser : AbstractSimpleObjectDefinitionParser
    {

        protected override Type GetObjectType(XmlElement element)
        {
            return typeof(CommandTree);
        }

        protected override string ResolveId(XmlElement element, AbstractObjectDefinition definition, ParserContext parserContext)
        {
            return element.GetAttribute("name");
        }

        protected override void DoParse(XmlElement element, ParserContext parserContext, ObjectDefinitionBuilder builder)
        {
            string name = element.GetAttribute("name");

            // A fresh GUID per element keeps factory names apart, so two trees with the same name
            // still get separate builder definitions.
            string factoryName = Guid.NewGuid() + "Factory";
            builder.SetFactoryObject(factoryName, "CreateTree");

            ObjectDefinitionBuilder rod = parserContext.ParserHelper.CreateRootObjectDefinitionBuilder(typeof(CommandTreeBuilder));
            // The CommandTree is constructed at parse time and stored in the builder definition as
            // a ready value, not as a definition.
            rod.AddConstructorArg(new CommandTree(name));
            rod.AddPropertyValue("Commands", ParseCommands(element, parserContext));
            rod.AddPropertyValue("Trees", ParseTrees(element, parserContext));

            ObjectDefinitionHolder holder = new ObjectDefinitionHolder(rod.ObjectDefinition, factoryName);
            RegisterObjectDefinition(holder, parserContext.Registry);
        }

        /// <summary>
        /// Each child tree yields a CommandTreeDefinition whose first constructor argument is its
        /// path. The second is either a reference to cmd-tree-ref or an inline tree. An inline tree
        /// with a name is registered under that name and referenced, so other trees can reuse it.
        /// Without a name, it stays an inner definition.
        /// </summary>
        private IList ParseTrees(XmlElement xmlElement, ParserContext parserContext)
        {
            XmlNodeList list = xmlElement.SelectNodes(
                string.Format("*[local-name()='{1}' and namespace-uri()='{0}']", xmlElement.NamespaceURI, "commandTree"));
            IList result = new ManagedList();

            foreach (XmlElement xmlTree in list)
            {
                string pathTree = xmlTree.GetAttribute("path");
                string refTree = xmlTree.GetAttribute("cmd-tree-ref");
                ObjectDefinitionBuilder builder = parserContext.ParserHelper.CreateRootObjectDefinitionBuilder(typeof(CommandTreeDefinition));
                builder.AddConstructorArg(pathTree);
                if (!string.IsNullOrEmpty(refTree))
                {
                    builder.AddConstructorArg(new RuntimeObjectReference(refTree));
                }
                else
                {
                    ObjectDefinitionBuilder bld = parserContext.ParserHelper.CreateRootObjectDefinitionBuilder(typeof(CommandTree));
                    // Recursion: the child tree gets its own generated factory, and bld is
                    // switched to call CreateTree on it, so nested trees are built exactly like
                    // top-level ones.
                    DoParse(xmlTree, parserContext, bld);

                    string name = xmlTree.GetAttribute("name");
                    if (!string.IsNullOrEmpty(name))
                    {
                        ObjectDefinitionHolder holder = new ObjectDefinitionHolder(bld.ObjectDefinition, name);
                        RegisterObjectDefinition(holder, parserContext.Registry);
                        builder.AddConstructorArgReference(name);
                    }
                    else
                    {
                        builder.AddConstructorArg(bld.ObjectDefinition);
                    }
                }
                result.Add(builder.ObjectDefinition);
            }
            return result;
        }

        /// <summary>
        /// With a cmd attribute, the constructor arguments are in this order: path, command
        /// reference, icon reference or null, keys, command type; Id is also set to the cmd name.
        /// Without cmd, only the path is passed.
        /// </summary>
        private static IList ParseCommands(XmlElement element, ParserContext parserContext)
        {
            XmlNodeList list = element.SelectNodes(
                string.Format("*[local-name()='{1}' and namespace-uri()='{0}']", element.NamespaceURI, "command"));
            IList result = new ManagedList();

            foreach (XmlElement xmlCommand in list)
            {

                ObjectDefinitionBuilder builder = parserContext.ParserHelper.CreateRootObjectDefinitionBuilder(typeof(CommandDefinition));

                builder.AddConstructorArg(xmlCommand.GetAttribute("path"));

                string cmd = xmlCommand.GetAttribute("cmd");
                if (!string.IsNullOrEmpty(cmd))
                {
                    builder.AddConstructorArg(new RuntimeObjectReference(cmd));
                    builder.AddPropertyValue("Id", cmd);

                    string iconRef = xmlCommand.GetAttribute("icon-ref");
                    if (!string.IsNullOrEmpty(iconRef))
                    {
                        builder.AddConstructorArg(new RuntimeObjectReference(iconRef));
                    }
                    else
                    {
                        builder.AddConstructorArg(null);
                    }

                    string keys = xmlCommand.GetAttribute("keys");
                    if (!string.IsNullOrEmpty(keys))
                    {
                        // Parts split on '|' are trimmed, parsed by Keys member name and OR-ed;
                        // for example "Control | S" gives Keys.Control | Keys.S. An unknown name
                        // makes Enum.Parse throw, which fails the configuration load.
                        string[] keyArray = keys.Split('|');
                        Keys keyResult = Keys.None;
                        foreach (string key in keyArray)
                        {
                            keyResult = keyResult | (Keys)Enum.Parse(typeof(Keys), key.Trim());
                        }
                        builder.AddConstructorArg(keyResult);
                    }
                    else
                    {
                        builder.AddConstructorArg(Keys.None);
                    }

                    string type = xmlCommand.GetAttribute("type");
                    if (!string.IsNullOrEmpty(type))
                    {
                        // The type attribute must be an exact CommandType member name; when
                        // absent, the type defaults to CommandType.Item.
                        CommandType ct = (CommandType)Enum.Parse(typeof(CommandType), type);
                        builder.AddConstructorArg(ct);
                    }
                    else
                    {
                        builder.AddConstructorArg(CommandType.Item);
                    }

                }


                result.Add(builder.ObjectDefinition);
            }
            return result;
        }
    }

    class WfIconDefinitionParser : AbstractSimpleObjectDefinitionParser
    {

        protected override Type GetObjectType(XmlElement element)
        {
            return typeof(Bitmap);
        }

        protected override string ResolveId(XmlElement element, AbstractObjectDefinition definition, ParserContext parserContext)
        {
            return element.GetAttribute("name");
        }

        /// <summary>
        /// The Bitmap comes from GetImage on a generated BitmapResourceFactory that is built with
        /// the element's location attribute.
        /// </summary>
        protected override void DoParse(XmlElement element, ParserContext parserContext, ObjectDefinitionBuilder builder)
        {
            string factoryName = Guid.NewGuid() + "Factory";
            builder.SetFactoryObject(factoryName, "GetImage");

            ObjectDefinitionBuilder rod = parserContext.ParserHelper.CreateRootObjectDefinitionBuilder(typeof(BitmapResourceFactory));

            rod.AddConstructorArg(element.GetAttribute("location"));

            ObjectDefinitionHolder holder = new ObjectDefinitionHolder(rod.ObjectDefinition, factoryName);
            RegisterObjectDefinition(holder, parserContext.Registry);
        }
    }

    #region WinFormsConfigParser Members

    /// <summary>
    /// Ties this parser to the winforms XML namespace; the schema is looked up at the given path in
    /// the assembly holding WinFormsConfigParser.
    /// </summary>
    [NamespaceParserAttribute(
        Namespace = "http://www.springframework.net/winforms",
        SchemaLocationAssemblyHint = typeof(WinFormsConfigParser),
        SchemaLocation = "/Spring.WinForms.Config/spring-winforms.xsd"
    )]
    public sealed class WinFormsConfigParser : NamespaceParserSupport
    {
        #region Overrides of AbstractObjectDefinitionParser
        public override void Init()
        {
            // Keys are XML element local names, so each must match the element name used in
            // configuration exactly.
            RegisterObjectDefinitionParser("application", new WfApplicationDefinitionParser());
            RegisterObjectDefinitionParser("commandTree", new WfCommandTreeDefinitionParser());
            RegisterObjectDefinitionParser("icon", new WfIconDefinitionParser());
        }
        #endregion
    }

    #endregion
}
