/*
 * Order data view adding one editable Person string to IOrderDataView.
 */
namespace GUI.Core.Views.Orders.Student.ChangeToExtenatSTOrder
{
    public interface IChangeToExternatSTOrderView: IOrderDataView
    {
        string Person { get; set; }
    }
}
