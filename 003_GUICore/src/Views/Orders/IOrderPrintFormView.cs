/*
 * Print form for an order, built from a DtoBaseOrder and a template stream. OrderViewMode sets its
 * mode and is also used by IOrderInfoView.
 */
using System.IO;
using Contracts.DTO.Orders;
using GUI.Core.Documents;

namespace GUI.Core.Views.Orders
{
    public enum OrderViewMode{ Create, Show, Edit, Remove }
    
    public interface IOrderPrintFormView : IDocumentView
    {
        DtoBaseOrder Order { set; }

        Stream Template { set; }
        
        string ButtonCaption { set; } 

        OrderViewMode Mode{ set; } 
    }
}
