/*
 * Root object of the saved diagram XML. The description and query are written as elements, and the
 * connection and shape info lists as "Connections" and "Shapes" arrays.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GUI.Core.QueryDesigner.DiagramSerializer
{
    /// <summary>
    /// Класс для сериализации диаграммы взаимосвязей
    /// </summary>
    [XmlRoot("Diagram")]
    public class XmlDiagram
    {
        [XmlElement("Description")]
        public string Description { get; set; }

        [XmlElement("Query")]
        public string Query { get; set; }

        [XmlArray("Connections")]
        public List<QDConnectionInfo> ConnectionList { get; set; }

        [XmlArray("Shapes")]
        public List<ValvalixObjectShapeInfo> Shapes { get; set; }
    }
}
