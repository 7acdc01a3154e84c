/*
 * Order data view adding one editable Person string to IOrderDataView.
 */
namespace GUI.Core.Views.Orders.Student.ChangeToFamilySTOrder
{
    public interface IChangeToFamilySTOrderView: IOrderDataView
    {
        string Person { get; set; }
    }
}
