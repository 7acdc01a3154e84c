using GUI.Core.Views.Orders.Student.MoveToOtherClassOrder;

namespace GUI.Core.Views.Orders.Student.MoveToParallelClassOrder
{
    /// <summary>
    /// The move to a parallel class order's data: the class of the same grade the pupils move to and the reason.
    /// </summary>
    public class MoveToParallelClassOrderView : MoveToOtherClassOrderView, IMoveToParallelClassOrderView
    {
        public MoveToParallelClassOrderView() : base(view => new MoveToParallelClassOrderViewPresenter((IMoveToParallelClassOrderView)view))
        {
        }
    }
}
