/*
 * Link between query designer connectors that carries a join type, inner by default. The context
 * menu switches between left outer ("soft") and inner ("hard"). Each change raises JoinTypeChanged
 * and redraws the line. Insert refuses a new property-to-class link when the target class already
 * has a left outer connection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.QueryDesigner;
using Netron.GraphLib;
using Netron.GraphLib.Interfaces;
using ConnectionEnd = Netron.GraphLib.ConnectionEnd;

namespace GUI.Core.QueryDesigner.Windows.UI
{
    public class QDConnection : Connection
    {
        public QDConnection(IGraphSite site)
            : base(site)
        {
            // Applies the default inner join style (a black line ending in a filled triangle)
            // before any change.
            UpdateConnectionColor();
        }

        public override ToolStripMenuItem[] ConnectionMenu()
        {
            var menu = new List<ToolStripMenuItem>();
            // The left outer item needs a class connector target that holds exactly one
            // connection.
            if (To is QDClassConnector && ((QDClassConnector)To).ConnectionsCount == 1)
            {
                menu.Add(new ToolStripMenuItem("Мягкое соединение", null, (sender, e) => { JoinType = JoinType.LeftOuterJoin; }) { Checked = (JoinType == JoinType.LeftOuterJoin) });
            }
            // Hides the inner item when the source is a list property. A list property linked to a
            // class with two connections therefore gets an empty menu.
            if (!(From is QDPropertyConnector) || !(((QDPropertyConnector)From).Property.Property is ListPropertyMetadata))
            {
                menu.Add(new ToolStripMenuItem("Жесткое соединение", null, (sender, e) => { JoinType = JoinType.InnerJoin; }) { Checked = (JoinType == JoinType.InnerJoin) });
            }
            return menu.ToArray();
        }

        private JoinType joinType = JoinType.InnerJoin;

        public JoinType JoinType
        {
            get { return joinType; }
            set
            {
                // Setting the current value again fires no event and does no redraw.
                if (joinType != value)
                {
                    joinType = value;
                    OnJoinTypeChanged(this, EventArgs.Empty);
                    UpdateConnectionColor();
                }
            }
        }

        public event EventHandler JoinTypeChanged;

        private void OnJoinTypeChanged(QDConnection connection, EventArgs e)
        {
            if (JoinTypeChanged != null)
            {
                JoinTypeChanged(connection, e);
            }
        }

        public override bool Insert(Connector from, Connector to)
        {
            if (to is QDClassConnector && from is QDPropertyConnector)
            {
                QDClassConnector young = (QDClassConnector)to;
                // The cast assumes every connection on the class connector is a QDConnection.
                foreach (QDConnection connection in young.Connections)
                {
                    // One left outer link blocks any further link to that class; the base insert
                    // is skipped and false is returned.
                    if (connection.JoinType == JoinType.LeftOuterJoin)
                    {
                        System.Windows.Forms.MessageBox.Show("При использовании мягкого соединения допустимо только одно соединение!");
                        return false;
                    }
                }
            }
            return base.Insert(from, to);
        }

        private void UpdateConnectionColor()
        {
            // Left outer links are drawn blue with no arrowhead, so the two join types look
            // different.
            LineEnd = (JoinType == JoinType.LeftOuterJoin) ? ConnectionEnd.None : ConnectionEnd.FilledTriangle;
            LineColor = (JoinType == JoinType.LeftOuterJoin) ? System.Drawing.Color.Blue : Color.Black;
        }
    }
}
