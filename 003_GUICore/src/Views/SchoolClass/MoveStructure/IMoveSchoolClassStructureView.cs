/*
 * Grid view of new school classes used to move the class structure. The presenter loads parallels
 * and classes, reacts when the selected parallel changes, and marks validation errors per parallel
 * through SetGridErrors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.SchoolClass;
using GUI.Core.Documents;
using Spring.Validation;
using Spring.WinForms.Events;

namespace GUI.Core.Views.SchoolClass.MoveStructure
{
    public interface IMoveSchoolClassStructureView : IBaseGridView<DtoNewSchoolClass>, IEditableDocumentView
    {
        IList<DtoSchoolClassParallel> SchoolClassStructure { set; }

        event EventHandler<EventArgs<DtoSchoolClassParallel>> SelectedParallelChanged;

        IList<DtoNewSchoolClass> SchoolClasses { set; }

        void SetGridErrors(DtoSchoolClassParallel dto, ValidationErrors errors);
    }
}
