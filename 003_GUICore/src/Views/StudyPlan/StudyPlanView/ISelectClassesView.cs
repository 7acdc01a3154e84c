/*
 * Picker that takes the full class list and returns the classes the user selected.
 */
using System.Collections.Generic;
using Contracts.DTO;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    public interface ISelectClassesView
    {
        IList<DtoSchoolClass> Classes { set; }

        IList<DtoSchoolClass> SelectedClasses { get;}
    }
}
