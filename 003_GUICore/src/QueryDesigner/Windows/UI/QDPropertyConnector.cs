/*
 * Connector attached to the shape that owns a class property and named after that property. It
 * allows many connections but sets AllowNewConnectionsTo to false. Serialization stores the
 * property and the owning shape under keys that the protected constructor reads back.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using Netron.GraphLib;

namespace GUI.Core.QueryDesigner.Windows.UI
{
    [Serializable]
    public class QDPropertyConnector : Connector
    {
        public ClassProperty Property
        {
            get;
            set;
        }

        /// <summary>
        /// Leaves Property null until it is assigned.
        /// </summary>
        public QDPropertyConnector()
        { }


        public QDPropertyConnector(ClassProperty property)
            : base(property.Owner, property.PropertyName, false)
        {
            Property = property;
            ConnectionShift = 10;
            AllowMultipleConnections = true;
            AllowNewConnectionsTo = false;
        }

        protected QDPropertyConnector(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The as casts give null rather than throwing when a stored value has another type.
            Property = info.GetValue("Property", typeof(ClassProperty)) as ClassProperty;
            BelongsTo = info.GetValue("BelongsTo", typeof(Shape)) as Shape;
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Property", Property);
            info.AddValue("BelongsTo", BelongsTo);
        }
    }
}
