/*
 * Standalone view contract with a vacation-type selection and its write-only list of choices; it
 * extends no other interface.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Orders.Worker.VacationOrder
{
    public interface IVacationOrderView
    {
        VacationType VacType { get; set; }
        IList<VacationType> VacationTypes { set; }
    }
}
