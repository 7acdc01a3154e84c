/*
 * Order data view adding editable Organ and Person strings to IOrderDataView.
 */
namespace GUI.Core.Views.Orders.Student.ChangeToIndividualSTOrder
{
    public interface IChangeToIndividualSTOrderView: IOrderDataView
    {
        string Organ { get; set; }

        string Person { get; set; }
    }
}
