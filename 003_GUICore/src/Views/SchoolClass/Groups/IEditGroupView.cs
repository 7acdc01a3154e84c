/*
 * Validatable form for a student group's name and school class; IsDefault is write-only and is set
 * by the presenter.
 */
using System.Collections.Generic;
using Contracts.DTO;
using GUI.Core.Documents;

namespace GUI.Core.Views.SchoolClass.Groups
{
    public interface IEditGroupView : ICanBeValidated
    {
        IList<DtoSchoolClass> SchoolClasses { set; }
        DtoSchoolClass SchoolClass { get; set; }

        string GroupName { get; set; }
        bool IsDefault { set; }
    }
}
