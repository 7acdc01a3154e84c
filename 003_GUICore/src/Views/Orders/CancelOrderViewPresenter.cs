/*
 * Base order presenter for cancel orders: its title comes from the inner data view's document once
 * one is attached, and it supplies no objects list.
 */
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Utils;
using GUI.Core.Documents;
using System.Windows.Forms;

namespace GUI.Core.Views.Orders
{
    public class CancelOrderViewPresenter : BaseOrderViewPresenter
    {
        public CancelOrderViewPresenter(ICancelOrderView view) : base(view) { }

        public override string Title
        {
            get
            {
                // Before ReallyLoadDocument attaches a data view, a fixed caption is shown.
                return view.OrderDataView == null ? "Приказ об отмене приказа" : view.OrderDataView.Document.Title;
            }
        }

        protected override void SetObjectsList()
        {
        }
    }
}
