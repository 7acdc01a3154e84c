/*
 * Pad view that is fed diagram DTOs and a TreeNode array of classes. It raises CreateQDView, plus
 * ClassSelected and LoadDiagram, which carry a string.
 */
using System;
using System.Windows.Forms;
using Contracts.QueryDesigner;

namespace GUI.Core.QueryDesigner.Pad
{
    public interface IQueryDesignerPadView
    {
        DtoXmlDiagram[] Diagrams { set; }
        TreeNode[] ClassesTree { set; }

        event Action CreateQDView;
        event Action<string> ClassSelected;
        event Action<string> LoadDiagram;
    }
}
