/*
 * Form for a new study plan: class type, federal plan, name and a five-day flag. ClassTypeChanged
 * lets the presenter react to a new class type choice.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudyPlan;

namespace GUI.Core.Views.StudyPlan.StudyPlanPad
{
    public interface IAddStudyPlan
    {
        IList<ClassTypeEx> ClassTypeList { set; }

        ClassType? ClassType { get; set; }

        IList<DtoFederalStudyPlan> federalStudyPlanList { set; }

        DtoFederalStudyPlan federalStudyPlan { get; set; }

        string NameStudyPlan { get; set; }

        bool IsFiveDay { get; set; }

        event EventHandler ClassTypeChanged;
    }
}
