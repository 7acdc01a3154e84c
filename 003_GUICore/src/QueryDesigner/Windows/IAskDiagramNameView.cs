/*
 * Dialog view with a gettable and settable diagram name and description.
 */
using System.Windows.Forms;

namespace GUI.Core.QueryDesigner.Windows
{
    public interface IAskDiagramNameView
    {
        string Name { get; set; }
        string Description { get; set; }
    }
}
