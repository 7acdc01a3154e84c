using System.Windows.Forms;

namespace GUI.Core.Views.Worker
{
    /// <summary>
    /// Lays out the worker card's pages that hold several grids: each grid under its caption, in
    /// rows of equal height.
    /// </summary>
    internal static class WorkerPages
    {
        public static Control Stack(Control[] grids, string[] captions)
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = grids.Length };
            for (int i = 0; i < grids.Length; i++)
            {
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / grids.Length));
                var box = new GroupBox { Text = captions[i], Dock = DockStyle.Fill };
                grids[i].Dock = DockStyle.Fill;
                box.Controls.Add(grids[i]);
                table.Controls.Add(box, 0, i);
            }
            return table;
        }
    }
}
