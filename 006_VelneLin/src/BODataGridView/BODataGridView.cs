using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VelneLin.BODataGridView
{
    /// <summary>
    /// Grid bound to an IBODataSource. One column per entry of the source's display style, named
    /// after the field, of the kind its CellStyle asks for; cells take the colours of the style's
    /// colorer. With CheckBoxes a check column follows them, whose marks belong to the objects,
    /// so they survive sorting.
    /// </summary>
    public class BODataGridView : DataGridView
    {
        private readonly HashSet<object> checkedObjects = new HashSet<object>();
        private DataGridViewCheckBoxColumn checkColumn;
        private bool checkBoxes;

        public BODataGridView()
        {
            AutoGenerateColumns = false;
        }

        public event ButtonStateChanged CheckStateChanged;

        public bool SelectRowOnClick { get; set; }

        /// <summary>
        /// Shows a check column after the fields. Its values are kept here, so the grid runs in
        /// virtual mode.
        /// </summary>
        public bool CheckBoxes
        {
            get { return checkBoxes; }
            set
            {
                checkBoxes = value;
                if (value)
                    VirtualMode = true;
                if (DataSource != null)
                    Bind(DataSource);
            }
        }

        /// <summary>
        /// Assigning a source builds the columns from its display style; null unbinds and removes
        /// them. Check marks are cleared.
        /// </summary>
        public new IBODataSource DataSource
        {
            get { return base.DataSource as IBODataSource; }
            set
            {
                IBODataSource old = DataSource;
                if (old != null)
                {
                    old.FullDisplayStyleChanged -= OnFullDisplayStyleChanged;
                    old.PartialDisplayStyleChanged -= OnPartialDisplayStyleChanged;
                }
                checkedObjects.Clear();
                if (value == null)
                {
                    base.DataSource = null;
                    Columns.Clear();
                    checkColumn = null;
                    return;
                }
                Bind(value);
                value.FullDisplayStyleChanged += OnFullDisplayStyleChanged;
                value.PartialDisplayStyleChanged += OnPartialDisplayStyleChanged;
            }
        }

        private void Bind(IBODataSource source)
        {
            base.DataSource = null;
            Columns.Clear();
            checkColumn = null;
            foreach (FieldDisplayStyle field in source.DisplayStyle)
            {
                Columns.Add(CreateColumn(field, source.ObjectType));
            }
            if (checkBoxes)
            {
                // Added last, so column i is still display style entry i.
                checkColumn = new DataGridViewCheckBoxColumn { Name = "BODataGridViewCheck", HeaderText = "", Width = 24 };
                Columns.Add(checkColumn);
            }
            base.DataSource = source;
        }

        private static DataGridViewColumn CreateColumn(FieldDisplayStyle field, Type objectType)
        {
            DataGridViewColumn column;
            switch (field.CellStyle)
            {
                case CellStyle.Dictionary:
                case CellStyle.DictionaryItems:
                    ComboBoxColumn comboBoxColumn = new ComboBoxColumn(field.DropDownStyle);
                    if (field.DisplayMember != null)
                        comboBoxColumn.DisplayMember = field.DisplayMember;
                    if (field.ValueMember != null)
                        comboBoxColumn.ValueMember = field.ValueMember;
                    comboBoxColumn.DataSource = field.GetDictionaryValues(objectType);
                    column = comboBoxColumn;
                    break;
                case CellStyle.CheckBox:
                    column = new DataGridViewCheckBoxColumn();
                    break;
                case CellStyle.Progress:
                    column = new DataGridViewProgressColumn();
                    break;
                case CellStyle.Calendar:
                    column = new DataGridViewColumn(new CalendarCell());
                    break;
                default:
                    DataGridViewTextBoxColumn textBoxColumn = new DataGridViewTextBoxColumn();
                    if (field.MaxInputLength > 0)
                        textBoxColumn.MaxInputLength = field.MaxInputLength;
                    column = textBoxColumn;
                    break;
            }
            column.Name = field.Name;
            column.DataPropertyName = field.Name;
            ApplyField(column, field);
            column.ToolTipText = field.HeaderToolTip ?? string.Empty;
            return column;
        }

        private static void ApplyField(DataGridViewColumn column, FieldDisplayStyle field)
        {
            column.HeaderText = field.Caption;
            column.ReadOnly = field.ReadOnly;
            int width = field.Width;
            if (width > 0)
                column.Width = width;
        }

        private void OnFullDisplayStyleChanged(object sender, EventArgs e)
        {
            Bind(DataSource);
        }

        private void OnPartialDisplayStyleChanged(object sender, EventArgs e)
        {
            foreach (FieldDisplayStyle field in DataSource.DisplayStyle)
            {
                DataGridViewColumn column = Columns[field.Name];
                if (column != null)
                    ApplyField(column, field);
            }
            Invalidate();
        }

        private bool IsDataRow(int rowIndex)
        {
            return DataSource != null && rowIndex >= 0 && rowIndex < DataSource.Count;
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (IsDataRow(e.RowIndex) && Columns[e.ColumnIndex] != checkColumn)
            {
                FieldDisplayStyle field = DataSource.DisplayStyle[Columns[e.ColumnIndex].Name];
                BOBrushes brushes = field.GetBrushes(DataSource[e.RowIndex]);
                if (brushes != null)
                {
                    if (brushes.BackBrush != null)
                        e.CellStyle.BackColor = brushes.BackBrush.Color;
                    if (brushes.ForeBrush != null)
                        e.CellStyle.ForeColor = brushes.ForeBrush.Color;
                }
            }
            base.OnCellFormatting(e);
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            if (SelectRowOnClick && e.RowIndex >= 0)
                Rows[e.RowIndex].Selected = true;
            base.OnCellClick(e);
        }

        /// <summary>
        /// As .NET's grid: a right click on a selected cell or row keeps the selection for its menu, and a click
        /// with Ctrl adds the cell (or row) to it or takes it away. Mono's bound grid first selects the clicked one
        /// alone. The cell's mouse down is raised as ever.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            DataGridViewCell cell = hit.RowIndex >= 0 && hit.ColumnIndex >= 0 ? this[hit.ColumnIndex, hit.RowIndex] : null;
            bool toggle = e.Button == MouseButtons.Left && ModifierKeys == Keys.Control && MultiSelect;
            if (cell == null || !toggle && (e.Button != MouseButtons.Right || !cell.Selected))
            {
                base.OnMouseDown(e);
                return;
            }
            if (toggle && SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                cell.OwningRow.Selected = !cell.OwningRow.Selected;
            else if (toggle)
                cell.Selected = !cell.Selected;
            var bounds = GetCellDisplayRectangle(hit.ColumnIndex, hit.RowIndex, false);
            OnCellMouseDown(new DataGridViewCellMouseEventArgs(hit.ColumnIndex, hit.RowIndex, e.X - bounds.X, e.Y - bounds.Y, e));
        }

        #region Check boxes

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            if (checkColumn != null && e.ColumnIndex == checkColumn.Index && IsDataRow(e.RowIndex))
                e.Value = checkedObjects.Contains(DataSource[e.RowIndex]);
            base.OnCellValueNeeded(e);
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            if (checkColumn != null && e.ColumnIndex == checkColumn.Index && IsDataRow(e.RowIndex))
                SetCheckState(DataSource[e.RowIndex], true.Equals(e.Value) ? ButtonState.Checked : ButtonState.Normal);
            base.OnCellValuePushed(e);
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            // A click on a check box is committed at once, so CheckStateChanged follows the click.
            if (checkColumn != null && e.ColumnIndex == checkColumn.Index)
                CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void SetCheckState(object obj, ButtonState state)
        {
            if (state == ButtonState.Checked)
                checkedObjects.Add(obj);
            else
                checkedObjects.Remove(obj);
            if (CheckStateChanged != null)
                CheckStateChanged(this, new ButtonStateEventArgs(obj, state));
        }

        /// <summary>
        /// Checks (ButtonState.Checked) or unchecks (any other state) each object, raising
        /// CheckStateChanged for each.
        /// </summary>
        public void SetCheckState(IEnumerable objects, ButtonState state)
        {
            foreach (object obj in objects)
            {
                SetCheckState(obj, state == ButtonState.Checked ? ButtonState.Checked : ButtonState.Normal);
            }
            Invalidate();
        }

        public IList<T> GetCheckedObjects<T>()
        {
            return GetObjects<T>(true);
        }

        public IList<T> GetUncheckedObjects<T>()
        {
            return GetObjects<T>(false);
        }

        /// <summary>
        /// In grid order.
        /// </summary>
        private IList<T> GetObjects<T>(bool isChecked)
        {
            List<T> result = new List<T>();
            if (DataSource != null)
            {
                foreach (object obj in DataSource)
                {
                    if (checkedObjects.Contains(obj) == isChecked)
                        result.Add((T) obj);
                }
            }
            return result;
        }

        #endregion

        #region Selection

        /// <summary>
        /// The objects of every row that has a selected cell, in grid order.
        /// </summary>
        public IList SelectedItems()
        {
            SortedSet<int> rows = new SortedSet<int>();
            foreach (DataGridViewCell cell in SelectedCells)
            {
                rows.Add(cell.RowIndex);
            }
            ArrayList result = new ArrayList();
            foreach (int row in rows)
            {
                if (IsDataRow(row))
                    result.Add(DataSource[row]);
            }
            return result;
        }

        public IList<T> SelectedItems<T>()
        {
            List<T> result = new List<T>();
            foreach (object obj in SelectedItems())
            {
                result.Add((T) obj);
            }
            return result;
        }

        /// <summary>
        /// The first selected object, or default(T) when nothing is selected.
        /// </summary>
        public T SelectedItem<T>()
        {
            IList<T> items = SelectedItems<T>();
            return items.Count > 0 ? items[0] : default(T);
        }

        #endregion

        /// <summary>
        /// Sizes the columns by mode, then widens the last shown column to the grid's right edge.
        /// </summary>
        public void AutoResizeColumnsLastColumnFill(DataGridViewAutoSizeColumnsMode mode)
        {
            AutoResizeColumns(mode);
            DataGridViewColumn last = null;
            int used = RowHeadersVisible ? RowHeadersWidth : 0;
            foreach (DataGridViewColumn column in Columns)
            {
                if (!column.Visible)
                    continue;
                used += column.Width;
                if (last == null || column.DisplayIndex > last.DisplayIndex)
                    last = column;
            }
            int free = ClientSize.Width - used - 2;
            if (last != null && free > 0)
                last.Width += free;
        }
    }
}
