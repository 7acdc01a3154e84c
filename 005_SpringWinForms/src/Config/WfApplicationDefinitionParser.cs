/*
 * Turns an <application> XML element into a singleton object definition registered under the fixed
 * id "Application", which is where App.InitializeInstance looks for it. The object type is
 * DefaultApplication unless a non-empty type attribute names another type. DoParse injects
 * CommandTreeRoot as a reference to the command-tree-root attribute. From at most one nested
 * <workspaces> element it also fills a Workspaces dictionary whose entries are object references,
 * inline definitions or nulls.
 */
using System;
using System.Xml;
using Spring.Core.TypeResolution;
using Spring.Objects.Factory;
using Spring.Objects.Factory.Config;
using Spring.Objects.Factory.Support;
using Spring.Objects.Factory.Xml;
using Spring.Util;
using Spring.WinForms.Workspaces.Weifenluo;
using WeifenLuo.WinFormsUI.Docking;

namespace Spring.WinForms.Config
{
    class WfApplicationDefinitionParser : AbstractSingleObjectDefinitionParser
    {
        /// <summary>
        /// Holds the last resolved type, so a parser instance that once resolved a custom type
        /// keeps returning it for later elements that have no type attribute.
        /// </summary>
        private Type type = typeof(DefaultApplication);


        protected override Type GetObjectType(XmlElement element)
        {
            if (element.HasAttribute("type"))
            {
                string typeName = element.GetAttribute("type");
                // An absent attribute keeps the current type, but a present empty one, such as
                // type="", stops parsing with an exception.
                if (StringUtils.IsNullOrEmpty(typeName))
                {
                    throw new ObjectDefinitionStoreException(
                        "The 'type' attribute does not need to be present, but if it is it must not be empty: got '"
                        + typeName + "'.");
                }
                type = TypeResolutionUtils.ResolveType(typeName);
            }


            return type;
        }

        protected override string ResolveId(XmlElement element, AbstractObjectDefinition definition, ParserContext parserContext)
        {
            return "Application";
        }

        protected override void DoParse(XmlElement element, ParserContext parserContext, ObjectDefinitionBuilder builder)
        {
            // Injected by reference to a command tree by name, as WfCommandTreeDefinitionParser
            // registers trees under their name attribute.
            builder.AddPropertyReference("CommandTreeRoot", element.GetAttribute("command-tree-root"));
            builder.SetSingleton(true);
            // Child elements are matched by local name and the parent's namespace URI, so any
            // prefix works, but same-named elements from other namespaces are skipped.
            XmlNodeList workspacesNodeList = element.SelectNodes("*[local-name()='workspaces' and namespace-uri()='" + element.NamespaceURI + "']");

            if (workspacesNodeList.Count > 1)
            {
                // After reporting, returning leaves Workspaces unset rather than picking one of
                // the elements.
                parserContext.ReaderContext.ReportException(
                    element, "wf application", "Element <workspaces> is allowed at most once inside element <application>");
                return;
            }

            if (workspacesNodeList.Count == 1)
            {
                XmlElement workspacesElement = workspacesNodeList[0] as XmlElement;
                System.Collections.IDictionary ddc = ParseWorkspaceSource(workspacesElement, parserContext);
                builder.AddPropertyValue("Workspaces", ddc);
            }
        }


        /// <summary>
        /// Each &lt;workspace&gt; key maps to one of three things. With ref, it maps to a
        /// RuntimeObjectReference resolved when the application is created. With type, it maps to
        /// an inner definition built as a new object of that type. With neither, it maps to null. A
        /// repeated key overwrites the earlier entry, because the indexer assigns rather than adds.
        /// </summary>
        private static System.Collections.IDictionary ParseWorkspaceSource(XmlElement element, ParserContext parserContext)
        {
            XmlNodeList list = element.SelectNodes("*[local-name()='workspace' and namespace-uri()='" + element.NamespaceURI + "']");
            // A ManagedDictionary lets the container resolve the references and inner definitions
            // stored as values before injecting the dictionary.
            System.Collections.IDictionary workspaces = new ManagedDictionary();
            foreach (XmlElement workspaceElement in list)
            {
                string key = workspaceElement.GetAttribute("key");
                XmlAttribute objectReference = workspaceElement.Attributes["ref"];
                if (objectReference != null)
                {
                    workspaces[key] = new RuntimeObjectReference(objectReference.Value);
                }
                else
                {
                    XmlAttribute objectType = workspaceElement.Attributes["type"];
                    if (objectType != null)
                    {
                        ObjectDefinitionBuilder builder = 
                            parserContext.ParserHelper.CreateRootObjectDefinitionBuilder(TypeResolutionUtils.ResolveType(objectType.Value));
                        workspaces[key] = builder.ObjectDefinition;
                    }else
                    {
                        workspaces[key] = null;
                    }
                }
            }

            return workspaces;
        }

    }
}
