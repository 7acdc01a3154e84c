/*
 * Extends a Netron graph canvas into a query diagram, where links between shape property
 * connectors become join conditions. Every edit that can change the query ends in one
 * parameterless QueryChanged event. The constructor subscribes to the base events for shape
 * removal, diagram opening and connection add and remove. AddShape, those handlers and
 * JoinTypeChanged on each QDConnection all call shape_QueryChanged. Shapes added through AddShape
 * get decreasing ZOrder values from a shared counter, which BringToFront reorders.
 * CreateConnection makes new links QDConnection objects, and ConnectionExpression and the
 * connection handlers cast to that type.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Netron.GraphLib;
using Netron.GraphLib.UI;
using GUI.Core.QueryDesigner.Filter.Expressions;
using GUI.Core.QueryDesigner.Windows.UI;
using System.IO;
using Contracts.QueryDesigner;

namespace GUI.Core.QueryDesigner.Windows
{
    public class QDGraphControl : GraphControl
    {
        public QDGraphControl()
        {
            // Both delays are in milliseconds, so a tooltip appears only after the pointer rests
            // for five seconds.
            this.ToolTip.AutomaticDelay = 5000;
            this.ToolTip.InitialDelay = 5000;
            OnShapeRemoved += new ShapeInfo(QDGraphControl_OnShapeRemoved);
            OnDiagramOpened += new Netron.GraphLib.FileInfo(QDGraphControl_OnDiagramOpened);
            OnConnectionAdded +=new ConnectionInfo(QDGraphControl_OnConnectionAdded);
            OnConnectionRemoved += new ConnectionInfo(QDGraphControl_OnConnectionRemoved);
        }

        #region Overriden methods
        protected override void CustomDragDrop(DragEventArgs e)
        {

           
        }

        #endregion

        /// <summary>
        /// Builds one equality for each QDConnection whose JoinType is not None and whose source
        /// property type is not a component. Each equality sets the property, by name and qualified
        /// by its owner's alias, equal to the alias of the target shape. All equalities are joined
        /// with AND, and with no such links the list is empty. The foreach casts every connection
        /// to QDConnection and its ends to the two connector types, so any other connection kind
        /// throws InvalidCastException.
        /// </summary>
        public IFilterExpression ConnectionExpression
        {
            get
            {
                IList list = new System.Collections.ArrayList();
                foreach (QDConnection connection in Connections)
                {
                    if (connection.JoinType != JoinType.None)
                    {
                        ClassProperty prop = ((QDPropertyConnector)connection.From).Property;
                        if (!prop.Property.PropertyType.IsComponent)
                        {
                            IFilterExpression expression = new TwoOperandExpression("=", new OperandField(prop.Property.Name,
                                prop.Owner.Alias), new OperandObject(((QDClassConnector)connection.To).Shape.Alias));
                            list.Add(expression);
                        }
                    }
                }
                return new AndListExpression(list);
            }
        }

        /// <summary>
        /// Fills menuItems with a select-all entry and a delete-selected entry, separated by a
        /// line.
        /// </summary>
        protected override void AddBaseMenu()
        {
            menuItems.Add(new ToolStripMenuItem("Выбрать все объекты", null,  new EventHandler(OnSelectAll)) );
            menuItems.Add(new ToolStripSeparator());
            menuItems.Add(new ToolStripMenuItem("Удалить выбранные объекты", null,  new EventHandler(OnDelete)) );
            
        }

        /// <summary>
        /// Next ZOrder to hand out; starts at -1 and drops by one per AddShape, so newer shapes
        /// hold lower values.
        /// </summary>
        int zOrder = -1;
        public int ZOrder
        {
            get { return zOrder; }
            set { zOrder = value; }
        }
        public void AddShape(ValvalixObjectShape shape)
        {
            // Places each new shape further down and right of Center: with zOrder at -1 the offset
            // is +10 on each axis, the next shape gets +20, and so on.
            AddShape(shape, new Point(Convert.ToInt32(Center.X - zOrder*10), Convert.ToInt32(Center.Y - zOrder*10)));
            
        }

        public void AddShape(ValvalixObjectShape shape, Point point)
        {
            // Post-decrement: the shape takes the current value and the counter moves one lower
            // for the next shape.
            shape.ZOrder = zOrder--;
          
           
            base.AddShape(shape, point);
            shape.QueryChanged += new EventHandler(shape_QueryChanged);
            // Raised at once, because adding a shape counts as a query change before the shape
            // reports any change itself.
            shape_QueryChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gives shape the lowest ZOrder, -Shapes.Count, and moves every shape at or below its old
        /// value up by one. With A=-1, B=-2 and C=-3, bringing A forward gives B=-1, C=-2 and A=-3,
        /// and the descending sort puts A last in Shapes. The local zOrder hides the field, so the
        /// field is not changed.
        /// </summary>
        public void BringToFront(Shape shape)
        {
            
            int shapeZOrder = shape.ZOrder;
            int zOrder = -Shapes.Count;
            foreach (Shape s in Shapes)
            {
                if (s.ZOrder <= shapeZOrder)
                {
                    s.ZOrder = s.ZOrder+1;
                }
            }
            shape.ZOrder = zOrder;
            Shapes.Sort("ZOrder", SortDirection.DESCENDING);
        }

        void QDGraphControl_OnShapeRemoved(object sender, Shape shape)
        {
            if (shape != null && shape is ValvalixObjectShape)
            {
                ValvalixObjectShape sh = (ValvalixObjectShape) shape;
                // Removing a handler through a new delegate works because delegates compare by
                // target and method. The query change is then raised because the diagram has
                // changed.
                sh.QueryChanged -= new EventHandler(shape_QueryChanged);
                shape_QueryChanged(this, EventArgs.Empty);
            }
            
        }

        void shape_QueryChanged(object sender, EventArgs e)
        {
            // Every diagram change passes through here; nothing happens when no listener is
            // attached.
            if (QueryChanged != null)
            {
                QueryChanged();
            }

        }

        public event System.Action QueryChanged;


        /// <summary>
        /// Hooks each loaded ValvalixObjectShape, and each QDConnection in its Connections, to the
        /// same handlers that AddShape and the connection-added handler attach. This handler raises
        /// no QueryChanged itself.
        /// </summary>
        void QDGraphControl_OnDiagramOpened(object sender, System.IO.FileInfo info)
        {
            foreach (Shape shape in Shapes)
            {
                if (shape != null && shape is ValvalixObjectShape)
                {
                    ValvalixObjectShape sh = (ValvalixObjectShape)shape;
                    sh.QueryChanged += new EventHandler(shape_QueryChanged);
                    foreach (Connection connection in sh.Connections)
                    {
                        if (connection != null && connection is QDConnection)
                        {
                            QDConnection qdConnection = (QDConnection) connection;
                            qdConnection.JoinTypeChanged += new EventHandler(result_JoinTypeChanged);
                        }
                    }
                }
            }
        }

        bool QDGraphControl_OnConnectionAdded(object sender, ConnectionEventArgs e)
        {
            // A link between two connectors of the same shape returns false and registers nothing.
            if (e.From.BelongsTo == e.To.BelongsTo)
            {
                return false;
            }
            QDPropertyConnector connect = e.From as QDPropertyConnector;
            if (connect != null)
            {
                // Records the link on the owner of the source property; the removal handler takes
                // it out again.
                connect.Property.Owner.Connections.Add(e.Connection);
            }
            
           
            QDConnection connection = e.Connection as QDConnection;
            if (connection != null)
            {
                connection.JoinTypeChanged += new EventHandler(result_JoinTypeChanged);
            }
            shape_QueryChanged(sender, e);
            return true;
        }

        bool QDGraphControl_OnConnectionRemoved(object sender, ConnectionEventArgs e)
        {
            QDPropertyConnector connect = e.From as QDPropertyConnector;
            if (connect != null && connect.Property.Owner.Connections.Contains(e.Connection))
            {
                // Mirrors the add handler, so the owner's list loses the link together with the
                // canvas.
                connect.Property.Owner.Connections.Remove(e.Connection);
            }
            QDConnection connection = e.Connection as QDConnection;
            if (connection != null)
            {
                connection.JoinTypeChanged -= new EventHandler(result_JoinTypeChanged);
            }
            shape_QueryChanged(sender, e);
            return false;
        }

        protected override Connection CreateConnection()
        {
            // New links are QDConnection objects bound to this control, which the casts elsewhere
            // in this class rely on.
            return new QDConnection(this);
        }

        void result_JoinTypeChanged(object sender, EventArgs e)
        {
             // A changed join type changes what ConnectionExpression yields, so it is reported as
             // a query change.
             shape_QueryChanged(sender, e);
        }
      

    }
}
