/*
 * Parent editor with three name parts, a nullable sex, a birth date and an education choice.
 * EducationList supplies the Ex education entries.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Lkarta.Family
{
    public interface IEditParentView
    {
        String Family { get; set; }

        String Name { get; set; }

        String Patronymic { get; set; }

        Sex? Sex { get; set; }

        DateTime? BirthDate { get; set; }

        EducationType? SelectedEducation { get; set; }

        IList<EducationTypeEx> EducationList { set; }
    }
}
