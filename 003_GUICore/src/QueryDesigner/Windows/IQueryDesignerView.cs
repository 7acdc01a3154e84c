/*
 * Query designer window contract. The presenter reads and writes the query text and the
 * DesigningQuery mode flag, sets the toolbar icons and reaches the graph through GraphControl.
 * User actions come back as parameterless events, except OpenDiagram, which carries a string.
 * MessageBox returns the user's DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GUI.Core.QueryDesigner.Windows
{
    public interface IQueryDesignerView
    {
        /// <summary>
        /// Query
        /// </summary>
        string Query { get; set; }

        /// <summary>
        /// Режим исполнения запроса
        /// </summary>
        bool DesigningQuery { get; set; }

        event Action StartQuery;
        event Action WriteQuery;
        event Action QueryChanged;
        event Action SaveDiagram;
        event Action SaveAsDiagram;
        event Action<string> OpenDiagram;

        QDGraphControl GraphControl { get; }

        Bitmap WriteQueryIcon { set; }
        Bitmap ExecuteQueryIcon { set; }

        Bitmap OpenDiagramIcon { set; }
        Bitmap SaveDiagramIcon { set; }
        Bitmap SaveAsDiagramIcon { set; }
        DialogResult MessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
    }
}
