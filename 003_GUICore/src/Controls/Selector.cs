/*
 * Selector<T> is a two-list picker: the AllObjects and SelectedObjects setters store their lists
 * and call refresh, and the buttons and double-clicks call move, which changes only
 * selectedObjects and then calls refresh. refresh rebuilds both grids, showing on the left the
 * objects not selected and on the right the selected ones, both passed through Sort. refresh does
 * nothing until both display styles are set, and setting a style does not refresh. Set both styles
 * before AllObjects or SelectedObjects, or the grids stay empty until the next move.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Controls
{
    /// <summary>
    /// Picks a subset of objects: all objects not chosen on the left, the chosen ones on the right,
    /// moved across with the buttons or a double-click. Objects are matched by Equals.
    /// </summary>
    public class Selector<T> : UserControl
    {
        private readonly Label allLabel = new Label { Dock = DockStyle.Top, Height = 18 };
        private readonly Label selectedLabel = new Label { Dock = DockStyle.Top, Height = 18 };
        private readonly BODataGridView allGrid = newGrid();
        private readonly BODataGridView selectedGrid = newGrid();
        private IList<T> allObjects = new List<T>();
        private List<T> selectedObjects = new List<T>();

        public Selector()
        {
            var addButton = new Button { Text = ">", Width = 30 };
            var removeButton = new Button { Text = "<", Width = 30 };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(0, 60, 0, 0) };
            buttons.Controls.AddRange(new Control[] { addButton, removeButton });
            var left = new Panel { Dock = DockStyle.Fill };
            // The grid is added before its label, so the label docks first and takes the top
            // strip, and the grid fills what remains.
            left.Controls.Add(allGrid);
            left.Controls.Add(allLabel);
            var right = new Panel { Dock = DockStyle.Fill };
            right.Controls.Add(selectedGrid);
            right.Controls.Add(selectedLabel);
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            // The middle column is a fixed 40 px for the 30 px wide buttons, and the two lists
            // share the rest equally.
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            table.Controls.Add(left, 0, 0);
            table.Controls.Add(buttons, 1, 0);
            table.Controls.Add(right, 2, 0);
            Controls.Add(table);
            addButton.Click += delegate { move(allGrid.SelectedItems<T>(), true); };
            removeButton.Click += delegate { move(selectedGrid.SelectedItems<T>(), false); };
            // A double-click on the header row gives a RowIndex of -1, which is skipped so that
            // only data rows move items.
            allGrid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) move(allGrid.SelectedItems<T>(), true); };
            selectedGrid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) move(selectedGrid.SelectedItems<T>(), false); };
            // The default Sort is the identity, so the lists keep the order they were given.
            // refresh calls Sort without a check, so it must stay non-null.
            Sort = s => s;
        }

        private static BODataGridView newGrid()
        {
            return new BODataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
                                        SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        }

        public string AllObjectsTitle
        {
            get { return allLabel.Text; }
            set { allLabel.Text = value; }
        }

        public string SelectedObjectsTitle
        {
            get { return selectedLabel.Text; }
            set { selectedLabel.Text = value; }
        }

        public ClassDisplayStyle AllObjectsDisplayStyle { get; set; }

        public ClassDisplayStyle SelectedObjectsDisplayStyle { get; set; }

        /// <summary>
        /// Orders both lists.
        /// </summary>
        public Func<IEnumerable<T>, IEnumerable<T>> Sort { get; set; }

        public IList<T> AllObjects
        {
            get { return allObjects; }
            set
            {
                // A null list becomes an empty one. The caller's list is kept by reference, so its
                // later changes appear on the next refresh.
                allObjects = value ?? new List<T>();
                refresh();
            }
        }

        public IList<T> SelectedObjects
        {
            // Both the getter and the setter copy the list, so a caller never changes the
            // selection without refresh running.
            get { return new List<T>(selectedObjects); }
            set
            {
                selectedObjects = value == null ? new List<T>() : new List<T>(value);
                refresh();
            }
        }

        /// <summary>
        /// Adding skips items already selected, judged by Equals. For example, with [a] selected,
        /// moving [a, b] in gives [a, b]. Removing drops the first equal item.
        /// </summary>
        private void move(IList<T> items, bool select)
        {
            foreach (var item in items)
            {
                if (select && !selectedObjects.Contains(item))
                    selectedObjects.Add(item);
                if (!select)
                    selectedObjects.Remove(item);
            }
            refresh();
        }

        private void refresh()
        {
            if (AllObjectsDisplayStyle == null || SelectedObjectsDisplayStyle == null)
                return;
            // The left list is allObjects minus the selected ones. For example, all [a, b, c] with
            // [b] selected shows [a, c] on the left and [b] on the right. A selected object
            // missing from allObjects appears only on the right.
            allGrid.DataSource = new BODataSource<T>(Sort(allObjects.Where(o => !selectedObjects.Contains(o))).ToList(), AllObjectsDisplayStyle);
            selectedGrid.DataSource = new BODataSource<T>(Sort(selectedObjects).ToList(), SelectedObjectsDisplayStyle);
            allGrid.AutoResizeColumnsLastColumnFill(DataGridViewAutoSizeColumnsMode.AllCells);
            selectedGrid.AutoResizeColumnsLastColumnFill(DataGridViewAutoSizeColumnsMode.AllCells);
        }
    }
}
