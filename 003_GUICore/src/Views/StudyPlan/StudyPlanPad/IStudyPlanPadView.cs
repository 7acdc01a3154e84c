/*
 * Grid of class-pad study plans that raises CopyStudyPlan and exposes the name of the plan being
 * edited.
 */
using System;
using Contracts.DTO;
using Contracts.DTO.StudyPlan;
using GUI.Core.Documents;

namespace GUI.Core.Views.StudyPlan.StudyPlanPad
{
    public interface IStudyPlanPadView : IBaseGridView<DtoStudyPlanForClassPad>, IEditableDocumentView
    {
        event EventHandler CopyStudyPlan;
        string DtoBeingEditedName { get; }
    }
}
