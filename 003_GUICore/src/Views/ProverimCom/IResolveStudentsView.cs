/*
 * Import step for student conflicts: the presenter pushes Conflicts, and the view reports an
 * ignored student or the StudentVariant chosen for a conflict.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.ProverimCom;

namespace GUI.Core.Views.ProverimCom
{
    public interface IResolveStudentsView: IImportProverimComSubView
    {
        IList<ConflictingStudent> Conflicts { set; }

        void InvalidateGrid();

        event Action<ConflictingStudent> IgnoreStudent;

        event Action<ConflictingStudent, StudentVariant> AssignSolution;
    }
}
