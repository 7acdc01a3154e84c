/*
 * Mutable pair of foreground and background colours. The constructor takes the foreground first,
 * as in BOListView's default of ControlText on Window.
 */
using System.Drawing;

namespace VelneLin.Misc
{
    public class CellColor
    {
        private Color foreColor;
        
        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }
        private Color backColor;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public CellColor(Color foreColor, Color backColor)
        {
            this.foreColor = foreColor;
            this.backColor = backColor;
        }
    }
}
