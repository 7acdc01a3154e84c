/*
 * Binds the legacy DataGrid to an IBODataSource and adds cell kinds the grid lacks. Assigning
 * DataSource rebuilds the single table style from the source. For each Dictionary field it also
 * creates a hidden NullableComboBox, and it records each CheckBox field for painting. OnPaint
 * moves the current column's combo box over the current cell and draws check boxes over visible
 * check-box cells. Mouse and cell-change handlers toggle check-box values and write combo
 * selections back into the cell. Most members read TableStyles[0] or DataSource, so they expect a
 * source to have been assigned.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;

using VelneLin.NullableControls.Windows;

namespace VelneLin
{
	[DefaultProperty("ItemType")]
	public class BODataGrid : DataGrid
	{
		/// <summary>
		/// Source text for Version; only its first run of digits is used.
		/// </summary>
		private const string rev_number = "$Revision: 397 $";

		/// <summary>
		/// Returns the first run of digits found in rev_number, and throws InvalidCastException
		/// when there is none.
		/// </summary>
		public static string Version
		{
			get
			{
				Regex pattern = new Regex(@"(\d+)");
				Match matcher = pattern.Match(rev_number);
				if (!matcher.Success)
					throw new InvalidCastException("Invalid revision number");
				return matcher.Captures[0].Value;
			}
		}

		/// <summary>
		/// The getter yields null when the base data source is not an IBODataSource. A null value
		/// clears the base source and leaves the combo boxes and check-box list from the previous
		/// source in place.
		/// </summary>
		public IBODataSource DataSource
		{
			get { return base.DataSource as IBODataSource; }
			set
			{
				Focus ();
				if (value == null)
				{
					base.DataSource = null;
					return;
				}
				AssignBODataSource(value);
			}
		}

		/// <summary>
		/// Maps a field name to the hidden combo box that edits that Dictionary column; filled in
		/// AssignBODataSource.
		/// </summary>
		private Hashtable comboBoxList = new Hashtable();
		/// <summary>
		/// Check-box field styles that OnPaint draws over; null until a source is assigned.
		/// </summary>
		private FieldDisplayStyle[] checkBoxStyles = null;
		private System.ComponentModel.Container components;

		/// <summary>
		/// The object in the current row, read through the data source indexer.
		/// </summary>
		private object SelectedItem
		{
			get { return DataSource[CurrentRowIndex]; }
		}

		private bool selectRowOnClick;
		/// <summary>
		/// Non-public DataGrid instance method found by reflection; ColumnsAutoSize calls it with a
		/// column index.
		/// </summary>
		private static MethodInfo methodInfo = typeof(DataGrid).GetMethod("ColAutoResize", BindingFlags.NonPublic | BindingFlags.Instance);

		public BODataGrid ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// Auto-sizes each column of the first table style through the reflected method. It then
		/// copies the resulting width into the matching field display style, so the source keeps
		/// the sized widths.
		/// </summary>
		public void ColumnsAutoSize ()
		{
			for (int i = 0; i < TableStyles [0].GridColumnStyles.Count; i++)
			{
				methodInfo.Invoke (this, new object[] { i });
				DataSource.DisplayStyle [i].Width = TableStyles [0].GridColumnStyles [i].Width;
			}
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
				components.Dispose ();
			foreach (NullableComboBox item in comboBoxList.Values)
			{
				item.Dispose ();
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// BeginInit/EndInit bracket the rebuild. Removing the handler before adding it keeps one
		/// subscription when the same source is assigned again. Hashtable.Add throws on a duplicate
		/// key, so Dictionary fields need distinct names. New combo boxes start invisible with zero
		/// width, and OnPaint or CheckComboBoxStatus shows them later.
		/// </summary>
		private void AssignBODataSource (IBODataSource value)
		{
			BeginInit ();
			base.DataSource = value;
			value.FullDisplayStyleChanged -= new EventHandler (OnDisplayStyleChanged);
			value.FullDisplayStyleChanged += new EventHandler (OnDisplayStyleChanged);
			if (BindingContext != null)
			{
				BindingContext [value].PositionChanged += new EventHandler (BODataGrid_PositionChanged);
			}

			TableStyles.Clear ();
			TableStyles.Add (value.GetDataGridStyle ());

			comboBoxList.Clear ();
			ArrayList columns = new ArrayList ();

			NullableComboBox comboBox;
			foreach (FieldDisplayStyle item in DataSource.DisplayStyle)
			{
				switch (item.CellStyle)
				{
					case CellStyle.Dictionary:
						comboBox = new NullableComboBox ();
						comboBox.IsNullable = true;
						if (item.DisplayMember != null)
						{
							comboBox.DisplayMember = item.DisplayMember;
						}
						comboBox.DataSource = item.GetDictionaryValues (DataSource.ObjectType);
						comboBox.Width = 0;
						comboBox.Visible = false;
						comboBoxList.Add (item.Name, comboBox);
						comboBox.SelectedIndexChanged += new EventHandler (box_SelectedIndexChanged);
						Controls.Add (comboBox);
						break;
					case CellStyle.CheckBox:
						columns.Add (item);
						break;
				}
			}
			checkBoxStyles = (FieldDisplayStyle[]) columns.ToArray (typeof (FieldDisplayStyle));
			EndInit ();
		}

		/// <summary>
		/// Hides every combo box and replaces the table style with a fresh one from the source. The
		/// combo boxes and check-box list are not rebuilt here.
		/// </summary>
		void OnDisplayStyleChanged (object sender, EventArgs e)
		{
			foreach (NullableComboBox item in comboBoxList.Values)
			{
				item.Visible = false;
				item.Width = 0;
			}

			TableStyles.Clear ();
			TableStyles.Add (DataSource.GetDataGridStyle ());

		}

		/// <summary>
		/// Returns null when no table style has been set yet.
		/// </summary>
		public string GetDisplayStyleString ()
		{
			if (TableStyles.Count != 0)
                            return GenerateStyleString(TableStyles[0]);
			return null;
		}

		/// <summary>
		/// Joins one entry per column with "#". Two plain columns give "A:Width = 50; Caption = A;
		/// ReadOnly = False#B:Width = 80; Caption = B; ReadOnly = True". A "; Color = ..." part is
		/// appended only when the field's ColorProperty is non-null.
		/// </summary>
		private String GenerateStyleString (DataGridTableStyle style)
		{
                    StringBuilder sb = new StringBuilder();

			foreach (DataGridColumnStyle col in style.GridColumnStyles)
			{
				if (sb.Length != 0)
				{
					sb.Append ("#");
				}
				sb.Append (col.MappingName);
				sb.Append (':');
				sb.Append (String.Format ("Width = {0}", col.Width));
				sb.Append ("; ");
				sb.Append (String.Format ("Caption = {0}", col.HeaderText));
				sb.Append ("; ");
				sb.Append (String.Format ("ReadOnly = {0}", col.ReadOnly));
				string color = DataSource.DisplayStyle [col.MappingName].ColorProperty;
				if (color != null)
				{
					sb.Append ("; ");
					sb.Append (String.Format ("Color = {0}", color));
				}
			}
			return sb.ToString ();
		}

		protected override void OnPaint (PaintEventArgs pe)
		{
			// The grid paints first, so the check boxes drawn below stay on top of it.
			base.OnPaint (pe);
			if ((DataSource != null) && (DataSource.DisplayStyle != null))
			{
				// A combo box is shown only when the top-left corner of the current cell hit-tests
				// to a real cell, which keeps it hidden when that cell is scrolled out of view.
				if (DataSource.DisplayStyle [CurrentCell.ColumnNumber].CellStyle == CellStyle.Dictionary)
				{
					NullableComboBox comboBox = comboBoxList[DataSource.DisplayStyle [CurrentCell.ColumnNumber].Name] as NullableComboBox;
					HitTestInfo hitInfo = HitTest (GetCurrentCellBounds ().Left, GetCurrentCellBounds ().Top);
					if (hitInfo.Row != -1 && hitInfo.Column != -1)
					{
						comboBox.Width = GetCurrentCellBounds ().Width;
						comboBox.Top = GetCurrentCellBounds ().Top;
						comboBox.Left = GetCurrentCellBounds ().Left;
						comboBox.Visible = true;
					}
					else
					{
						comboBox.Visible = false;
					}
				}
				Rectangle rect;
				HitTestInfo hitTestInfo;
				ButtonState state;
				// Every row of every check-box column is tested. Each visible cell gets a check
				// box drawn from its property value, which must be a non-null bool for the cast.
				foreach (FieldDisplayStyle fieldStyle in checkBoxStyles)
				{
					for (int Row = 0; Row < DataSource.Count; Row++)
					{
						rect = GetCellBounds (Row, DataSource.DisplayStyle.IndexOf (fieldStyle));
						hitTestInfo = HitTest (rect.Left, rect.Top);
						if (hitTestInfo.Row != -1 && hitTestInfo.Column != -1)
						{
							if ((bool) fieldStyle.PropertyDescriptor.GetValue (DataSource [Row]))
								state = ButtonState.Checked;
							else
								state = ButtonState.Normal;

							ControlPaint.DrawCheckBox (pe.Graphics, rect, state);
						}
					}
				}
			}
		}

		/// <summary>
		/// Combo boxes are refreshed before the base raises CurrentCellChanged, so handlers of that
		/// event see them already updated.
		/// </summary>
		protected override void OnCurrentCellChanged (EventArgs e)
		{
			CheckComboBoxStatus ();
			base.OnCurrentCellChanged (e);
		}

		protected override void OnClick (EventArgs e)
		{
			base.OnClick (e);
		}

		/// <summary>
		/// Acts only on check-box columns. The pending edit in that column is ended with abort set
		/// to true, and then the boolean property of SelectedItem is inverted. SelectedItem reads
		/// the current row, so this relies on OnMouseDown having run the base handler first.
		/// </summary>
		private void CheckCheckBoxStatus (HitTestInfo hitInfo)
		{
			bool isCheckBox = DataSource.DisplayStyle [hitInfo.Column].IsCheckBox;
			if (isCheckBox)
			{
				BOPropertyDescriptor pdToSet = DataSource.DisplayStyle [hitInfo.Column].PropertyDescriptor;
				// сбросить оставшийся буфер
				TableStyles[0].EndEdit (TableStyles [0].GridColumnStyles[hitInfo.Column], hitInfo.Row, true);
				pdToSet.SetValue (SelectedItem, !((bool) pdToSet.GetValue (SelectedItem)));
				Invalidate (true);
			}
		}

		/// <summary>
		/// Hides all combo boxes, then shows the one for the current column, if any, preloaded with
		/// the current row's value. Setting SelectedItem can raise SelectedIndexChanged, which
		/// writes that value back into the current cell.
		/// </summary>
		private void CheckComboBoxStatus ()
		{
			string box_key = DataSource.DisplayStyle [CurrentCell.ColumnNumber].Name;
			foreach (NullableComboBox item in comboBoxList.Values)
			{
				item.Visible = false;
				item.Width = 0;
			}

			if (comboBoxList.Contains (box_key))
			{
				NullableComboBox comboBox = comboBoxList [box_key] as NullableComboBox; 
				comboBox.SelectedItem = DataSource.DisplayStyle [CurrentCell.ColumnNumber].PropertyDescriptor.GetValue(SelectedItem);
				comboBox.Visible = true;
			}
		}

		/// <summary>
		/// Copies the combo box's selected item into the current cell.
		/// </summary>
		void box_SelectedIndexChanged (object sender, EventArgs e)
		{
			if (!(sender is NullableComboBox))
				return;

			NullableComboBox box = sender as NullableComboBox;
			this [CurrentCell] = box.SelectedItem;
		}


    /// <summary>
    /// The hit test uses the cursor position and runs before the base handler. Clicks on a
    /// row-resize edge skip the base handler entirely, so rows cannot be resized. A double click on
    /// a column divider copies the new column width into the field display style.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e) {
      HitTestInfo hitInfo = HitTest(this.PointToClient(Cursor.Position));

      if (hitInfo.Type != HitTestType.RowResize) {
        base.OnMouseDown(e);
        if (hitInfo.Type == HitTestType.ColumnResize && e.Clicks == 2 && hitInfo.Column != -1)
          DataSource.DisplayStyle[hitInfo.Column].width = TableStyles[0].GridColumnStyles[hitInfo.Column].Width;
        
        if (hitInfo.Column != -1 && hitInfo.Row != -1)
          CheckCheckBoxStatus(hitInfo);
      }
    }

		/// <summary>
		/// Collects the objects of all selected rows in row order; the list is empty when none are
		/// selected.
		/// </summary>
		public IList SelectedItems ()
		{
			IList result = new ArrayList ();
			for(int i = 0; i < DataSource.Count; i ++)
				if (IsSelected (i))
					result.Add (DataSource [i]);
			return result;
		}

		protected override void OnKeyUp (KeyEventArgs e)
		{
			base.OnKeyUp (e);
		}

		/// <summary>
		/// Keeps the whole current row selected whenever the binding position moves, if
		/// SelectRowOnClick is on.
		/// </summary>
		private void BODataGrid_PositionChanged (object sender, EventArgs e)
		{
			if (SelectRowOnClick)
			{
				Select (CurrentCell.RowNumber);
			}
		}

		public bool SelectRowOnClick
		{
			get { return selectRowOnClick; }
			set { selectRowOnClick = value; }
		}

		private void InitializeComponent ()
		{
			((System.ComponentModel.ISupportInitialize) (this)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this)).EndInit ();
		}

	}
}
