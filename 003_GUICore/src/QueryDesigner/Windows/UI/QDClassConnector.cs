/*
 * Connector attached to an object shape and labelled with its alias. It accepts several
 * connections, spaced 10 units apart, and exposes their count.
 */
using System;
using Netron.GraphLib;

namespace GUI.Core.QueryDesigner.Windows.UI
{
    [Serializable]
    public class QDClassConnector : Connector
    {
        public ValvalixObjectShape Shape { get; private set; }

        /// <summary>
        /// QDConnection offers the left outer join item only when this count is exactly one.
        /// </summary>
        public int ConnectionsCount
        {
            get { return Connections.Count; }
        }

        public QDClassConnector(ValvalixObjectShape shape)
            : base(shape, shape.Alias, false)
        {
            Shape = shape;
            ConnectionShift = 10;
            AllowMultipleConnections = true;
        }
    }
}
