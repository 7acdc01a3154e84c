/*
 * Order data view holding a leaving reason and place, each picked from a write-only EnumDict, plus
 * address and reason text, an IsSettingData flag and LeavingReasonChanged.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Orders.Student.LeaveOuOrder
{
    public interface ILeaveOuOrderView : IOrderDataView
    {
        bool IsSettingData { get; set; }

        event EventHandler LeavingReasonChanged;

        LeavingReasonTypeEx LeavingReason { get; set; }

        EnumDict<LeavingReasonType, LeavingReasonTypeEx> LeavingReasonTypes { set; }

        /// <summary>
        /// The place selection follows the reason pattern above: choices are pushed write-only, and
        /// the chosen entry is read back.
        /// </summary>
        LeavingPlaceTypeEx LeavingPlace { get; set; }
        EnumDict<LeavingPlaceType, LeavingPlaceTypeEx> LeavingPlaceTypes { set; }
        string Address { get; set; }
        string Reason { get; set; }
    }
}
