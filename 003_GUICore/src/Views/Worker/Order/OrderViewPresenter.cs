/*
 * Presents a grid of orders. The constructor defines five columns for DtoOrderInfo rows, and the
 * View setter hides the grid's toolbar. A double-click on a row loads the full order through
 * OrderService and opens its report form in show mode.
 */
using System;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.Worker.Order
{
    public class OrderViewPresenter:BaseGridViewPresenter<DtoOrderInfo>
    {
        #region properties

        /// <summary>
        /// Setter-only and assigned from outside; the double-click handler calls it, so it must be
        /// set before a row can be opened.
        /// </summary>
        public IOrderService OrderService
        {
            private get;
            set;
        }
        #endregion // properties

        #region .ctor
        public OrderViewPresenter()
        {
            // Each definition pairs a member name with a Russian column header. The date column
            // uses date-only formatting, and the cancel column shows "отменен" for true and an
            // empty cell for false.
            Style = new ClassDisplayStyle(

				                     new FieldDefinition(
							               "Number", 
					                     "Номер"),
				                     new FieldDefinition(
							               "OrderType", 
					                     "Наименование"),
				                     new FieldDefinition(
							               "Date",
					                     "Дата", true, CellStyle.Ordinal, DateTimeFormat.Date ),
				                     new FieldDefinition(
							               "IsCanceled", 
					                     "Отменен",
                                         true, CellStyle.Ordinal )
                                             {
                                                 TrueValue="отменен",FalseValue=string.Empty
                                             },
				                     new FieldDefinition(
							               "StudyYear",
					                     "Учебный год")
			                     );
        }
        #endregion // .ctor

        #region public

        public override IBaseGridView<DtoOrderInfo> View
        {
            set
            {
                // The base setter runs first; the toolbar is hidden only when the result is a
                // non-null view, so assigning null passes through untouched.
                base.View = value;
                if (view != null)
                {
                    view.ToolbarVisible = false;
                }
            }
        }

        #endregion // public

        #region protected

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoOrderInfo> e)
        {
            try
            {
                // The full order is fetched by the row's Id before the report opens. Only
                // IxmenexException is shown as a warning; other exceptions propagate.
                var order = OrderService.Get(e.Data.Id);
                ViewService.ShowOrderReportForm(order, Orders.OrderViewMode.Show);
            }
            catch (IxmenexException ex)
            {
                // The exception's message is shown as a warning with a single OK button, and the
                // report form is not opened.
                MessageBox.Show(ex.Message, "КИАСУО",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion // protected
    }
}
