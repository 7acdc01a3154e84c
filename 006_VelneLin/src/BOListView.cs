/*
 * Shows the objects of an IBODataSource as a detail-mode ListView. It adds one column per field
 * display style and one BOListViewItem per object. ListChanged rebuilds the items, and
 * FullDisplayStyleChanged rebuilds both the columns and the items. Width changes on BOColumnHeader
 * raise DisplayStyleChanged. The header-tracking methods write column widths back into the display
 * styles. HitTest maps the cursor to a row and a column through ListView window messages, allowing
 * for column reordering.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using VelneLin.Misc;
using System.Collections.Generic;
using System.Collections;
using Iesi.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Drawing;
using VelneLin.NullableControls.Windows;

namespace VelneLin
{
    public class BOListView : ListView, IEnumerable
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

[DllImport("User32.dll")]private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref RECT lParam);
[DllImport("User32.dll")]private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int[] lParam);

/// <summary>
/// Colours given to rows outside the set passed to SetColorForObjects.
/// </summary>
private CellColor defaultColorForObjects = new CellColor(Color.FromKnownColor(KnownColor.ControlText), Color.FromKnownColor(KnownColor.Window));
public CellColor DefaultColorForObjects
{
    get { return defaultColorForObjects; }
    set { defaultColorForObjects = value; }
}

private IBODataSource dataSource;


public BOListView()
{
    View = View.Details;
    AllowColumnReorder = true;
    FullRowSelect = true;
    GridLines = true;
    items = new BOListViewItemCollection(this);
}



public BOListViewItemCollection Items
{
    get { return items; }
    set { items = value; }
}

/// <summary>
/// Handlers are removed from the old source before switching. A null value only detaches and leaves
/// the current rows and columns shown.
/// </summary>
public IBODataSource DataSource
{
    get { return dataSource; }
    set
    {
        if (dataSource != null)
        {
            dataSource.FullDisplayStyleChanged -= new EventHandler(OnDisplayStyleChanged);
            dataSource.ListChanged -= new ListChangedEventHandler(dataSource_ListChanged);
        }

        dataSource = value;
        if (value != null)
        {
            BindDataSource();
            dataSource.FullDisplayStyleChanged += new EventHandler(OnDisplayStyleChanged);
        }
    }
}

/// <summary>
/// Redraw is suspended while columns and then items are rebuilt. ListChanged is removed before it
/// is added, so repeated rebinds keep a single subscription.
/// </summary>
private void BindDataSource()
{
    BeginUpdate();
    ApplyDisplayStyle();
    ResetDataSource();
    dataSource.ListChanged -= new ListChangedEventHandler(dataSource_ListChanged);
    dataSource.ListChanged += new ListChangedEventHandler(dataSource_ListChanged);
    EndUpdate();
}

private void ResetDataSource()
{
    Items.Clear();
    foreach (object item in dataSource)
    {
        Items.Add(new BOListViewItem(item, dataSource.DisplayStyle, 0));
    }
}

/// <summary>
/// A width of zero or less falls back to ten pixels per caption character, so "Name" gets 40. The
/// handler is attached after the width is set, so building the header raises no event.
/// </summary>
private void ApplyDisplayStyle()
{
    Columns.Clear();
    int width;
    BOColumnHeader header;
    foreach (FieldDisplayStyle item in dataSource.DisplayStyle)
    {
        width = item.Width;
        if (width <= 0)
        {
            width = item.Caption.Length * 10;
        }
        header = new BOColumnHeader();
        header.Text = item.Caption;
        header.TextAlign = item.HorizontalAligment;
        header.Width = width;
        header.WidthChanged += new EventHandler(OnWidthChanged);
        Columns.Add(header);
    }
}

private void OnWidthChanged(object sender, EventArgs e)
{
    if (DisplayStyleChanged != null)
        DisplayStyleChanged(sender, e);
}

public event EventHandler DisplayStyleChanged;

/// <summary>
/// Returns the bound object of row i, or null when that row is not a BOListViewItem.
/// </summary>
public object this[int i]
    {
        get {
            return (Items[i] as BOListViewItem)?.Object;
        }
    }


/// <summary>
/// The enumerator fixes the row count when it is created and reads each object live through the
/// indexer.
/// </summary>
public IEnumerator GetEnumerator()
{
    return new BOListViewEnumerator(this);
}

private void OnDisplayStyleChanged(object sender, EventArgs e)
{
    BindDataSource();
}

private BOListViewItemCollection items;
private void InitializeComponent()
{
}


/// <summary>
/// Copies the column's current width into its field display style after notifying listeners.
/// </summary>
private void OnDividerDblClick(int column)
{
    OnWidthChanged(this, new EventArgs());
    dataSource.DisplayStyle[column].Width = Columns[column].Width;
}

protected virtual void OnBeginTrack(int column)
{
}

/// <summary>
/// Copies every column width into the field display style at the same index. This relies on columns
/// being created in display-style order by ApplyDisplayStyle.
/// </summary>
protected virtual void OnEndTrack(int column)
{
    for (int i = 0; i < dataSource.DisplayStyle.Count; i++)
    {
        dataSource.DisplayStyle[i].Width = Columns[i].Width;
    }
    OnWidthChanged(this, new EventArgs());
}

private struct HD_HITTESTINFO
{
    public Point pt;
    public long flags;
    public long iItem;
}
/// <summary>
/// Needs an item under the cursor and at least two columns. With reordering, the column order array
/// maps display positions to column indexes, and LVM_GETSUBITEMRECT gets each subitem's rectangle
/// with top set to the subitem index. Column 0's rectangle is built by hand next to its display
/// neighbour. For order {2,0,1}, position 1 gets left = rects[0].right, and a hit there reports
/// column order[1] = 0. Without reordering, a point left of a subitem's rectangle means column 0.
/// Both edges are inclusive, so a shared border goes to the earlier column.
/// </summary>
private bool HitTest(out int row, out int column)
{
    bool hitted = false;
    row = column = -1;
    RECT rect;

    Point pt = PointToClient(Cursor.Position);
    ListViewItem item = GetItemAt(pt.X, pt.Y);
    if (item != null && Columns.Count > 1)
    {
        if (AllowColumnReorder)
        {
            int[] order = new int[Columns.Count];
            int message = LVM_GETCOLUMNORDERARRAY;
            if (SendMessage(Handle, message, Columns.Count, order) != 0)
            {
                RECT[] rects = new RECT[Columns.Count];
                for (int i = 0; i < Columns.Count; i++)
                {
                    if (order[i] == 0)
                        continue;
                    rects[i].top = order[i];
                    rects[i].left = 0;
                    SendMessage(Handle, LVM_GETSUBITEMRECT, item.Index, ref rects[i]);
                }
                int o;
                for (o = 0; o < order.Length; o++)
                {
                    if (order[o] == 0)
                        break;
                }
                if (o > 0)
                {
                    rects[o].left = rects[o - 1].right;
                    rects[o].right = rects[o].left + Columns[0].Width;
                }
                else
                {
                    rects[0].left = rects[1].left - Columns[0].Width;
                    rects[0].right = rects[1].left;
                }
                for (int  j = 0; j < rects.Length; j++)
                {
                    if (pt.X >= rects[j].left & pt.X <= rects[j].right)
                    {
                        row = item.Index;
                        column = order[j];
                        hitted = true;
                        break;
                    }
                }
            }
        }
        else
        {
            for (int col = 1; col <= Columns.Count - 1; col++)
            {
                rect = new RECT();
                rect.top = col;
                rect.left = 0;
                if (SendMessage(Handle, LVM_GETSUBITEMRECT, item.Index, ref rect) != 0)
                {
                    if (pt.X < rect.left)
                    {
                        row = item.Index;
                        column = 0;
                        hitted = true;
                        break;
                    }
                    if (pt.X >= rect.left & pt.X <= rect.right)
                    {
                        row = item.Index;
                        column = col;
                        hitted = true;
                        break;
                    }
                }
            }
        }
    }
    return hitted;
}

#region LVM Constant Definition

const int LVM_GETCOLUMNORDERARRAY = 4155;
const int LVM_GETSUBITEMRECT = 4152;

#endregion

public const int WM_NOTIFY = 0x004E;

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct NMHDR
{
    public IntPtr hwndFrom;
    public int idFrom;
    public int code;
}

public enum lvHeaderActions
{
    lvHeaderActionClick = 1,
    lvHeaderActionRightClick = 2,
    lvHeaderActionDividerDoubleClick = 3,
    lvHeaderActionResizeBegin = 4,
    lvHeaderActionResizeEnd = 5,
    lvHeaderActionChanging = 6,
    lvHeaderActionChanged = 7,
    lvHeaderActionDragBegin = 8,
    lvHeaderActionDragEnd = 9
};

#region HDN Constant Definition

/// <summary>
/// Header notification codes counted down from HDN_FIRST; each W (Unicode) code sits 20 below its A
/// counterpart.
/// </summary>
const int HDN_FIRST = -300;
const int HDN_ITEMCHANGINGA = HDN_FIRST - 0;
const int HDN_ITEMCHANGINGW = HDN_FIRST - 20;
const int HDN_ITEMCHANGEDA = HDN_FIRST - 1;
const int HDN_ITEMCHANGEDW = HDN_FIRST - 21;
const int HDN_ITEMCLICKA = HDN_FIRST - 2;
const int HDN_ITEMCLICKW = HDN_FIRST - 22;
const int HDN_ITEMDBLCLICKA = HDN_FIRST - 3;
const int HDN_ITEMDBLCLICKW = HDN_FIRST - 23;
const int HDN_DIVIDERDBLCLICKA = HDN_FIRST - 5;
const int HDN_DIVIDERDBLCLICKW = HDN_FIRST - 25;
const int HDN_BEGINTRACKA = HDN_FIRST - 6;
const int HDN_BEGINTRACKW = HDN_FIRST - 26;
const int HDN_ENDTRACKA = HDN_FIRST - 7;
const int HDN_ENDTRACKW = HDN_FIRST - 27;
const int HDN_TRACKA = HDN_FIRST - 8;
const int HDN_TRACKW = HDN_FIRST - 28;
const int HDN_GETDISPINFOA = HDN_FIRST - 9;
const int HDN_GETDISPINFOW = HDN_FIRST - 29;
const int HDN_BEGINDRAG = HDN_FIRST - 10;
const int HDN_ENDDRAG = HDN_FIRST - 11;
const int HDN_FILTERCHANGE = HDN_FIRST - 12;
const int HDN_FILTERBTNCLICK = HDN_FIRST - 13;

#endregion

/// <summary>
/// Every row is recoloured on each call, and rows whose object is not in the set revert to the
/// default colours, so an empty set resets all rows.
/// </summary>
public void SetColorForObjects(ISet<object> set, CellColor color)
{
    foreach (BOListViewItem item in items)
    {
        if (set.Contains(item.Object))
        {
            item.BackColor = color.BackColor;
            item.ForeColor = color.ForeColor;
        }
        else
        {
            item.BackColor = defaultColorForObjects.BackColor;
            item.ForeColor = defaultColorForObjects.ForeColor;
        }
    }
}
/// <summary>
/// Any kind of list change rebuilds all items.
/// </summary>
void dataSource_ListChanged(object sender, ListChangedEventArgs e)
{
    BeginUpdate();
    ResetDataSource();
    EndUpdate();
}
/// <summary>
/// Sums the heights of the first min(count, Items.Count) rows. For each missing row it then adds h
/// divided by the rows counted so far, which is the running average. Three 17-pixel rows with count
/// 5 give 51, then 68, then 85, plus 4 for the border. With no items, or with count of zero or
/// less, the height becomes 4.
/// </summary>
public void SetHeightByRowCount(int count)
{
    int h = 0;
    int RowCountToDefine = count - Items.Count < 0 ?
                            count : Items.Count;
    for (int i = 0; i < RowCountToDefine; i++)
    {
        h += Items[i].Bounds.Height;
    }
    if (RowCountToDefine > 0)
    {
        for (int j = 0; j < count - RowCountToDefine; j++)
        {
            h += h / (RowCountToDefine + j);
        }
    }
    Height = h + 4;
}
}
internal class BOListViewEnumerator : IEnumerator
{
    public BOListView view;
    public BOListViewEnumerator(BOListView view)
    {
        this.view = view;
        count = view.Items.Count;
        Reset();
    }

    private int i;
    private int count;
    #region IEnumerator Members

    /// <summary>
    /// Reports false once the index passes the count taken at construction, even if rows were added
    /// since.
    /// </summary>
    public bool MoveNext()
    {
        i++;
        if (i >= count)
            return false;

        return true;
    }

    public object Current
    {
        get { return view[i]; }
    }

    public void Reset()
    {
        i = -1;
    }

    #endregion

}
/// <summary>
/// Hides ColumnHeader.Width, so WidthChanged fires only for assignments made through a
/// BOColumnHeader reference. Native user resizing and assignments through a ColumnHeader reference
/// bypass this setter.
/// </summary>
public class BOColumnHeader : ColumnHeader
{
    public int Width
    {
        get { return base.Width; }
        set {
            base.Width = value;
            WidthChanged?.Invoke(this, new EventArgs());
        }
    }

    public event EventHandler WidthChanged;
}
}
