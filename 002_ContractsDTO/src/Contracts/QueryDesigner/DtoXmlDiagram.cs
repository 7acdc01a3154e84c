using System;

namespace Contracts.QueryDesigner
{
    /// <summary>
    /// A saved query designer diagram: its name, description and the diagram's XML.
    /// </summary>
    [Serializable]
    public class DtoXmlDiagram
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Xml { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
