/*
 * Presenter for a student order view: SetObjectsList casts the loaded order to DtoStudentOrder and
 * hands its student list to the view.
 */
using Contracts.DTO.Orders;
using Contracts.Utils;

namespace GUI.Core.Views.Orders
{
    public class StudentOrderViewPresenter : BaseOrderViewPresenter
    {
        public StudentOrderViewPresenter(IStudentOrderView view)
            : base(view)
        {
        }

        protected override void SetObjectsList()
        {
            IStudentOrderView currentView = view as IStudentOrderView;
            KAssert.IsNotNull(currentView);
            currentView.Students = ((DtoStudentOrder)dtoBaseOrder).Students;
        }
    }
}
