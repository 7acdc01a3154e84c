/*
 * Validatable picker for a GroupSubject from a supplied list; the selection may be null.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    public interface IAddSubjectHoursView : ICanBeValidated
    {
        IList<GroupSubjectEx> GroupSubjects { set; }
        GroupSubject? GroupSubject { get; set; }
    }
}
