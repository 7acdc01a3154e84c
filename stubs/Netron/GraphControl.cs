// Stand-in for the Netron graph library's canvas (Netron.GraphLib.UI.GraphControl): only what the
// query designer calls. It draws its shapes as boxes with their connectors and the connections as
// lines; a shape is dragged by the part where its shape lets it (DoTrack), a connection is drawn by
// dragging from one connector to another, a right click opens the menu of the shape, connection or
// canvas under the pointer, and Delete removes what is selected.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Netron.GraphLib.Interfaces;

namespace Netron.GraphLib.UI
{
    public class GraphControl : ScrollableControl, IGraphSite
    {
        protected List<ToolStripItem> menuItems = new List<ToolStripItem>();
        // The one menu strip that a right click fills with the items of what is under the pointer.
        private readonly ContextMenuStrip contextMenu = new ContextMenuStrip();
        private Connector dragFrom;
        private PointF dragPoint;
        private Shape tracking;
        private PointF lastPoint;

        public GraphControl()
        {
            Shapes = new ShapeCollection();
            Connections = new ConnectionCollection();
            ToolTip = new ToolTip();
            BackgroundColor = Color.White;
            Zoom = 1;
            EnableToolTip = true;
            EnableContextMenu = true;
            DoubleBuffered = true;
            SetStyle(ControlStyles.Selectable, true);
            AddBaseMenu();
        }

        #region Settings
        /// <summary>
        /// In this stub only the Allow, Enable, DoTrack, BackgroundColor and Zoom settings are
        /// read. Grid, snap, gradient, background image, canvas limit, layout and automata settings
        /// are only stored and change nothing, unlike Netron's canvas, which draws and behaves by
        /// them.
        /// </summary>
        public bool AllowAddConnection { get; set; }
        public bool AllowAddShape { get; set; }
        public bool AllowDeleteShape { get; set; }
        public bool AllowMoveShape { get; set; }
        public int AutomataPulse { get; set; }
        public Color BackgroundColor { get; set; }
        public string BackgroundImagePath { get; set; }
        public CanvasBackgroundType BackgroundType { get; set; }
        public ConnectionEnd DefaultConnectionEnd { get; set; }
        public string DefaultConnectionPath { get; set; }
        public bool DoTrack { get; set; }
        public bool EnableContextMenu { get; set; }
        public bool EnableLayout { get; set; }
        public bool EnableToolTip { get; set; }
        public string FileName { get; set; }
        public Color GradientBottom { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public Color GradientTop { get; set; }
        public GraphLayoutAlgorithms GraphLayoutAlgorithm { get; set; }
        public int GridSize { get; set; }
        public bool RestrictToCanvas { get; set; }
        public bool ShowAutomataController { get; set; }
        public bool ShowGrid { get; set; }
        public bool Snap { get; set; }
        public float Zoom { get; set; }
        #endregion

        public ToolTip ToolTip { get; private set; }
        public ShapeCollection Shapes { get; private set; }
        public ConnectionCollection Connections { get; private set; }

        public event ShapeInfo OnShapeRemoved;
        /// <summary>
        /// Nothing in this stub raises OnDiagramOpened, unlike Netron's canvas, which raises it
        /// when a diagram file is opened.
        /// </summary>
        public event FileInfo OnDiagramOpened;
        public event ConnectionInfo OnConnectionAdded;
        public event ConnectionInfo OnConnectionRemoved;

        /// <summary>
        /// The middle of the visible part of the canvas.
        /// </summary>
        public PointF Center
        {
            get { return UnzoomPoint(new Point(ClientSize.Width / 2 - AutoScrollPosition.X, ClientSize.Height / 2 - AutoScrollPosition.Y)); }
        }

        public Graphics Graphics
        {
            get
            {
                var g = CreateGraphics();
                g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
                g.ScaleTransform(Zoom, Zoom);
                return g;
            }
        }

        public Point UnzoomPoint(Point p)
        {
            return new Point((int)(p.X / Zoom), (int)(p.Y / Zoom));
        }

        public void SetToolTip(string text)
        {
            if (EnableToolTip && ToolTip.GetToolTip(this) != text)
                ToolTip.SetToolTip(this, text);
        }

        /// <summary>
        /// This stub ignores ask and empties the canvas at once, where Netron's canvas can first
        /// ask whether to save the current diagram.
        /// </summary>
        public void NewDiagram(bool ask)
        {
            Shapes.Clear();
            Connections.Clear();
            Invalidate();
        }

        public Shape AddShape(Shape shape, Point point)
        {
            if (!AllowAddShape)
                return null;
            shape.Site = this;
            foreach (var connector in shape.Connectors)
                connector.Site = this;
            shape.X = point.X;
            shape.Y = point.Y;
            Shapes.Add(shape);
            Invalidate();
            return shape;
        }

        protected virtual Connection CreateConnection()
        {
            return new Connection(this);
        }

        /// <summary>
        /// Joins two connectors; null when a connector or a listener of OnConnectionAdded refuses.
        /// </summary>
        public Connection AddConnection(Connector from, Connector to)
        {
            var connection = CreateConnection();
            if (!connection.Insert(from, to))
                return null;
            Connections.Add(connection);
            if (OnConnectionAdded != null && !OnConnectionAdded(this, new ConnectionEventArgs(connection)))
            {
                connection.Remove();
                Connections.Remove(connection);
                return null;
            }
            Invalidate();
            return connection;
        }

        public void RemoveConnection(Connection connection)
        {
            connection.Remove();
            Connections.Remove(connection);
            if (OnConnectionRemoved != null)
                OnConnectionRemoved(this, new ConnectionEventArgs(connection));
            Invalidate();
        }

        public void RemoveShape(Shape shape)
        {
            foreach (var connection in shape.Connectors.SelectMany(c => c.Connections).ToList())
                RemoveConnection(connection);
            Shapes.Remove(shape);
            if (OnShapeRemoved != null)
                OnShapeRemoved(this, shape);
            Invalidate();
        }

        protected virtual void AddBaseMenu()
        {
            menuItems.Add(new ToolStripMenuItem("Select all", null, OnSelectAll));
            menuItems.Add(new ToolStripMenuItem("Delete", null, OnDelete));
        }

        protected void OnSelectAll(object sender, EventArgs e)
        {
            foreach (var shape in Shapes.ToList())
                shape.IsSelected = true;
            Invalidate();
        }

        protected void OnDelete(object sender, EventArgs e)
        {
            foreach (var connection in Connections.Where(c => c.IsSelected).ToList())
                RemoveConnection(connection);
            if (AllowDeleteShape)
                foreach (var shape in Shapes.Where(s => s.IsSelected).ToList())
                    RemoveShape(shape);
        }

        protected virtual void CustomDragDrop(DragEventArgs e)
        {
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(typeof(string)) ? DragDropEffects.Copy : DragDropEffects.None;
            base.OnDragOver(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            CustomDragDrop(e);
            base.OnDragDrop(e);
        }

        #region Mouse and keys
        private PointF ToDiagram(MouseEventArgs e)
        {
            return UnzoomPoint(new Point(e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y));
        }

        private Shape ShapeAt(PointF p)
        {
            return Shapes.LastOrDefault(s => s.Rectangle.Contains(p));
        }

        private Connector ConnectorAt(PointF p, Func<Connector, bool> allowed)
        {
            return Shapes.AsEnumerable().Reverse().SelectMany(s => s.Connectors).Where(allowed)
                .FirstOrDefault(c => Math.Abs(c.Point.X - p.X) <= 5 && Math.Abs(c.Point.Y - p.Y) <= 5);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            var p = ToDiagram(e);
            var connector = e.Button == MouseButtons.Left && AllowAddConnection
                ? ConnectorAt(p, c => c.AllowNewConnectionsFrom) : null;
            if (connector != null)
            {
                dragFrom = connector;
                dragPoint = p;
                return;
            }
            var shape = ShapeAt(p);
            var connection = shape == null ? Connections.LastOrDefault(c => c.Hit(p)) : null;
            // A right click on the canvas or on what is selected keeps what is selected, for the menu's
            // items to act on; on a shape or connection not selected it selects that one alone.
            if (e.Button != MouseButtons.Right || (shape != null && !shape.IsSelected) || (connection != null && !connection.IsSelected))
            {
                foreach (var other in Shapes.Where(s => s != shape && s.IsSelected).ToList())
                    other.IsSelected = false;
                foreach (var other in Connections.Where(c => c != connection))
                    other.IsSelected = false;
            }
            if (connection != null)
                connection.IsSelected = true;
            IEnumerable<ToolStripItem> menu = menuItems;
            if (shape != null)
            {
                shape.IsSelected = true;
                DoTrack = true;
                shape.RaiseMouseDown(e);
                if (DoTrack && AllowMoveShape && e.Button == MouseButtons.Left)
                {
                    tracking = shape;
                    lastPoint = p;
                }
                menu = shape.ShapeMenu();
            }
            else if (connection != null)
                menu = connection.ConnectionMenu();
            if (e.Button == MouseButtons.Right && EnableContextMenu && menu != null)
            {
                contextMenu.Items.Clear();
                contextMenu.Items.AddRange(menu.ToArray());
                contextMenu.Show(this, e.Location);
            }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var p = ToDiagram(e);
            if (dragFrom != null)
            {
                dragPoint = p;
                Invalidate();
            }
            else if (tracking != null)
            {
                tracking.X = Math.Max(0, tracking.X + p.X - lastPoint.X);
                tracking.Y = Math.Max(0, tracking.Y + p.Y - lastPoint.Y);
                lastPoint = p;
                Invalidate();
            }
            else
            {
                var shape = ShapeAt(p);
                Cursor = shape == null ? Cursors.Default : shape.GetCursor(p);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var p = ToDiagram(e);
            if (dragFrom != null)
            {
                var to = ConnectorAt(p, c => c.AllowNewConnectionsTo && c != dragFrom);
                var from = dragFrom;
                dragFrom = null;
                if (to != null)
                    AddConnection(from, to);
            }
            else
            {
                var shape = ShapeAt(p);
                if (shape != null)
                    shape.RaiseMouseUp(e);
            }
            tracking = null;
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var shape = Shapes.LastOrDefault(s => s.IsSelected);
            if (shape != null)
                shape.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Delete)
                OnDelete(this, EventArgs.Empty);
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(BackgroundColor);
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            g.ScaleTransform(Zoom, Zoom);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (var connection in Connections)
                connection.Paint(g);
            foreach (var shape in Shapes.ToList())
            {
                shape.Paint(g);
                foreach (var connector in shape.Connectors)
                {
                    var p = connector.Point;
                    g.FillRectangle(Brushes.SteelBlue, p.X - 3, p.Y - 3, 6, 6);
                }
            }
            if (dragFrom != null)
                using (var pen = new Pen(Color.Gray) { DashStyle = DashStyle.Dash })
                    g.DrawLine(pen, dragFrom.Point, dragPoint);
            var size = Shapes.Count == 0 ? Size.Empty
                : new Size((int)(Shapes.Max(s => s.Rectangle.Right) * Zoom) + 20, (int)(Shapes.Max(s => s.Rectangle.Bottom) * Zoom) + 20);
            if (AutoScrollMinSize != size)
                AutoScrollMinSize = size;
        }
    }
}
