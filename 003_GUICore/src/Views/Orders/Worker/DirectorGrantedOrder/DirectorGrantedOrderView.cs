using GUI.Core.Documents;
using GUI.Core.Views.Orders.Worker.JobGrantedOrder;

namespace GUI.Core.Views.Orders.Worker.DirectorGrantedOrder
{
    /// <summary>
    /// The director granted order's data: the director's stavka, in the stavka editor.
    /// </summary>
    public class DirectorGrantedOrderView : JobGrantedOrderView, IDirectorGrantedOrderView
    {
        protected override Document CreatePresenter()
        {
            return new DirectorGrantedOrderViewPresenter(this);
        }
    }
}
