using System.Windows.Forms;

namespace GUI.Core.Views.SchoolClass
{
    /// <summary>
    /// The tree of classes or groups in a pad.
    /// </summary>
    public class SchoolClassesTreeView : TreeView
    {
    }
}
