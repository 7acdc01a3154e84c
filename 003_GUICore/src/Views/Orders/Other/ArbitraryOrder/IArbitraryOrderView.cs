/*
 * View contract extending IOrderDataView with an editable prefix, title and RTF body, a read-only
 * plain Text, a PrefixChanged event and a write-only class display style.
 */
using GUI.Core.Documents;
using GUI.Core.Views.Orders;
using VelneLin;
using System;
using Spring.WinForms.Events;

namespace GUI.Core.Views.Orders.Other.ArbitraryOrder
{
    public interface IArbitraryOrderView : IOrderDataView
    {
        string Prefix { get; set; }

        string Title { get; set; }

        string RtfText { get; set; }

        string Text { get; }

        event EventHandler<EventArgs<string>> PrefixChanged;

        ClassDisplayStyle ListDisplayStyle { set; }
    }
}
