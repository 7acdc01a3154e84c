// Stand-in for Spring.NET (not served by any registry): reads validators written in the
// validation namespace of the configuration, for example
//   <v:group id="NewStudentValidator" xmlns:v="http://www.springframework.net/validation">
//     <v:required test="LastName"><v:message id="EmptyField" providers="LastName"/></v:required>
//     <v:condition test="Age &gt;= 0" when="Age != null"><v:message id="NotNegative" providers="Age"/></v:condition>
//     <v:regex test="Phone" expression="^[0-9 ()+-]*$"><v:message id="WrongSymbols" providers="Phone"/></v:regex>
//     <v:ref name="AddressValidator"/>
//   </v:group>
// A validator with an id (and each one directly under <objects>) is an object of the context.
using System;
using System.Xml;
using Spring.Objects.Factory.Config;
using Spring.Objects.Factory.Support;
using Spring.Objects.Factory.Xml;
using Spring.Validation.Actions;

namespace Spring.Validation.Config
{
    /// <summary>
    /// Turns each validation element into an object definition of the matching validator type. It
    /// copies test, when and expression into properties, makes each message child an
    /// ErrorMessageAction definition, and puts nested or referenced validators into the Validators
    /// list. Only group, required, condition and regex are recognized; any other element name, such
    /// as the any and exclusive groups that Spring.NET also accepts, throws here.
    /// </summary>
    public class ValidationNamespaceParser : INamespaceParser
    {
        public const string Namespace = "http://www.springframework.net/validation";

        public void Init()
        {
        }

        public AbstractObjectDefinition ParseElement(XmlElement element, ParserContext parserContext)
        {
            Type type;
            switch (element.LocalName)
            {
                case "group": type = typeof(ValidatorGroup); break;
                case "required": type = typeof(RequiredValidator); break;
                case "condition": type = typeof(ConditionValidator); break;
                case "regex": type = typeof(RegularExpressionValidator); break;
                default:
                    throw parserContext.ReaderContext.Error(element, element.LocalName, "Unknown validation element.");
            }
            ObjectDefinitionBuilder builder = parserContext.ParserHelper.CreateRootObjectDefinitionBuilder(type);
            if (element.HasAttribute("test")) builder.AddPropertyValue("Test", element.GetAttribute("test"));
            if (element.HasAttribute("when")) builder.AddPropertyValue("When", element.GetAttribute("when"));
            if (element.HasAttribute("expression")) builder.AddPropertyValue("Expression", element.GetAttribute("expression"));
            var validators = new ManagedList();
            var actions = new ManagedList();
            foreach (XmlNode node in element.ChildNodes)
            {
                var child = node as XmlElement;
                if (child == null) continue;
                switch (child.LocalName)
                {
                    case "message":
                        ObjectDefinitionBuilder action = parserContext.ParserHelper.CreateRootObjectDefinitionBuilder(typeof(ErrorMessageAction));
                        action.AddConstructorArg(child.GetAttribute("id"));
                        action.AddConstructorArg(child.GetAttribute("providers"));
                        actions.Add(action.ObjectDefinition);
                        break;
                    case "property":
                        builder.AddPropertyValue(child.GetAttribute("name"), child.GetAttribute("value"));
                        break;
                    case "ref":
                        validators.Add(new RuntimeObjectReference(child.GetAttribute("name")));
                        break;
                    default:
                        validators.Add(ParseElement(child, parserContext));
                        break;
                }
            }
            if (validators.Count > 0)
            {
                if (type != typeof(ValidatorGroup))
                    throw parserContext.ReaderContext.Error(element, element.LocalName, "Only a group holds other validators.");
                builder.AddPropertyValue("Validators", validators);
            }
            if (actions.Count > 0) builder.AddPropertyValue("Actions", actions);

            bool topLevel = element.ParentNode == null || element.ParentNode.NamespaceURI != Namespace;
            if (element.HasAttribute("id") || topLevel && element.ParentNode is XmlElement && element.ParentNode.LocalName == "objects")
            {
                string id = element.GetAttribute("id");
                parserContext.Registry.RegisterObjectDefinition(
                    id.Length > 0 ? id : type.FullName + "#" + Guid.NewGuid(), builder.ObjectDefinition);
            }
            return builder.ObjectDefinition;
        }
    }
}
