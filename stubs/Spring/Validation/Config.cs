// Stand-in for Spring.NET (not served by any registry): placeholder replaced below.
namespace Spring.Validation.Config
{
    public class ValidationNamespaceParser : Spring.Objects.Factory.Xml.NamespaceParserSupport
    {
        public const string Namespace = "http://www.springframework.net/validation";
        public override void Init() { }
    }
}
