/*
 * View contract for a pad of order items. The presenter pushes order groups, order types and a
 * BindingList of IOrderObject rows, and shows validation errors through SetErrors. It reacts to
 * type and group changes, to clear, refresh and publish clicks, and to delete-key and double-click
 * events on items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.Validation;
using Spring.WinForms.Events;

using Control = System.Windows.Forms.Control;
using DialogResult = System.Windows.Forms.DialogResult;

namespace GUI.Core.Views.OrdersPad
{
    public interface IOrdersPadView
    {
        DtoOrderGroup OrderGroup { get; set; }
        IList<DtoOrderGroup> OrderGroups { set; }

        /// <summary>
        /// Nullable, so no order type may be selected; OrderTypeChanged carries the same nullable
        /// value.
        /// </summary>
        OrderType? OrderType { get; set; }
        IList<OrderTypeEx> OrderTypes { set; }

        void SetErrors(ErrorList errorList);

        BindingList<IOrderObject> DataList { set; }

        Control OrderGroupControl { get; }

        bool CanPublishOrder { get; set; }

        event EventHandler<EventArgs<OrderType?>> OrderTypeChanged;

        event EventHandler<EventArgs<DtoOrderGroup>> OrderGroupChanged;

        event EventHandler ClearButtonClick;
        event EventHandler RefreshButtonClick;
        event EventHandler PublishButtonClick;

        /// <summary>
        /// Delete carries an enumerable, so several items can be reported in one event, while
        /// double-click carries a single item.
        /// </summary>
        event EventHandler<EventArgs<IEnumerable<IOrderObject>>> DeleteKeyPressed;
        event EventHandler<EventArgs<IOrderObject>> ItemDoubleClick;

        DialogResult ShowWarningMessage();
    }

    /// <summary>
    /// NotSet is the first member, so the enum's default value means no mode has been chosen.
    /// </summary>
    public enum OrdersPadMode
    {
        NotSet,
        StudentsMode,
        WorkersMode,
        OtherObjectsMode
    }
}
