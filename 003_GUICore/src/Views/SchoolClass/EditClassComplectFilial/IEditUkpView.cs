/*
 * Form for a Ukp record: name, short name, phone, an address text box, and the classes chosen from
 * the full list.
 */
using System.Collections.Generic;
using Contracts.DTO;
using GUI.Core.Controls;

namespace GUI.Core.Views.SchoolClass.EditClassComplectFilial
{
    public interface IEditUkpView
    {
        IList<DtoSchoolClass> Classes { set; }
        IList<DtoSchoolClass> SelectedClasses { get; set; }
        string UkpName { get; set; }
        string ShortName { get; set; }
        string Phone { get; set; }
        IAdvancedTextBox Address { get; }
    }
}
