/*
 * Order view for cancel orders; it reuses BaseOrderView with a CancelOrderViewPresenter as its
 * presenter.
 */
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Utils;
using VelneLin;

namespace GUI.Core.Views.Orders
{
    public class CancelOrderView : BaseOrderView, ICancelOrderView
    {
        protected override void SetPresenter()
        {
            Presenter = new CancelOrderViewPresenter(this);
        }
    }
}
