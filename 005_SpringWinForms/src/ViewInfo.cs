/*
 * Pairs a control with the title and icon to show for it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Spring.WinForms
{
    public class ViewInfo
    {
        public Control View { get; set; }
        public string Title { get; set; }
        public Bitmap Icon { get; set; }
    }
}
