/*
 * Filial tree view. The presenter sets the root TreeNode and handles double-click and TryDrop
 * events carrying hierarchy DTOs. It asks the user questions through Ask, which returns a
 * DialogResult.
 */
using System;
using System.Windows.Forms;
using Contracts.DTO.FilialHierarchy;

namespace GUI.Core.Views.FilialHierarchy
{
    public interface IFilialHierarchyView
    {
        TreeNode FilialsTree { set; }
        event Action<DtoFilialsHierarchy> NodeDoubleClick;

        /// <summary>
        /// Перемещение отдела(первый парметр)
        /// в(второй параметр)
        /// </summary>
        event Action<DtoFilialsHierarchy, DtoFilialsHierarchy> TryDrop;
        DialogResult Ask(string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
    }
}
