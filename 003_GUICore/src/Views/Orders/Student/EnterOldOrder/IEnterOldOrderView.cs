/*
 * Order data view where the presenter fills the write-only WhereFromTypes choices, then reads or
 * sets the selected WhereFrom and a free-text address.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Orders.Student.EnterOldOrder
{
    public interface IEnterOldOrderView: IOrderDataView
    {
        WhereFromType WhereFrom { get; set; }

        IList<WhereFromType> WhereFromTypes { set; }

        string WhereFromAddress { get; set; }
    }
}
