// Stand-in for the Netron graph library (Netron.GraphLib), which no registry serves: only what the
// query designer calls. Shapes are boxes that own connectors; a connection is a line from one
// connector to another. The canvas that holds them is GraphControl (GraphControl.cs).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Netron.GraphLib.Interfaces;

namespace Netron.GraphLib
{
    /// <summary>
    /// Entities reach their canvas through an IGraphSite, and Invalidate does nothing until that
    /// site is set. Connection.Insert joins two connectors by adding itself to the Connections list
    /// of each. It returns false and changes nothing when either connector takes a single
    /// connection and already has one; Remove takes the connection out of both lists again. A
    /// connection's ends come from Connector.Point, which asks the owning shape's ConnectionPoint
    /// (the box's middle unless overridden). So Hit, which accepts points within 4 units of the
    /// segment, Paint and Remove all need From and To to have been set by a successful Insert.
    /// ShapeCollection.Sort reads each shape's value along a dotted property path by reflection and
    /// reorders the list in place.
    /// </summary>
    public enum SortDirection { Ascending, DESCENDING }

    public enum ConnectionEnd { None, FilledTriangle, BothOpenArrow }

    public enum ConnectorLocation { South }

    public enum CanvasBackgroundType { FlatColor }

    public enum GraphLayoutAlgorithms { SpringEmbedder }

    public delegate void ShapeInfo(object sender, Shape shape);

    public delegate void FileInfo(object sender, System.IO.FileInfo info);

    /// <summary>
    /// Raised when a connection is added or removed; an added one is kept only when it returns true.
    /// </summary>
    public delegate bool ConnectionInfo(object sender, ConnectionEventArgs e);

    public class ConnectionEventArgs : EventArgs
    {
        public ConnectionEventArgs(Connection connection)
        {
            Connection = connection;
        }

        public Connection Connection { get; private set; }
        public Connector From { get { return Connection.From; } }
        public Connector To { get { return Connection.To; } }
    }

    /// <summary>
    /// What is drawn on the canvas: it knows its canvas (the site) once added.
    /// </summary>
    [Serializable]
    public abstract class Entity
    {
        [NonSerialized] private IGraphSite site;

        public IGraphSite Site
        {
            get { return site; }
            set { site = value; }
        }

        public virtual bool IsSelected { get; set; }

        public void Invalidate()
        {
            if (site != null)
                site.Invalidate();
        }
    }

    [Serializable]
    public class Shape : Entity
    {
        [NonSerialized] private Font font = new Font("DejaVu Sans", 8.25f);

        public Shape()
        {
            Connectors = new ConnectorCollection();
            Pen = new Pen(Color.Black);
            TextBrush = new SolidBrush(Color.Black);
            ShapeColor = Color.LightSteelBlue;
            Rectangle = new RectangleF(0, 0, 100, 50);
        }

        public RectangleF Rectangle { get; set; }

        public float X
        {
            get { return Rectangle.X; }
            set { Rectangle = new RectangleF(value, Rectangle.Y, Rectangle.Width, Rectangle.Height); }
        }

        public float Y
        {
            get { return Rectangle.Y; }
            set { Rectangle = new RectangleF(Rectangle.X, value, Rectangle.Width, Rectangle.Height); }
        }

        public virtual int ZOrder { get; set; }
        public ConnectorCollection Connectors { get; private set; }
        public bool IsResizable { get; set; }
        public Pen Pen { get; set; }
        public Brush TextBrush { get; set; }
        public Color ShapeColor { get; set; }
        public Font Font
        {
            get { return font; }
        }

        protected virtual string FontFamily
        {
            get { return font.FontFamily.Name; }
            set { font = new Font(value, font.Size); }
        }

        public event MouseEventHandler OnMouseDown;
        public event MouseEventHandler OnMouseUp;

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            if (OnMouseDown != null) OnMouseDown(this, e);
        }

        internal void RaiseMouseUp(MouseEventArgs e)
        {
            if (OnMouseUp != null) OnMouseUp(this, e);
        }

        /// <summary>
        /// The items of the shape's context menu; null for none.
        /// </summary>
        public virtual ToolStripItem[] ShapeMenu()
        {
            return null;
        }

        public virtual void OnKeyDown(KeyEventArgs e)
        {
        }

        public virtual Cursor GetCursor(PointF p)
        {
            return Cursors.SizeAll;
        }

        /// <summary>
        /// Where a connection meets the connector: by default the middle of the box.
        /// </summary>
        public virtual PointF ConnectionPoint(Connector c)
        {
            return new PointF(Rectangle.X + Rectangle.Width / 2, Rectangle.Y + Rectangle.Height / 2);
        }

        public virtual void Paint(Graphics g)
        {
            g.FillRectangle(new SolidBrush(ShapeColor), Rectangle);
            g.DrawRectangle(Pen, Rectangle.X, Rectangle.Y, Rectangle.Width, Rectangle.Height);
        }
    }

    [Serializable]
    public class Connector : Entity, ISerializable
    {
        public Connector()
        {
            Connections = new ConnectionCollection();
            AllowNewConnectionsFrom = true;
            AllowNewConnectionsTo = true;
        }

        public Connector(Shape owner, string name, bool multipleConnections) : this()
        {
            BelongsTo = owner;
            Name = name;
            AllowMultipleConnections = multipleConnections;
            if (owner != null)
                Site = owner.Site;
        }

        protected Connector(SerializationInfo info, StreamingContext context) : this()
        {
            Name = info.GetString("Name");
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
        }

        public Shape BelongsTo { get; set; }
        public string Name { get; set; }
        public int ConnectionShift { get; set; }
        public bool AllowMultipleConnections { get; set; }
        public bool AllowNewConnectionsFrom { get; set; }
        public bool AllowNewConnectionsTo { get; set; }
        public ConnectorLocation ConnectorLocation { get; set; }
        public ConnectionCollection Connections { get; private set; }

        public PointF Point
        {
            get { return BelongsTo.ConnectionPoint(this); }
        }
    }

    public class Connection : Entity
    {
        public Connection(IGraphSite site)
        {
            Site = site;
            LineColor = Color.Black;
        }

        public Connector From { get; private set; }
        public Connector To { get; private set; }
        public ConnectionEnd LineEnd { get; set; }
        public Color LineColor { get; set; }

        /// <summary>
        /// The items of the connection's context menu; null for none.
        /// </summary>
        public virtual ToolStripMenuItem[] ConnectionMenu()
        {
            return null;
        }

        /// <summary>
        /// Joins the two connectors; false when either refuses (a connector that takes one
        /// connection only and has it already).
        /// </summary>
        public virtual bool Insert(Connector from, Connector to)
        {
            if ((!from.AllowMultipleConnections && from.Connections.Count > 0) ||
                (!to.AllowMultipleConnections && to.Connections.Count > 0))
                return false;
            From = from;
            To = to;
            from.Connections.Add(this);
            to.Connections.Add(this);
            return true;
        }

        public void Remove()
        {
            From.Connections.Remove(this);
            To.Connections.Remove(this);
        }

        public bool Hit(PointF p)
        {
            PointF a = From.Point, b = To.Point;
            float dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            float t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            float ex = a.X + t * dx - p.X, ey = a.Y + t * dy - p.Y;
            return ex * ex + ey * ey <= 16;
        }

        public virtual void Paint(Graphics g)
        {
            PointF a = From.Point, b = To.Point;
            using (var pen = new Pen(LineColor, IsSelected ? 2 : 1))
            {
                if (LineEnd != ConnectionEnd.None)
                    pen.CustomEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(4, 6, LineEnd == ConnectionEnd.FilledTriangle);
                g.DrawLine(pen, a, b);
            }
        }
    }

    public class ConnectorCollection : Collection<Connector>
    {
    }

    public class ConnectionCollection : Collection<Connection>
    {
    }

    public class ShapeCollection : List<Shape>
    {
        /// <summary>
        /// Sorts the shapes by the value at a property path such as "BottomConnector.ConnectionsCount".
        /// </summary>
        public void Sort(string propertyPath, SortDirection direction)
        {
            var sorted = this.OrderBy(s => (IComparable)propertyPath.Split('.')
                .Aggregate((object)s, (o, name) => o.GetType().GetProperty(name).GetValue(o, null))).ToList();
            if (direction == SortDirection.DESCENDING)
                sorted.Reverse();
            Clear();
            AddRange(sorted);
        }
    }
}

namespace Netron.GraphLib.Interfaces
{
    /// <summary>
    /// The canvas as its shapes see it.
    /// </summary>
    public interface IGraphSite
    {
        Point AutoScrollPosition { get; }
        bool DoTrack { get; set; }
        Graphics Graphics { get; }
        Point UnzoomPoint(Point p);
        void SetToolTip(string text);
        void Invalidate();
    }
}

namespace Netron.GraphLib.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class NetronGraphShapeAttribute : Attribute
    {
        public NetronGraphShapeAttribute(string name, string key, string category, string reflectionName)
        {
            Name = name;
            Key = key;
            Category = category;
            ReflectionName = reflectionName;
        }

        public string Name { get; private set; }
        public string Key { get; private set; }
        public string Category { get; private set; }
        public string ReflectionName { get; private set; }
    }

    /// <summary>
    /// Marks a property that a saved graph keeps.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GraphMLDataAttribute : Attribute
    {
    }
}
