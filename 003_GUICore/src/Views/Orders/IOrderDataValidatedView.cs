/*
 * Adds GridValidation, which returns an ErrorList for the order data's grid.
 */
using Contracts.Validation;

namespace GUI.Core.Views.Orders
{
    public interface IOrderDataValidatedView : IOrderDataView
    {
        ErrorList GridValidation();
    }
}
