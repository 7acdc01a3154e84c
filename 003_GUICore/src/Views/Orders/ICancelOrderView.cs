namespace GUI.Core.Views.Orders
{
    /// <summary>
    /// Order screen of an order that cancels other orders.
    /// </summary>
    public interface ICancelOrderView : IOrderInfoView
    {
    }
}
