/*
 * Edits one out-of-class activity: a nullable date, a group name, and a type and a place, each
 * chosen from a list pushed in through a set-only property. Validation comes from ICanBeValidated.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.OutClassActivity
{
    public interface IEditOutClassActivityView : ICanBeValidated
    {
        System.DateTime? ActivityDate { get; set; }

        string GroupName { get; set; }

        OutClassActivityType SelectedOutClassActivityType { get; set; }

        IList<OutClassActivityType> OutClassActivityTypeList { set; }

        OutClassActivityPlaceType SelectedOutClassActivityPlaceType { get; set; }

        IList<OutClassActivityPlaceType> OutClassActivityPlaceTypeList { set; }
    }
}
