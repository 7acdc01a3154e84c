/*
 * Order view for worker orders: it installs WorkerOrderViewPresenter, shows the workers in the
 * grid through a BODataSource built with the current gridStyle, and names WorkerId as the id
 * member.
 */
using System;
using System.Collections.Generic;
using VelneLin;
using Contracts.DTO.Orders;
using Contracts.Utils;

namespace GUI.Core.Views.Orders
{
    public class WorkerOrderView : BaseOrderView, IWorkerOrderView
    {
        protected override void SetPresenter()
        {
            Presenter = new WorkerOrderViewPresenter(this);
        }

        public IList<IDtoWorkerForOrder> Workers
        {
            set
            {
                // gridStyle must be set before Workers.
                if(gridStyle==null)
                    throw new ArgumentException("GridStyle должен быть задан до задания Workers");
                // The element type comes from the first item, so the list must hold at least one
                // worker.
                dataGrid.DataSource = new BODataSource(value[0].GetType(),
                        new List<IDtoWorkerForOrder>(value),
                        gridStyle);
                dataGrid.AutoResizeColumns();
            }
        }

        protected override string IdMember
        {
            get { return "WorkerId"; }
        }
    }
}
