/*
 * Base for order data views: editable, validatable, and exposes its grid display style to be read.
 */
using GUI.Core.Documents;
using VelneLin;

namespace GUI.Core.Views.Orders
{
    public interface IOrderDataView : IEditableDocumentView, ICanBeValidated
    {
        ClassDisplayStyle ListDisplayStyle { get; }
    }
}
