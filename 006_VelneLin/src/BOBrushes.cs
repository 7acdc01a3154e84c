using System.Drawing;

namespace VelneLin
{
    /// <summary>
    /// Back and fore brushes for one cell, as an IBOColorer or a colour property hands them out.
    /// </summary>
    public class BOBrushes
    {
        public SolidBrush BackBrush { get; set; }

        public SolidBrush ForeBrush { get; set; }
    }
}
