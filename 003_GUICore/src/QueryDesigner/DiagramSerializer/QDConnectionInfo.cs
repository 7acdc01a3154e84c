/*
 * Flattens a designer connection into serializable strings and copies its join type. Each shape
 * becomes a "ClassFullName.Alias" key, and the source property becomes its first alias. The target
 * is filled only when its connector is a QDClassConnector, and the source only when its connector
 * is a QDPropertyConnector; otherwise those fields stay null.
 */
using System;
using System.Linq;

namespace GUI.Core.QueryDesigner.DiagramSerializer
{
    using GUI.Core.QueryDesigner.Windows.UI;
    using Contracts.QueryDesigner;

    public class QDConnectionInfo
    {
        public string ShapeTo { get; set; }

        public string PropertyFrom { get; set; }

        public string ShapeFrom { get; set; }

        public JoinType JoinType { get; set; }

        public QDConnectionInfo()
        { }

        public QDConnectionInfo(QDConnection conn)
        {
            this.JoinType = conn.JoinType;
            if (conn.To is QDClassConnector)
            {
                QDClassConnector cc = conn.To as QDClassConnector;
                this.ShapeTo = String.Format("{0}.{1}", cc.Shape.ClassFullName, cc.Shape.Alias);
            }
            if (conn.From is QDPropertyConnector)
            {
                QDPropertyConnector pr = conn.From as QDPropertyConnector;
                // First() throws if the property metadata has no aliases.
                this.PropertyFrom = ((AbstractMetadata)pr.Property.Property).Aliases.First();
                this.ShapeFrom = String.Format("{0}.{1}", pr.Property.Owner.ClassFullName, pr.Property.Owner.Alias);
            }
        }
    }
}
