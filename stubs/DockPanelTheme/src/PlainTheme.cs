// STAND-IN: a plain theme for DockPanelSuite 3.1.1. The package draws nothing without a theme
// ("DockPanel.Theme must be set") and its theme packages are not served. This theme fills every
// factory that ThemeBase.ApplyTo requires, using the package's own base classes where they work as
// they are and plain system-colour drawing for captions, tab strips, auto-hide tabs and the
// drag indicators. It is not a copy of any published theme.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            Extender.DockPaneCaptionFactory = new Factory();
            Extender.DockPaneStripFactory = new Factory();
            Extender.AutoHideStripFactory = new Factory();
            Extender.AutoHideWindowFactory = new Factory();
            Extender.DockWindowFactory = new Factory();
            Extender.DockPaneSplitterControlFactory = new Factory();
            Extender.WindowSplitterControlFactory = new Factory();
            Extender.DockIndicatorFactory = new Factory();
            Extender.DockOutlineFactory = new Factory();
            Extender.PaneIndicatorFactory = new Factory();
            Extender.PanelIndicatorFactory = new Factory();
        }

        private class Factory :
            DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneStripFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockPaneSplitterControlFactory,
            DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new PlainDockWindow(dockPanel, dockState); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            /// <summary>
            /// The host argument is ignored and a bare SplitterBase is returned, unlike the
            /// library's own themes, which build their window splitter around the host.
            /// </summary>
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new SplitterBase(); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) { return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
            public DockOutlineBase CreateDockOutline() { return new Outline(); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new PaneIndicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new PanelIndicator(style); }
        }

        private class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        private static int TextHeight { get { return SystemFonts.MenuFont.Height + 6; } }

        /// <summary>Title bar of a tool window pane with a close box at its right end.</summary>
        private class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
                Font = SystemFonts.MenuFont;
            }

            protected override int MeasureHeight() { return TextHeight; }

            private Rectangle CloseBox { get { return new Rectangle(ClientRectangle.Right - Height, 0, Height, Height); } }

            protected override void OnPaint(PaintEventArgs e)
            {
                bool active = DockPane.IsActivated;
                e.Graphics.FillRectangle(active ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, ClientRectangle);
                Color fore = active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
                var text = new Rectangle(3, 0, Math.Max(0, Width - Height - 3), Height);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, text, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                TextRenderer.DrawText(e.Graphics, "x", Font, CloseBox, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && CloseBox.Contains(e.Location) && DockPane.ActiveContent != null)
                    DockPane.CloseActiveContent();
                else
                    base.OnMouseUp(e);
            }

            protected override void OnRefreshChanges() { Invalidate(); }
        }

        /// <summary>Tabs of a pane: above documents, below tool windows.</summary>
        private class Strip : DockPaneStripBase
        {
            public Strip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
                Font = SystemFonts.MenuFont;
            }

            private bool IsDocument { get { return Appearance == DockPane.AppearanceStyle.Document; } }

            protected override int MeasureHeight()
            {
                // A single tool window needs no tab; documents always show theirs.
                return IsDocument || Tabs.Count > 1 ? TextHeight : 0;
            }

            private void LayoutTabs(Graphics g)
            {
                int x = 0;
                foreach (Tab tab in Tabs)
                {
                    var form = tab.ContentForm;
                    int w = TextRenderer.MeasureText(g, form.Text, Font).Width + 12;
                    if (form.Icon != null && form is DockContent && ((DockContent)form).ShowIcon) w += 18;
                    tab.Rectangle = new Rectangle(x, 0, w, Height);
                    x += w;
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
                LayoutTabs(e.Graphics);
                foreach (Tab tab in Tabs)
                {
                    var r = tab.Rectangle.Value;
                    bool active = tab.Content == DockPane.ActiveContent;
                    e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.ControlLight, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    var form = tab.ContentForm;
                    var textRect = r;
                    if (form.Icon != null && form is DockContent && ((DockContent)form).ShowIcon)
                    {
                        e.Graphics.DrawIcon(new Icon(form.Icon, 16, 16), new Rectangle(r.X + 3, r.Y + (r.Height - 16) / 2, 16, 16));
                        textRect = new Rectangle(r.X + 18, r.Y, r.Width - 18, r.Height);
                    }
                    TextRenderer.DrawText(e.Graphics, form.Text, Font, textRect, SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                }
            }

            /// <summary>
            /// Only repaints. The library's own document strips scroll so that the given tab comes
            /// into view, while here tabs past the right edge stay cut off.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { Invalidate(); }

            protected override int HitTest(Point point)
            {
                using (var g = CreateGraphics()) LayoutTabs(g);
                for (int i = 0; i < Tabs.Count; i++)
                    if (Tabs[i].Rectangle.HasValue && Tabs[i].Rectangle.Value.Contains(point)) return i;
                return -1;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                return tab.Rectangle ?? Rectangle.Empty;
            }

            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                Rectangle r = index >= 0 && index < Tabs.Count && Tabs[index].Rectangle.HasValue
                    ? Tabs[index].Rectangle.Value : ClientRectangle;
                path.AddRectangle(RectangleToScreen(r));
                path.AddRectangle(DockPane.RectangleToScreen(DockPane.DisplayingRectangle));
                return path;
            }

            protected override void OnRefreshChanges() { Invalidate(); }
        }

        /// <summary>Tabs of auto-hidden tool windows along the edges of the dock panel.</summary>
        private class AutoHideStrip : AutoHideStripBase
        {
            public AutoHideStrip(DockPanel panel) : base(panel)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
                Font = SystemFonts.MenuFont;
                BackColor = SystemColors.ControlLight;
            }

            protected override int MeasureHeight() { return TextHeight; }

            /// <summary>
            /// The strip spans the whole panel and is cut to its edges by a Region, which Mono does
            /// not apply to child windows: kept behind the dock windows, it shows only at the edges.
            /// </summary>
            protected override void OnLayout(LayoutEventArgs levent)
            {
                base.OnLayout(levent);
                if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1) SendToBack();
            }

            private static readonly DockState[] States = { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide };

            private System.Collections.Generic.IEnumerable<Tuple<Tab, Rectangle, bool>> Layout(Graphics g)
            {
                foreach (DockState state in States)
                {
                    Rectangle strip = GetTabStripRectangle(state);
                    bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                    int pos = vertical ? strip.Top : strip.Left;
                    foreach (Pane pane in GetPanes(state))
                        foreach (Tab tab in pane.AutoHideTabs)
                        {
                            int len = TextRenderer.MeasureText(g, ((Form)tab.Content).Text, Font).Width + 12;
                            var r = vertical ? new Rectangle(strip.Left, pos, strip.Width, len) : new Rectangle(pos, strip.Top, len, strip.Height);
                            pos += len + 2;
                            yield return Tuple.Create(tab, r, vertical);
                        }
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(SystemBrushes.ControlLight, ClientRectangle);
                foreach (var t in Layout(e.Graphics))
                {
                    e.Graphics.FillRectangle(SystemBrushes.Control, t.Item2);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, t.Item2.X, t.Item2.Y, t.Item2.Width - 1, t.Item2.Height - 1);
                    using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    {
                        if (t.Item3) format.FormatFlags = StringFormatFlags.DirectionVertical;
                        e.Graphics.DrawString(((Form)t.Item1.Content).Text, Font, SystemBrushes.ControlText, t.Item2, format);
                    }
                }
            }

            protected override IDockContent HitTest(Point point)
            {
                using (var g = CreateGraphics())
                    foreach (var t in Layout(g))
                        if (t.Item2.Contains(point)) return t.Item1.Content;
                return null;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                using (var g = CreateGraphics())
                    foreach (var t in Layout(g))
                        if (t.Item1 == tab) return t.Item2;
                return Rectangle.Empty;
            }

            protected override void OnRefreshChanges() { Invalidate(); }
        }

        /// <summary>Shows where a dragged window would land as a translucent rectangle.</summary>
        private class Outline : DockOutlineBase
        {
            private readonly Form form = new Form
            {
                FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, Opacity = 0.4,
                BackColor = SystemColors.Highlight, StartPosition = FormStartPosition.Manual, TopMost = true
            };

            protected override void OnShow()
            {
                Rectangle r;
                if (DockTo is DockPane)
                {
                    var pane = (DockPane)DockTo;
                    r = pane.RectangleToScreen(pane.ClientRectangle);
                    r = Part(r, Dock);
                }
                else if (DockTo is DockPanel)
                {
                    var panel = (DockPanel)DockTo;
                    r = Part(panel.RectangleToScreen(panel.DocumentWindowBounds), Dock);
                }
                else
                {
                    r = FloatWindowBounds;
                }
                form.Bounds = r;
                if (!form.Visible) form.Show();
            }

            private static Rectangle Part(Rectangle r, DockStyle dock)
            {
                switch (dock)
                {
                    case DockStyle.Left: return new Rectangle(r.X, r.Y, r.Width / 2, r.Height);
                    case DockStyle.Right: return new Rectangle(r.X + r.Width / 2, r.Y, r.Width - r.Width / 2, r.Height);
                    case DockStyle.Top: return new Rectangle(r.X, r.Y, r.Width, r.Height / 2);
                    case DockStyle.Bottom: return new Rectangle(r.X, r.Y + r.Height / 2, r.Width, r.Height - r.Height / 2);
                    default: return r;
                }
            }

            protected override void OnClose()
            {
                form.Close();
            }
        }

        private const int Cell = 24;

        /// <summary>Five squares in a cross over the pane under the cursor: edges and centre.</summary>
        private class PaneIndicator : Control, DockPanel.IPaneIndicator
        {
            public PaneIndicator()
            {
                Size = new Size(Cell * 3, Cell * 3);
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                var path = new GraphicsPath();
                foreach (var cell in Cells) path.AddRectangle(cell.Value);
                DisplayingGraphicsPath = path;
                Region = new Region(path);
            }

            private static readonly System.Collections.Generic.KeyValuePair<DockStyle, Rectangle>[] Cells =
            {
                new System.Collections.Generic.KeyValuePair<DockStyle, Rectangle>(DockStyle.Top, new Rectangle(Cell, 0, Cell, Cell)),
                new System.Collections.Generic.KeyValuePair<DockStyle, Rectangle>(DockStyle.Left, new Rectangle(0, Cell, Cell, Cell)),
                new System.Collections.Generic.KeyValuePair<DockStyle, Rectangle>(DockStyle.Fill, new Rectangle(Cell, Cell, Cell, Cell)),
                new System.Collections.Generic.KeyValuePair<DockStyle, Rectangle>(DockStyle.Right, new Rectangle(Cell * 2, Cell, Cell, Cell)),
                new System.Collections.Generic.KeyValuePair<DockStyle, Rectangle>(DockStyle.Bottom, new Rectangle(Cell, Cell * 2, Cell, Cell)),
            };

            public GraphicsPath DisplayingGraphicsPath { get; private set; }

            private DockStyle status = DockStyle.None;
            public DockStyle Status
            {
                get { return status; }
                set { if (status != value) { status = value; Invalidate(); } }
            }

            public DockStyle HitTest(Point pt)
            {
                if (!Visible) return DockStyle.None;
                Point p = PointToClient(pt);
                foreach (var cell in Cells)
                    if (cell.Value.Contains(p)) return cell.Key;
                return DockStyle.None;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                foreach (var cell in Cells)
                {
                    e.Graphics.FillRectangle(cell.Key == status ? SystemBrushes.Highlight : SystemBrushes.Control, cell.Value);
                    e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, cell.Value.X, cell.Value.Y, cell.Value.Width - 1, cell.Value.Height - 1);
                }
            }
        }

        /// <summary>One square at an edge of the dock panel for docking to that edge.</summary>
        private class PanelIndicator : Control, DockPanel.IPanelIndicator
        {
            private readonly DockStyle dockStyle;

            public PanelIndicator(DockStyle dockStyle)
            {
                this.dockStyle = dockStyle;
                Size = new Size(Cell, Cell);
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            private DockStyle status = DockStyle.None;
            public DockStyle Status
            {
                get { return status; }
                set
                {
                    if (status != value) { status = value; Invalidate(); }
                }
            }

            public DockStyle HitTest(Point pt)
            {
                return Visible && ClientRectangle.Contains(PointToClient(pt)) ? dockStyle : DockStyle.None;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(status == dockStyle ? SystemBrushes.Highlight : SystemBrushes.Control, ClientRectangle);
                e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
