/*
 * Form for a class complect: its name, a class type from the supplied type list, and the classes
 * chosen from the full class list.
 */
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.SchoolClass.EditClassComplectFilial
{
    public interface IEditClassComplectView
    {
        IList<DtoSchoolClass> Classes { set; }
        IList<DtoSchoolClass> SelectedClasses { get; set; }
        string ClassComplectName { get; set; }
        ClassType ClassType { get; set; }
        IList<ClassTypeEx> ClassTypeList { set; }
    }
}
