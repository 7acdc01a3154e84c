// Stand-in for the application server: OrderService.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.DTO;
using Contracts.Services;
using Contracts.Validation;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class OrderService : ServiceBase, IOrderService
    {
        // Members nothing calls yet.
        public DtoBaseOrder Get(long id) { throw new NotSupportedException(); }
        public DtoBaseOrder GetEmptyOrder(OrderType orderType, IList<IHasId> orderItems) { throw new NotSupportedException(); }
        public ErrorList CanDo(DtoBaseOrder dto) { throw new NotSupportedException(); }
        public DtoBaseOrder PublishOrder(DtoBaseOrder dto) { throw new NotSupportedException(); }
        public void SaveEditedOrder(DtoBaseOrder order) { throw new NotSupportedException(); }
        public ErrorList CanEdit(DtoBaseOrder order) { throw new NotSupportedException(); }
        public IList<OrderType> GetAviableStudentOrders(IList<IHasId> students) { throw new NotSupportedException(); }
        public IList<DtoOrderInfo> GetOrderListByPeriod(DateTime beginDate, DateTime endDate) { throw new NotSupportedException(); }
        public IList<DtoOrderGroup> GetOrderGroups() { throw new NotSupportedException(); }
        public IList<DtoOrderStudent> GetDtoStudentForPad(IList<IHasId> ids) { throw new NotSupportedException(); }
        public ErrorList CanDoStudentOrder(OrderType? orderType, IList<IHasId> objectList) { throw new NotSupportedException(); }
        public IList<DtoWorker> GetDtoWorkerForPad(IList<IHasId> ids) { throw new NotSupportedException(); }
        public ErrorList CanDoWorkerOrder(OrderType? orderType, IList<IHasId> objectList) { throw new NotSupportedException(); }
        public void AnnulateOrder(long orderId) { throw new NotSupportedException(); }
        public ErrorList CanCancel(DtoOrderInfo order) { throw new NotSupportedException(); }
        public string GetNextOrderNumber(string prefix, DateTime orderDate) { throw new NotSupportedException(); }
        public ErrorList IsOrderNumberFree(string prefix, string number, DateTime orderDate) { throw new NotSupportedException(); }
        public void ChangeOrderInfo(DtoOrderInfo dto) { throw new NotSupportedException(); }

        /// <summary>
        /// Every worker order may be made for the chosen workers.
        /// </summary>
        public IList<OrderType> GetAviableWorkerOrders(IList<IHasId> workers)
        {
            return new List<OrderType>(OrderCategory.WorkerOrders);
        }
    }
}
