using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;

namespace Contracts.DTO
{
    /// <summary>
    /// A named group of order types. Its only constructor requires the text and the group kind.
    /// </summary>
    [Serializable]
    public class DtoOrderGroup
    {
        public DtoOrderGroup(
            string text, OrderGroupType orderGroupType)
        {
            Text = text;
            OrderGroupType = orderGroupType;
            // Starts with an empty list so that order types can be added right after construction.
            OrderTypes = new List<OrderTypeEx>();
        }

        public string Text { get; set; }

        public IList<OrderTypeEx> OrderTypes { get; set; }

        public OrderGroupType OrderGroupType { get; set; }
    }
}
