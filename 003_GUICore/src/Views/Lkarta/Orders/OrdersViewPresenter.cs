/*
 * Grid presenter for the orders tab of the pupil card. It defines the grid columns, hides the
 * toolbar whenever a view is attached, opens a read-only report form for the double-clicked order,
 * and loads only for a user who holds either orders-view privilege.
 */
using System.Windows.Forms;
using Contracts;
using Contracts.DTO;
using Contracts.Exceptions;
using Contracts.Services;
using Client;
using GUI.Core.Views.Orders;
using Spring.WinForms.Events;
using System;

namespace GUI.Core.Views.Lkarta.Orders
{
    public class OrdersViewPresenter : BaseGridViewPresenter<DtoOrderInfo>
    {
        public IOrderService OrderService {private get; set;}


        public override IBaseGridView<DtoOrderInfo> View
        {
            set
            {
                // The base setter runs first, so the view field checked next already holds the new
                // value; assigning null skips hiding the toolbar.
                base.View = value;
                if (view != null) view.ToolbarVisible = false;
            }
        }

        public OrdersViewPresenter()
        {
            // IsCanceled is shown as a checkbox column, with TrueValue and FalseValue giving its
            // display text; Date uses a date-only format.
            Style = new VelneLin.ClassDisplayStyle(
                new VelneLin.FieldDefinition("Number", "Номер"),
                new VelneLin.FieldDefinition("OrderType", "Наименование"),
                new VelneLin.FieldDefinition("Date", "Дата", true, VelneLin.CellStyle.Ordinal, VelneLin.DateTimeFormat.Date),
                new VelneLin.FieldDefinition("IsCanceled", "Отменен", true, VelneLin.CellStyle.CheckBox)
                {
                    TrueValue = "отменен",
                    FalseValue = string.Empty
                },
                new VelneLin.FieldDefinition("StudyYear", "Учебный год")
                );
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoOrderInfo> e)
        {
            try
            {
                // Fetches the full order by the row's id; an IxmenexException from the fetch or
                // the form becomes a warning box, and any other exception propagates.
                var order = OrderService.Get(e.Data.Id);
                ViewService.ShowOrderReportForm(order, OrderViewMode.Show);
            }
            catch (IxmenexException ex)
            {
                MessageBox.Show(ex.Message, "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
        }
        protected override void ReallyLoadDocument(object obj)
        {
            // Passes if the user holds either privilege; unlike the card presenter, there is no
            // class-master check here.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.ViewPupilOrdersTab,
                Privilege.ViewOrdersTabInformationAboutPupil))
                base.ReallyLoadDocument(obj);
            else
                throw new InsufficientPrivilegeException();
        }
    }
}
