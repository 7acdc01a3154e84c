/*
 * Draws and handles one class box on a Netron graph canvas for the query designer. The box has a
 * header with the class name and alias, an optional list of properties with check boxes, and an
 * optional list of filters. Mouse down selects a property or filter, toggles check boxes and
 * builds the menu that ShapeMenu later returns; mouse up toggles the collapse icons and opens a
 * filter on a quick repeat click. Drawing goes through a cached bitmap that UpdatePaint rebuilds
 * whenever needUpdate is set, and UpdateRectangles then stores each row's hit rectangles, which
 * the mouse, cursor and connection code read back. Filter edits arrive through
 * FilterCollection.ExpressionChanged, which lays the box out again and raises QueryChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

using Contracts.QueryDesigner;

using Netron.GraphLib;
using Netron.GraphLib.Attributes;

using GUI.Core.QueryDesigner.Filter;
using GUI.Core.QueryDesigner.Filter.Expressions;

namespace GUI.Core.QueryDesigner.Windows.UI
{
	/// <summary>
	/// The Netron attribute registers this shape type with the graph library under a name, an
	/// identifier, a library name and the full type name.
	/// </summary>
	[Description("ValvalixObjectShape")]
	[NetronGraphShape("ValvalixObject", "6A15552E-B151-44d1-95C7-61E0B0E0B843", "QueryDesigner", "GUI.Core.QueryDesigner.Windows.UI.ValvalixObjectShape")]
	public class ValvalixObjectShape : Netron.GraphLib.Shape
	{
		/// <summary>
		/// Set once by the constructor and never changed afterwards.
		/// </summary>
		public QueryDesignerViewPresenter OwningPresenter { get; private set; }

		/// <summary>
		/// Properties marked with GraphMLData are the ones the Netron library writes out with the
		/// shape.
		/// </summary>
		[GraphMLData]
		public ClassMetadata ClassMetadata { get; private set; }

		public bool UseBaseFilters { get; set; }
		
		/// <summary>
		/// Shown under the class name in the header, written into the OperandField nodes of
		/// predefined filters, and joined to the name by MakeFullClassName.
		/// </summary>
		public string Alias { get; set; }

		/// <summary>
		/// Flag set: a set bit means that part is shown. Main clear draws only the 200x50 header,
		/// while Properties and Filter open or close their lists. The constructor sets all three,
		/// so a new shape starts fully expanded.
		/// </summary>
		[GraphMLData]
		public CollapseStates CollapseState { get; set; }

		/// <summary>
		/// Overridden only so the GraphMLData attribute can be attached to it.
		/// </summary>
		[GraphMLData]
        	public override int ZOrder { get; set; }

		public object Entity { get; set; }

		/// <summary>
		/// Its AndListExpression is what FilterExpression returns, and Init attaches
		/// Expressions_ExpressionChanged to the instance created in the constructor.
		/// </summary>
		public ExpressionCollection FilterCollection { get; set; }

		/// <summary>
		/// South connector that accepts incoming connections only. ConnectionPoint places it at the
		/// bottom centre of the box.
		/// </summary>
		public QDClassConnector BottomConnector { get; set; }
        // --------------------------------------------------------- //
        #region Constructor

        public ValvalixObjectShape(ClassMetadata classMetadata, IList<ClassProperty> classProperties, IList<PredefinedFilter> predefinedFilters, QueryDesignerViewPresenter presenter)
		{
			ClassMetadata = classMetadata;
			OwningPresenter = presenter;

			// Stored before Init runs, because Init walks this list to fill mProperties.
			this.classProperties = classProperties;
			this.predefinedFilters = predefinedFilters;

			// Created before Init, which subscribes to its ExpressionChanged event and walks it in
			// UpdateBody.
			FilterCollection = new ExpressionCollection();
			Init();

			// Set after Init, so the first layout in UpdateBody sees the enum's default value.
			// needUpdate starts true, so the first Paint sizes the box again with these flags.
			CollapseState = CollapseStates.Main | CollapseStates.Properties | CollapseStates.Filter;
		}

		#endregion Constructor

        #region ContextMenu
        
		/// <summary>
		/// The base menu is the one built by the last mouse down: null when the press hit nothing,
		/// one item for a property and two for a filter. For example, with a property selected and
		/// two predefined filters, this returns "Добавить фильтр" followed by a submenu holding two
		/// entries.
		/// </summary>
		public override ToolStripItem[] ShapeMenu()
		{
            // The predefined filters entry is appended to a copy so the menu built on mouse down
            // is left unchanged for the next call; its items are made anew for each menu, which
            // takes them over.
            if (predefinedFilters != null && predefinedFilters.Count > 0)
            {   
                // contextMenu is null when the last press hit no row; the list then holds only the
                // predefined filter submenu.
                List<ToolStripItem> itemList = contextMenu != null ? new List<ToolStripItem>(contextMenu) : new List<ToolStripItem>();
                // Each FilterMenu carries its PredefinedFilter, so OnPredefinedFilterMenuClick can
                // read it back from the sender.
                itemList.Add(new ToolStripMenuItem("Предопределенные фильтры", null,
                    predefinedFilters.Select(pf => new FilterMenu(pf.Description, OnPredefinedFilterMenuClick, pf)).ToArray()));
                return itemList.ToArray();
            }
            else
                return contextMenu;
		}

		/// <summary>
		/// Handled stays false when no filter was selected, so the key passes on to other handlers.
		/// </summary>
		public override void OnKeyDown(KeyEventArgs e)
		{
			// The Delete key removes the selected filter, if any.
			if (e.KeyCode == Keys.Delete && deleteSelectedFilter())
				e.Handled = true;
		}

		/// <summary>
		/// Removes only the first selected filter it finds. The return right after Remove also ends
		/// the foreach before it can step over the changed collection.
		/// </summary>
		private bool deleteSelectedFilter()
		{
            foreach (QDClassFilter filter in FilterCollection)
            {
                if (filter.Selected)
                {
                    FilterCollection.Remove(filter);
                    return true;
                }
            }
            return false;
		}
        #endregion ContextMenu
		// --------------------------------------------------------- //
		#region Init

		private void Init()
		{
			// The size is set by CalculateBaseRectangle (width 200, height from the content), so
			// user resizing is turned off.
			IsResizable = false;
			// Bold copy of the current font, used for the class name; the FontFamily setter
			// rebuilds it.
			boldFont = new Font(Font, FontStyle.Bold);

			// Mouse down handles selection, check boxes and the context menu; mouse up handles
			// collapse toggles and repeat clicks.
			OnMouseUp += TaskEvent_OnMouseUp;
			OnMouseDown += ValvalixObjectShape_OnMouseDown;

            // Each property gets this shape as its Owner and is appended to mProperties, which the
            // field initializer has already created empty.
            foreach (ClassProperty property in classProperties)
            {
                property.Owner = this;
                AddProperty(property);
            }

			// Computes row heights and the box size from the properties. FilterCollection is still
			// empty here, so the filter height comes out as 0.
			UpdateBody();

			// AllowNewConnectionsFrom false with To true means a connection can end at this
			// connector but cannot start from it.
			BottomConnector = new QDClassConnector(this) { ConnectorLocation = ConnectorLocation.South, AllowNewConnectionsFrom = false, AllowNewConnectionsTo = true };
			this.Connectors.Add(BottomConnector);
			// Subscribed last, so every later change to the filters lays the box out again through
			// Expressions_ExpressionChanged.
			FilterCollection.ExpressionChanged += Expressions_ExpressionChanged;
		}

		/// <summary>
		/// FilterMenu items are created in ShapeMenu; the type check ignores any other sender.
		/// </summary>
		private void OnPredefinedFilterMenuClick(object sender, EventArgs e)
		{
			if (sender is FilterMenu)
				AddPredefinedFilter((sender as FilterMenu).Filter);
		}

		/// <summary>
		/// Tests the three toggle hot spots in order, and the first hit toggles its flag and
		/// returns. Otherwise it checks for a repeat click on a row.
		/// </summary>
		private void TaskEvent_OnMouseUp(object sender, MouseEventArgs e)
		{
			// WinForms reports AutoScrollPosition as zero or negative, so subtracting it adds the
			// scroll offset. When scrolled 100 right, X is -100 and a click at x 30 becomes 130.
			// UnzoomPoint then maps the point into the unscaled coordinates used by Rectangle.
			Point p = new Point(e.X - Site.AutoScrollPosition.X, e.Y - Site.AutoScrollPosition.Y);

			p = Site.UnzoomPoint(Point.Round(p));

			// Same spot as the 16x16 arrow that UpdatePaint draws at Right-20, Y+5. For a box at
			// X=100 with width 200, it spans x 280 to 296.
			RectangleF rec = new RectangleF((int)(Rectangle.Right - 20), (int)(Rectangle.Y + 5), 16, 16);
			if (rec.Contains(p))
			{
				// Flips the Main bit: it is set when clear and cleared when set.
				if ((CollapseState & CollapseStates.Main) != CollapseStates.Main)
					CollapseState |= CollapseStates.Main;
				else
					CollapseState &= ~CollapseStates.Main;

				// needUpdate makes the next Paint rebuild the bitmap for the new size. The return
				// keeps one click from toggling more than one section.
				needUpdate = true;
				Invalidate();
				return;
			}

			// Plus/minus icon of the property list, drawn at X, Y+55.
			rec = new RectangleF(Rectangle.X, Rectangle.Y + 55, 18, 18);
			if (rec.Contains(p))
			{
				if ((CollapseState & CollapseStates.Properties) != CollapseStates.Properties)
					CollapseState |= CollapseStates.Properties;
				else
					CollapseState &= ~CollapseStates.Properties;

				needUpdate = true;
				Invalidate();
				return;
			}

			// The filter icon sits below the 15 px property header plus the property list when
			// that list is open. With 4 open properties, recPropertiesHeight is 60 and the hot
			// spot starts at Y+130.
			float height = (CollapseState & CollapseStates.Properties) == CollapseStates.Properties ? recPropertiesHeight : 0;
			rec = new RectangleF(Rectangle.X, Rectangle.Y + 55 + 15 + height, 18, 18);
			if (rec.Contains(p))
			{
				if ((CollapseState & CollapseStates.Filter) != CollapseStates.Filter)
					CollapseState |= CollapseStates.Filter;
				else
					CollapseState &= ~CollapseStates.Filter;

				needUpdate = true;
				Invalidate();
				return;
			}

			// lastMouseHit was stored by the previous mouse up, with its top-left corner at that
			// point and the system double-click size. lastClickTime is stamped by the mouse down
			// handler of this same click.
			if (lastMouseHit.Contains(p))
			{
				TimeSpan timeDelta = DateTime.Now - lastClickTime;
				if (timeDelta.TotalMilliseconds <= SystemInformation.DoubleClickTime)
				{
					// A repeat click on a property row opens its filter through
					// ClassProperty.OnDoubleClick and raises QueryChanged. Each loop stops at its
					// first hit.
					if ((CollapseState & CollapseStates.Properties) == CollapseStates.Properties)
					{
						foreach (ClassProperty cp in mProperties)
						{
							RectangleF temp = cp.Rect;
							if (temp.Contains(p))
							{
								ShowFilter(cp);
								OnQueryChanged(this, EventArgs.Empty);
								break;
							}
						}
					}

					// Filter rows are checked after property rows and only while the filter list
					// is open.
					if ((CollapseState & CollapseStates.Filter) == CollapseStates.Filter)
					{
                        foreach (QDClassFilter itFilter in FilterCollection)
						{
							if (itFilter.Rect.Contains(p))
							{
								ShowFilter(itFilter);
								OnQueryChanged(this, EventArgs.Empty);
								break;
							}
						}
					}
				}
			}

			// Stored only when no toggle was hit, because the toggle branches return before this
			// line.
			lastMouseHit = new Rectangle(new Point(p.X, p.Y), SystemInformation.DoubleClickSize);
		}

		/// <summary>
		/// Handler of the "Добавить фильтр" menu item. It acts on the first property that the
		/// preceding mouse down marked as selected.
		/// </summary>
		private void OnShowFilter(object sender, EventArgs e)
		{
			foreach (ClassProperty itProperty in mProperties)
			{
				if (itProperty.Selected)
				{
					ShowFilter(itProperty);
					break;
				}
			}
		}

		private void ShowFilter(ClassProperty property)
		{
			// UpdatePaint rebuilds the cached bitmap at once instead of waiting for needUpdate.
			property.OnDoubleClick();
			UpdatePaint();
		}

		private void ShowFilter(QDClassFilter filter)
		{
			filter.Show();
			UpdatePaint();
		}

		#endregion Init
		// --------------------------------------------------------- //
		#region Collapse

		public void Collapse()
		{
			// Clearing Main shrinks the box to its 200x50 header on the next Paint.
			CollapseState &= ~CollapseStates.Main;
			needUpdate = true;
			Invalidate();
		}

		public void Expand()
		{
			CollapseState |= CollapseStates.Main;
			needUpdate = true;
			Invalidate();
		}

		#endregion Collapse
		// --------------------------------------------------------- //
		#region Paint

		public override void Paint(Graphics g)
		{
			// Outline with 20 px corner arcs (radius 10) around Rectangle, in diagram coordinates,
			// used for the shadow and the border.
			GraphicsPath gp = new GraphicsPath();
			gp.AddArc(Rectangle.X, Rectangle.Y, 20, 20, 180, 90);
			gp.AddLine(Rectangle.X + 10, Rectangle.Y, Rectangle.X + Rectangle.Width - 10, Rectangle.Y);
			gp.AddArc(Rectangle.X + Rectangle.Width - 20, Rectangle.Y, 20, 20, 270, 90);
			gp.AddLine(Rectangle.X + Rectangle.Width, Rectangle.Y + 10, Rectangle.X + Rectangle.Width, Rectangle.Y + Rectangle.Height - 10);
			gp.AddArc(Rectangle.X + Rectangle.Width - 20, Rectangle.Y + Rectangle.Height - 20, 20, 20, 0, 90);
			gp.AddLine(Rectangle.X + Rectangle.Width - 10, Rectangle.Y + Rectangle.Height, Rectangle.X + 10, Rectangle.Y + Rectangle.Height);
			gp.AddArc(Rectangle.X, Rectangle.Y + Rectangle.Height - 20, 20, 20, 90, 90);
			gp.AddLine(Rectangle.X, Rectangle.Y + Rectangle.Height - 10, Rectangle.X, Rectangle.Y + 10);

			// Shadow: the same outline shifted by 5,5 and filled with black at alpha 20.
			Region r = new Region(gp);
			r.Translate(5, 5);
			g.FillRegion(new SolidBrush(Color.FromArgb(20, Color.Black)), r);

			// needUpdate starts true, so the first Paint creates bmp; later Paints reuse it until
			// something sets the flag again.
			if (needUpdate)
				UpdatePaint();

			g.DrawImage(bmp, Rectangle);
			// Row hit rectangles are recomputed at the current position on every Paint, so they
			// follow the box when it is dragged.
			UpdateRectangles();

			// Pen belongs to the base shape; its style is saved and restored so the orange
			// selection border does not stay on it.
			DashStyle ds = Pen.DashStyle;
			float w = Pen.Width;
			Color c = Pen.Color;
			if (IsSelected)
			{
				Pen.DashStyle = DashStyle.Solid;
				Pen.Color = Color.Orange;
				Pen.Width = 2;
			}
			else
			{
				Pen.Color = Color.Gray;
				Pen.DashStyle = DashStyle.Solid;
			}

			g.DrawPath(Pen, gp);

			Pen.DashStyle = ds;
			Pen.Width = w;
			Pen.Color = c;
		}

		/// <summary>
		/// Renders the whole box into bmp. Rectangle is moved to the origin for the duration, so
		/// the same coordinate math draws into bitmap space, and it is restored at the end.
		/// </summary>
		private void UpdatePaint()
		{
			// Sizes the box first, so the bitmap matches the current collapse flags and row
			// counts.
			CalculateBaseRectangle(15);

			RectangleF savedRec = Rectangle;
			Rectangle = new RectangleF(0, 0, Rectangle.Width, Rectangle.Height);

			bmp = new System.Drawing.Bitmap(Convert.ToInt32(Rectangle.Width), Convert.ToInt32(Rectangle.Height));
			using (Graphics g = Graphics.FromImage(bmp))
			{
				DashStyle ds = Pen.DashStyle;
				float w = Pen.Width;
				Color c = Pen.Color;
				if (IsSelected)
				{
					Pen.DashStyle = DashStyle.Solid;
					Pen.Color = Color.Orange;
					Pen.Width = 2;
				}
				else
				{
					Pen.Color = Color.Gray;
					Pen.DashStyle = DashStyle.Solid;
				}

				GraphicsPath gp = new GraphicsPath();
				gp.AddArc(Rectangle.X, Rectangle.Y, 20, 20, 180, 90);
				gp.AddLine(Rectangle.X + 10, Rectangle.Y, Rectangle.X + Rectangle.Width - 10, Rectangle.Y);
				gp.AddArc(Rectangle.X + Rectangle.Width - 20, Rectangle.Y, 20, 20, 270, 90);
				gp.AddLine(Rectangle.X + Rectangle.Width, Rectangle.Y + 10, Rectangle.X + Rectangle.Width, Rectangle.Y + Rectangle.Height - 10);
				gp.AddArc(Rectangle.X + Rectangle.Width - 20, Rectangle.Y + Rectangle.Height - 20, 20, 20, 0, 90);
				gp.AddLine(Rectangle.X + Rectangle.Width - 10, Rectangle.Y + Rectangle.Height, Rectangle.X + 10, Rectangle.Y + Rectangle.Height);
				gp.AddArc(Rectangle.X, Rectangle.Y + Rectangle.Height - 20, 20, 20, 90, 90);
				gp.AddLine(Rectangle.X, Rectangle.Y + Rectangle.Height - 10, Rectangle.X, Rectangle.Y + 10);

				Region r = new Region(gp);
				r.Translate(5, 5);
				g.FillRegion(new SolidBrush(Color.FromArgb(20, Color.Black)), r);

				// White base fill; the gradient then covers either the whole collapsed box or only
				// the header band of the expanded box.
				g.FillPath(new SolidBrush(Color.White), gp);

				if ((CollapseState & CollapseStates.Main) != CollapseStates.Main)
				{
					LinearGradientBrush brush = new LinearGradientBrush(
						new Point((int)Rectangle.X, (int)Rectangle.Y),
						new Point((int)(Rectangle.X + Rectangle.Width), (int)Rectangle.Y),
						ShapeColor, Color.White);

					Region gpRegion = new Region(gp);
					g.FillRegion(brush, gpRegion);
				}
				else
				{
					// Header band inset by 1 px with 18 px corners, so the gradient stays inside
					// the border; the region closes the path along Y+50.
					GraphicsPath gpCommon = new GraphicsPath();
					gpCommon.AddArc(Rectangle.X + 1, Rectangle.Y + 1, 18, 18, 180, 90);
					gpCommon.AddLine(Rectangle.X + 11, Rectangle.Y + 1, Rectangle.X + Rectangle.Width - 11, Rectangle.Y + 1);
					gpCommon.AddArc(Rectangle.X + Rectangle.Width - 19, Rectangle.Y + 1, 18, 18, 270, 90);
					gpCommon.AddLine(Rectangle.X + Rectangle.Width - 1, Rectangle.Y + 50, Rectangle.X + 1, Rectangle.Y + 50);

					LinearGradientBrush brush = new LinearGradientBrush(
						new Point((int)Rectangle.X, (int)Rectangle.Y),
						new Point((int)(Rectangle.X + Rectangle.Width), (int)Rectangle.Y),
						ShapeColor, Color.White);

					Region gpCommonRegion = new Region(gpCommon);
					g.FillRegion(brush, gpCommonRegion);
				}

				// The pen is restored without being drawn with here; Paint draws the border over
				// the bitmap.
				Pen.DashStyle = ds;
				Pen.Width = w;
				Pen.Color = c;

				// The static icons are null until assigned, and Graphics.DrawImage throws on a
				// null image, so they must be set before the first paint.
				g.DrawImage(ClassIcon, (int)(Rectangle.X + 5), (int)(Rectangle.Y + 5));

				StringFormat sf = new StringFormat { Trimming = StringTrimming.EllipsisCharacter };
				// The name area leaves 20 px on each side for the class icon and the arrow; the
				// alias line starts at Y+37.
				RectangleF r1 = new RectangleF(Rectangle.X + 20, Rectangle.Y + 5, Rectangle.Width - 40, 28);
				RectangleF r2 = new RectangleF(Rectangle.X + 5, Rectangle.Y + 22 + 15, Rectangle.Width - 10, 15);

				g.DrawString(ClassMetadata.Name, boldFont, TextBrush, r1, sf);
				g.DrawString(Alias, Font, TextBrush, r2, sf);

				if ((CollapseState & CollapseStates.Main) != CollapseStates.Main)
					g.DrawImage(ResDownIcon, (int)(Rectangle.Right - 20), (int)(Rectangle.Y + 5));
				else
				{
					g.DrawImage(ResUpIcon, (int)(Rectangle.Right - 20), (int)(Rectangle.Y + 5));

					RectangleF lastRect = RectangleF.Empty;
					// mPropertiesBody gets a line per property, so it is empty only when there are
					// no properties.
					if (mPropertiesBody.Length > 0)
					{
						// Column layout for width 200: names run from X+18 to X+118, then a 10 px
						// gap, then types from X+128 over 200-30-100 = 70 px to X+198.
						RectangleF propRectangles = new RectangleF(Rectangle.X + 18, Rectangle.Y + 55, Rectangle.Width / 2, 15);
						RectangleF typeRectangles = new RectangleF(propRectangles.Right + 10, propRectangles.Y, Rectangle.Width - 30 - propRectangles.Width, 15);

						g.DrawString("Доступные поля", Font, TextBrush, propRectangles, sf);

						g.DrawString("Тип поля", Font, TextBrush, typeRectangles, sf);

						if ((CollapseState & CollapseStates.Properties) == CollapseStates.Properties)
						{
							g.DrawImage(ResMinusIcon, Rectangle.X, Rectangle.Y + 55);
							// Row i is drawn at Y+70+15*i, under the 15 px column header.
							for (int i = 0; i < mProperties.Count; i++)
							{
								RectangleF rectPropertiesNames = new RectangleF(
									propRectangles.X, propRectangles.Y + 15 + 15 * i,
									propRectangles.Width, 15);
								RectangleF rectPropertiesTypes = new RectangleF(
									typeRectangles.X, typeRectangles.Y + 15 + 15 * i,
									typeRectangles.Width, 15);
								RectangleF rectSelected = new RectangleF(
									propRectangles.X, propRectangles.Y + 15 + 15 * i,
									typeRectangles.Right - propRectangles.Left, 15);

                                // Рисуем выделенным.
                                if (mProperties[i].Selected)
                                    g.FillRectangle(selectedItemBrush, rectSelected);

								g.DrawString(mProperties[i].PropertyName, Font, TextBrush, rectPropertiesNames, sf);
                                
                                if(mProperties[i].Property != null)
								    g.DrawString(mProperties[i].Property.PropertyType.Name, Font, TextBrush, rectPropertiesTypes, sf);

								// 15x15 check box at X+3 on the same row, drawn with the
								// ButtonState that mouse down toggles.
								Rectangle rect = new Rectangle(Convert.ToInt32(Rectangle.X + 3), Convert.ToInt32(Rectangle.Y + 55 + 15 + i * 15), 15, 15);
								ControlPaint.DrawCheckBox(g, rect, mProperties[i].ButtonState);
							}

							// The height is the column header plus the list; it pushes the filter
							// section down.
							lastRect = new RectangleF(propRectangles.X, propRectangles.Y, propRectangles.Width + typeRectangles.Width, 15 + recPropertiesHeight);
						}
						else
						{
							g.DrawImage(ResPlusIcon, Rectangle.X, Rectangle.Y + 55);
							lastRect = new RectangleF(propRectangles.X, propRectangles.Y, propRectangles.Width + typeRectangles.Width, 15);
						}
					}

					if (filterBody.Length > 0)
					{
						// When there are no properties, lastRect stays Empty, so lastHeight is 0
						// and the filter header sits at Y+55.
						float lastHeight = lastRect.Height;
						g.DrawString("Фильтры", Font, TextBrush, (RectangleF)new Rectangle((int)(Rectangle.X + 18), (int)(Rectangle.Y + 55 + lastHeight), (int)(Rectangle.Width - 30), 15), sf);

						if ((CollapseState & CollapseStates.Filter) == CollapseStates.Filter)
						{
							g.DrawImage(ResMinusIcon, Rectangle.X, Rectangle.Y + 55 + lastHeight);
                            for (int i = 0; i < FilterCollection.Count; i++)
							{
								// The text leaves 18 px on the left for the filter icon, while the
								// highlight spans the full width minus 2.
								RectangleF rectResultNames = new RectangleF(
									Rectangle.X + 18, Rectangle.Y + 55 + 15 + 15 * i + lastHeight,
									Rectangle.Width - 20, 15);
								RectangleF rectPropertiesNames = new RectangleF(
									Rectangle.X, Rectangle.Y + 55 + 15 + 15 * i + lastHeight,
									Rectangle.Width - 2, 15);

                                QDClassFilter filter = FilterCollection[i];

                                if (filter.Selected)
                                    g.FillRectangle(selectedItemBrush, rectPropertiesNames);

								g.DrawString(filter.Text, Font, TextBrush, rectResultNames, sf);

								g.DrawImage(FilterIcon, Rectangle.X + 3, Rectangle.Y + 55 + 15 + lastHeight + i * 15);
							}
						}
						else
							g.DrawImage(ResPlusIcon, Rectangle.X, Rectangle.Y + 55 + lastHeight);
					}
				}
			}

			// Cleared so Paint keeps drawing the cached bitmap until the next change sets the
			// flag.
			needUpdate = false;

			Rectangle = savedRec;
		}

		/// <summary>
		/// The width is always 200. A collapsed box is 50 high. An expanded box is 60 plus 15 for
		/// each section header present plus each open list. For example, 3 open properties and 2
		/// closed filters give 60+15+45+15 = 135.
		/// </summary>
		private void CalculateBaseRectangle(int oneStringHeight)
		{
            if ((CollapseState & CollapseStates.Main) != CollapseStates.Main)
                Rectangle = new RectangleF(Rectangle.X, Rectangle.Y, 200, 50);
            else
            {
                // Добавляем высоту для заголовка.
                // И для фильтра заодно.
                float height = 0;
                if (mPropertiesBody.Length > 0)
                {
                    // Высота областей для названий.
                    height += oneStringHeight;

                    // Высота области для полей.
                    if ((CollapseState & CollapseStates.Properties) == CollapseStates.Properties)
                        height += recPropertiesHeight;
                }

                if (filterBody.Length > 0)
                {
                    // Высота области надписи.
                    height += oneStringHeight;

                    // Высота области полей.
                    if ((CollapseState & CollapseStates.Filter) == CollapseStates.Filter)
                        height += recFilterHeight;
                }

                Rectangle = new RectangleF(Rectangle.X, Rectangle.Y, 200, height + 60);
            }
		}

		/// <summary>
		/// Rebuilds the body strings and list heights at 15 px per row, then sizes the box and
		/// invalidates. It does not set needUpdate itself.
		/// </summary>
		private void UpdateBody()
		{
			StringBuilder body = new StringBuilder();
			StringBuilder filterTemp = new StringBuilder();

			recPropertiesHeight = 0;
			// With 4 properties, recPropertiesHeight ends at 60.
			for (int i = 0; i < mProperties.Count; i++)
			{
                body.Append(mProperties[i].PropertyName);
                recPropertiesHeight += 15;

				body.Append(Environment.NewLine);
			}
			mPropertiesBody = body.ToString();

			recFilterHeight = 0;

			foreach (QDClassFilter itFilter in FilterCollection)
			{
				filterTemp.Append(itFilter.Text);
				recFilterHeight += 15;

				filterTemp.Append(Environment.NewLine);
			}
			filterBody = filterTemp.ToString();

			CalculateBaseRectangle(15);
			Invalidate();
		}

        #endregion Paint
		// --------------------------------------------------------- //
		#region Properties
		#region ValvalixObjectShape members
		protected override string FontFamily
		{
			get
			{
				return base.FontFamily;
			}
			set
			{
				// boldFont is rebuilt from Font, so the class name keeps following the font
				// settings.
				base.FontFamily = value;
                boldFont = new Font(Font, FontStyle.Bold);
			}
		}

        /// <summary>
        /// Only appends the property; Init runs UpdateBody after its loop to lay the rows out.
        /// </summary>
        protected void AddProperty(ClassProperty property)
        {
            mProperties.Add(property);
        }
		#endregion ValvalixObjectShape members
		
		#region Shape members
		
		[GraphMLData]
		public ClassPropertyCollection ClassProperties
		{
			get { return mProperties; }
			set
			{
				// Unlike Init, this does not set Owner on the new items; UpdateBody recomputes
				// heights and size for them.
				mProperties = value;
				UpdateBody();
			}
		}

		public string Body
		{
			get { return mBody; }
			set
			{
				// Only stored and invalidated; UpdatePaint does not draw it.
				mBody = value;
				Invalidate();
			}
		}
		#endregion Shape members

		public string ClassFullName
		{
			// First() throws InvalidOperationException when the metadata has no aliases.
			get { return ClassMetadata.Aliases.First(); }
		}
		
		private readonly IList<ClassProperty> classProperties;
		private readonly IList<PredefinedFilter> predefinedFilters;

		private Bitmap bmp;
        /// <summary>
        /// Stamped by each mouse down and read by the following mouse up.
        /// </summary>
        private DateTime lastClickTime = DateTime.MinValue;
        /// <summary>
        /// Empty contains no point, so the first mouse up can never count as a repeat click.
        /// </summary>
        private Rectangle lastMouseHit = System.Drawing.Rectangle.Empty;
        /// <summary>
        /// Replaced by UpdateBody with 15 px per property.
        /// </summary>
        private float recPropertiesHeight = 20;

        private string mBody;
        private string mPropertiesBody = string.Empty;
        private ClassPropertyCollection mProperties = new ClassPropertyCollection();
        private string filterBody = "asd";
        private Font boldFont;
        private int recFilterHeight;
        /// <summary>
        /// Rebuilt on every mouse down, and left null when the press hit no property or filter.
        /// </summary>
        private ToolStripItem[] contextMenu;
        private readonly Brush selectedItemBrush = new SolidBrush(Color.LightGray);
        /// <summary>
        /// True at start, so the first Paint builds bmp.
        /// </summary>
        private bool needUpdate = true;
        /// <summary>
        /// Static, so one set of icons is shared by all shapes.
        /// </summary>
        public static Bitmap ClassIcon = null;
        
        public static Bitmap ResDownIcon = null;
        public static Bitmap ResUpIcon = null; 
        public static Bitmap ResMinusIcon = null;
        public static Bitmap ResPlusIcon = null;

        public static Bitmap FilterIcon = null;

        /// <summary>
        /// Set when ConnectionPoint is asked while properties or the box are collapsed; the next
        /// expanded property query rebuilds the bitmap once.
        /// </summary>
        private bool justResized;
        
		#endregion Properties
        /// <summary>
        /// Exposed through Connections and filtered by GetConnectionsByJoinType.
        /// </summary>
        private readonly ConnectionCollection connections = new ConnectionCollection();

        /// <summary>
        /// Backing delegate of the QueryChanged event, combined and removed under a lock.
        /// </summary>
        private EventHandler queryChanged;
        
		// --------------------------------------------------------- //
		#region Methods
		public override Cursor GetCursor(PointF p)
		{
			// Returns Hand over the same three toggle spots that mouse up tests, and Arrow over
			// rows, setting a tooltip there. The base cursor is used only inside the 55 px header,
			// where mouse down also allows dragging.
			RectangleF rec = new RectangleF((int)(Rectangle.Right - 20), (int)(Rectangle.Y + 5), 16, 16);
			if (rec.Contains(p))
				return Cursors.Hand;

			rec = new RectangleF(Rectangle.X, Rectangle.Y + 55, 18, 18);
			if (rec.Contains(p))
				return Cursors.Hand;

			float height = (CollapseState & CollapseStates.Properties) == CollapseStates.Properties ? recPropertiesHeight : 0;
			rec = new RectangleF(Rectangle.X, Rectangle.Y + 55 + 15 + height, 18, 18);
			if (rec.Contains(p))
				return Cursors.Hand;

			if ((CollapseState & CollapseStates.Properties) == CollapseStates.Properties)
			{
				for (int i = 0; i < mProperties.Count; i++)
				{
					// A row counts when either its check box or its row rectangle holds the point.
					// Arrow is returned even when neither the name nor the type cell matched, for
					// example on the check box.
					RectangleF boxRec = (RectangleF)mProperties[i].CheckBoxRect;

					if (!boxRec.Contains(p))
					{
						RectangleF propRec = mProperties[i].Rect;
						if (!propRec.Contains(p))
							continue;
					}

					RectangleF nameRec = mProperties[i].NameRect;
					if (nameRec.Contains(p))
					{
						Site.SetToolTip(mProperties[i].PropertyName);
					}
					
					RectangleF typeRec = mProperties[i].TypeRect;
					if (typeRec.Contains(p) && mProperties[i].Property != null)
					{
						Site.SetToolTip(mProperties[i].Property.PropertyType.Name);
                    }

					return Cursors.Arrow;
				}
			}
			
			if ((CollapseState & CollapseStates.Filter) == CollapseStates.Filter)
			{
				foreach (QDClassFilter itFilter in FilterCollection)
				{
					RectangleF filterRec = itFilter.Rect;
					if (filterRec.Contains(p))
					{
						Site.SetToolTip(itFilter.Text);
						return Cursors.Arrow;
					}
				}
			}
			
			// Под заголовком показыаем всплывающую подсказку.
			RectangleF headerRec = new RectangleF(Rectangle.X, Rectangle.Y, Rectangle.Width, 55);
			// Outside the header and all rows, Arrow is returned and the last tooltip is left as
			// it was.
			if (!headerRec.Contains(p))
				return Cursors.Arrow;

			// Clears the tooltip while the pointer is over the header.
			Site.SetToolTip("");
			
			return base.GetCursor(p);
		}

		public override PointF ConnectionPoint(Connector c)
		{
			// Sizes the box first, so the bottom point follows the current height.
			CalculateBaseRectangle(15);
			if (c == BottomConnector)
			{
				RectangleF rec = Rectangle;
				// For a box at X=100, Y=50 with height 135, this gives (200, 185).
				return new PointF(rec.Left + Rectangle.Width / 2, Rectangle.Bottom);
			}
			else if ((CollapseState & CollapseStates.Properties) == CollapseStates.Properties
				&& (CollapseState & CollapseStates.Main) == CollapseStates.Main)
			{
				if (c != null && c is QDPropertyConnector)
				{
					QDPropertyConnector con = (QDPropertyConnector)c;

					// After a query made while collapsed, the cached bitmap is rebuilt once before
					// rows are measured again.
					if (justResized)
					{
						UpdatePaint();
						justResized = false;
					}
				
					// Refreshes row rectangles at the current position, so the point sits at the
					// right edge, halfway down the property's row.
					UpdateRectangles();

					RectangleF rec = Rectangle;
					return new PointF(rec.Right, con.Property.Rect.Top + con.Property.Rect.Height / 2);
				}
			}
			else
			{
				// Collapsed case: property connectors meet the right edge at mid-height. Any other
				// connector falls through to (0,0).
				justResized = true;

				if (c is QDPropertyConnector)
				{
					RectangleF rec = Rectangle;
					return new PointF(rec.Right, Rectangle.Top + Rectangle.Height / 2);
				}
			}
			
			return new PointF(0, 0);
		}
		
		/// <summary>
		/// Uses the same layout math as UpdatePaint, but in diagram coordinates, and stores the
		/// results on each property and filter for hit testing. A change to either method's layout
		/// needs the same change in the other.
		/// </summary>
		private void UpdateRectangles()
		{
			// Вычисляем области для надписей и для полей.
			RectangleF propRectangles = new RectangleF(Rectangle.X + 18, Rectangle.Y + 55, Rectangle.Width / 2, 15);

			RectangleF typeRectangles = new RectangleF(propRectangles.Right + 10, propRectangles.Y, Rectangle.Width - 30 - propRectangles.Width, 15);

			RectangleF lastRect;
			
			// Если отображен блок полей.
			if ((CollapseState & CollapseStates.Properties) == CollapseStates.Properties)
			{
				// While the list is closed, rows keep their old rectangles; the callers check the
				// Properties flag before using them.
				for (int i = 0; i < mProperties.Count; i++)
				{
					RectangleF rectPropertiesNames = new RectangleF(
						propRectangles.X, propRectangles.Y + 15 + 15 * i,
						propRectangles.Width, 15);
					RectangleF rectPropertiesTypes = new RectangleF(
						typeRectangles.X, typeRectangles.Y + 15 + 15 * i,
						typeRectangles.Width, 15);
					RectangleF rectSelected = new RectangleF(
						propRectangles.X, propRectangles.Y + 15 + 15 * i,
						typeRectangles.Right - propRectangles.Left, 15);

					mProperties[i].Rect = rectSelected;
					mProperties[i].TypeRect = rectPropertiesTypes;
					mProperties[i].NameRect = rectPropertiesNames;

					Rectangle rectCheckBox = new Rectangle(
						Convert.ToInt32(Rectangle.X + 3), 
						Convert.ToInt32(Rectangle.Y + 55 + 15 + i * 15), 
						15, 
						15);
					
					mProperties[i].CheckBoxRect = rectCheckBox;
				}

				// lastRect's height is the offset from Y+55 to the filter header row.
				lastRect = new RectangleF(propRectangles.X, propRectangles.Y, propRectangles.Width + typeRectangles.Width, 15 + recPropertiesHeight);
			}
			else
				lastRect = new RectangleF(propRectangles.X, propRectangles.Y, propRectangles.Width + typeRectangles.Width, 15);
			
			if (filterBody.Length > 0)
			{
				float lastHeight = lastRect.Height;

				if ((CollapseState & CollapseStates.Filter) == CollapseStates.Filter)
				{
                    for (int i = 0; i < FilterCollection.Count; i++)
					{
						RectangleF rectFilter = new RectangleF(
							Rectangle.X, Rectangle.Y + 55 + 15 + 15 * i + lastHeight,
							Rectangle.Width - 2, 15);

                        // Full-width filter row, read by mouse down, mouse up and GetCursor.
                        FilterCollection[i].Rect= rectFilter;
					}
				}
			}
		}

		/// <summary>
		/// Tests the segment from initialPoint to finalPoint against the top, left, bottom and
		/// right edges, in that order, and returns the first crossing. For a box spanning x 100–300
		/// and y 50–185, the segment (200,0)–(200,100) hits the top edge at r=0.5 and returns
		/// (200.5, 50.5). With no crossing it uses ConnectionPoint(c).
		/// </summary>
		public PointF ConnectionPoint(Connector c, PointF initialPoint, PointF finalPoint)
		{
			PointF result = new PointF();
            RectangleF rec = Rectangle;
			if (Intersects(
				initialPoint, finalPoint,
				new PointF(rec.Left, rec.Top),
				new PointF(rec.Right, rec.Top),
				ref result))
				return result;
			if (Intersects(
				initialPoint, finalPoint,
				new PointF(rec.Left, rec.Top),
				new PointF(rec.Left, rec.Bottom),
				ref result))
				return result;
			if (Intersects(
				initialPoint, finalPoint,
				new PointF(rec.Left, rec.Bottom),
				new PointF(rec.Right, rec.Bottom),
				ref result))
				return result;
			if (Intersects(
				initialPoint, finalPoint,
				new PointF(rec.Right, rec.Top),
				new PointF(rec.Right, rec.Bottom),
				ref result))
				return result;

			return ConnectionPoint(c);
			
		}
		
		/// <summary>
		/// Определяет, пересекаются ли 2 линии.
		/// </summary>
		/// <param name="intersection">Точка пересечения.</param>
		private bool Intersects(PointF line1Point1, PointF line1Point2, PointF line2Point1, PointF line2Point2, ref PointF intersection)
		{
			// Parametric intersection: d is the cross product of both directions, r the position
			// along the first segment and s along the second. d = 0 means the lines are parallel
			// or collinear, so no single point exists.
			double q = (line1Point1.Y - line2Point1.Y) * (line2Point2.X - line2Point1.X) - (line1Point1.X - line2Point1.X) * (line2Point2.Y - line2Point1.Y);
                        double d = (line1Point2.X - line1Point1.X) * (line2Point2.Y - line2Point1.Y) - (line1Point2.Y - line1Point1.Y) * (line2Point2.X - line2Point1.X);

            if (d == 0)
			{
				return false;
			}
            
			double r = q / d;
                        q = (line1Point1.Y - line2Point1.Y) * (line1Point2.X - line1Point1.X) - (line1Point1.X - line2Point1.X) * (line1Point2.Y - line1Point1.Y);
            double s = q / d;
            
			// Both parameters inside [0,1] means the crossing lies on both segments, endpoints
			// included.
			if (r < 0 | r > 1 | s < 0 | s > 1)
				return false;

			// Point on the first segment at r, with 0.5 added to each coordinate.
			intersection.X = line1Point1.X + (float)(0.5 + r * (line1Point2.X - line1Point1.X));
                        intersection.Y = line1Point1.Y + (float)(0.5 + r * (line1Point2.Y - line1Point1.Y));

            return true;
		}

		public string MakeFullClassName()
		{
			// string.Format writes a null Alias as empty, which leaves "Name " with a trailing
			// space.
			return string.Format("{0} {1}", ClassMetadata.Name, Alias);
		}
		#endregion Methods
				// --------------------------------------------------------- //
		#region FilterCollection

        public IFilterExpression FilterExpression
        {
            // Built by the collection from all its filters; this shape adds nothing.
            get { return FilterCollection.AndListExpression; }
        }

        // Сами обработчики событий
        public void Expressions_ExpressionChanged(object sender, ExpressionEventArgs e)
        {
            // Lays the box out again for the new filter count and flags the bitmap for rebuild. It
            // invalidates the whole site, since size and connection points may have moved, and
            // passes the original sender and args on to QueryChanged.
            UpdateBody();
            needUpdate = true;
            Site.Invalidate();
            OnQueryChanged(sender, e);
        }

        #endregion FilterCollection
		// --------------------------------------------------------- //
		#region Events

		private void OnQueryChanged(object sender, EventArgs e)
		{
			// Raised after check box toggles, repeat-click edits and filter changes.
			if (queryChanged != null)
				queryChanged(sender, e);
		}

		private void ValvalixObjectShape_OnMouseDown(object sender, MouseEventArgs e)
		{
			// Mapped through scroll and zoom exactly as in mouse up, so both handlers test the
			// same coordinates.
			Point p = new Point(e.X - Site.AutoScrollPosition.X, e.Y - Site.AutoScrollPosition.Y);

			p = Site.UnzoomPoint(Point.Round(p));

            // Под заголовком фигурки даем возможность таскать ее по документу.
            RectangleF headerRec = new RectangleF(Rectangle.X, Rectangle.Y, Rectangle.Width, 55);
            // Dragging is allowed only for a press in the 55 px header, so presses on rows select
            // them instead of moving the box.
            Site.DoTrack = headerRec.Contains(p);
            // Cleared on each press, so ShapeMenu offers only items for what lies under this
            // press.
            contextMenu = null;

            if ((CollapseState & CollapseStates.Properties) == CollapseStates.Properties)
            {
                foreach (ClassProperty cp in mProperties)
                {
                    RectangleF temp = cp.Rect;
                    if (temp.Contains(p))
                    {
                        // Each press selects the row under the point and clears every other row.
                        cp.Selected = true;
                        // Выделяем и даем контекстное меню.
                        contextMenu = new ToolStripMenuItem[] { new ToolStripMenuItem("Добавить фильтр", null, OnShowFilter) };
                    }
                    else
                        cp.Selected = false;

                    // List properties are skipped for toggling, although UpdatePaint still draws a
                    // check box on their rows.
                    if (!(cp.Property is ListPropertyMetadata))
                    {
                        if (cp.CheckBoxRect.Contains(p))
                        {
                            // Flips between Checked and Normal and draws the box straight onto the
                            // site for immediate feedback, before the full repaint.
                            cp.ButtonState = cp.ButtonState == ButtonState.Checked ? ButtonState.Normal : ButtonState.Checked;
                            ControlPaint.DrawCheckBox(Site.Graphics, cp.CheckBoxRect, cp.ButtonState);
                            cp.Selected = true;

                            OnQueryChanged(this, EventArgs.Empty);
                        }
                    }
                }
            }

            if ((CollapseState & CollapseStates.Filter) == CollapseStates.Filter)
            {
                // Same pattern for filters. If a property and a filter were both hit, the filter
                // menu wins because it is assigned later.
                foreach (QDClassFilter itFilter in FilterCollection)
                {
                    if (itFilter.Rect.Contains(p))
                    {
                        itFilter.Selected = true;
                        contextMenu = new ToolStripMenuItem[] {
                                    new ToolStripMenuItem("Показать фильтр", null, OnShowFilterFromFilter),
                                    new ToolStripMenuItem("Удалить фильтр", null, OnDeleteFilterFromFilter)
                                };
                    }
                    else
                        itFilter.Selected = false;
                }
            }

            // Read by the next mouse up to detect a repeat click.
            lastClickTime = DateTime.Now;

            needUpdate = true;
            Invalidate();
		}

		private void OnDeleteFilterFromFilter(object sender, EventArgs e)
		{
			// Acts on the filter that the mouse down which opened the menu selected.
			deleteSelectedFilter();
		}

		private void OnShowFilterFromFilter(object sender, EventArgs e)
		{
			foreach (QDClassFilter itFilter in FilterCollection)
			{
				if (itFilter.Selected)
				{
					ShowFilter(itFilter);
					break;
				}
			}
		}

		#endregion Events

        public override bool IsSelected
        {
            get
            {
                return base.IsSelected;
            }
            set
            {
                // Acts only on a real change: selecting brings the shape to the front, and
                // needUpdate makes the next Paint redraw the bitmap.
                if (base.IsSelected != value)
                {
                    base.IsSelected = value;
                    if (value)
                        BringToFront();
                    needUpdate = true;
                }
            }
        }

        public IList<QDConnection> GetConnectionsByJoinType(JoinType joinType)
        {
            // A new list is built on each call, in the order of the connections.
            List<QDConnection> result = new List<QDConnection>();

            foreach(QDConnection it in connections)
                if (it.JoinType == joinType)
                    result.Add(it);

            return result;
        }

        public ConnectionCollection Connections
        {
            get
            {
                return connections;
            }
        }

        public string AliasPrefix
        {
            get
            {
                // Throws for a null or empty name; otherwise "Order" gives "O".
                if (string.IsNullOrEmpty(ClassMetadata.Name))
                    throw new ArgumentException();

                return ClassMetadata.Name[0].ToString();
            }
        }

        public void BringToFront()
        {
            // Does nothing unless the site is a QDGraphControl.
            if (Site != null && Site is QDGraphControl)
                (Site as QDGraphControl).BringToFront(this);
        }

        public event EventHandler QueryChanged
        {
            // Synchronized accessors lock on this instance, and Delegate.Combine and Remove build
            // a new delegate each time.
            [MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				queryChanged = (EventHandler)Delegate.Combine(queryChanged, value);
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				queryChanged = (EventHandler)Delegate.Remove(queryChanged, value);
			}
		}

        private void AddPredefinedFilter(PredefinedFilter filter)
        {
			// The alias goes into the expression before the filter is wrapped, with empty text,
			// and added to FilterCollection.
			ApplyAliasToExpression(filter.Expression);
			
			FilterCollection.Add(new PredefinedClassFilter(this, string.Empty, filter.Filter, filter.Expression));
        }

		/// <summary>
		/// Walks the tree recursively: two-operand nodes descend into both sides, OperandField
		/// leaves get this shape's Alias, and other node types are left alone. The nodes are
		/// changed in place.
		/// </summary>
		private void ApplyAliasToExpression(IFilterExpression expression)
		{
			if (expression is TwoOperandExpression)
			{
				ApplyAliasToExpression((expression as TwoOperandExpression).One);
				ApplyAliasToExpression((expression as TwoOperandExpression).Two);
			}
			else if (expression is OperandField)
				(expression as OperandField).Alias = Alias;
		}
    }
}
