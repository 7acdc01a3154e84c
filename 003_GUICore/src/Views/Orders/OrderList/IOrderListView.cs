/*
 * Filtered order list. The caller sets the date range, the available order types and the visible
 * orders, and it reads and writes the checked types and the category marks. It reacts to change
 * events and to double clicks on an order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Orders.OrderList
{
    public interface IOrderListView
    {
        event Action DateChanged;

        event Action StudentOrdersChanged;

        event Action WorkerOrdersChanged;

        event Action OtherOrdersChanged;

        event Action OrderListChanged;

        event Action<bool> AllOrdersChanged;

        event Action<DtoOrderInfo> OrderDoubleClick;
        
        IList<DtoOrderInfo> VisibleOrders { set; }

        /// <summary>
        /// Nullable bool, allowing a third state besides marked and unmarked.
        /// </summary>
        bool? StudentOrdersMarked { get; set; }

        bool? WorkerOrdersMarked { get; set; }

        bool? OtherOrdersMarked { get; set; }

        DateTime BeginDate { get; set; }

        DateTime EndDate { get; set; }

        IList<OrderTypeEx> AllOrderTypes { set; }

        ISet<OrderType> VisibleOrderTypes { get; set; }

        ISet<OrderType> CheckedOrders { get; set; }

        /// <summary>
        /// A CheckState, which also has an indeterminate value besides checked and unchecked.
        /// </summary>
        CheckState AllOrdersChecked { get; set; }
    }
}
