/*
 * Declares the order lifecycle for students and workers, built from checks paired with actions:
 * CanDo beside PublishOrder, CanEdit beside SaveEditedOrder, and CanCancel beside AnnulateOrder.
 * The checks return an ErrorList rather than a bool. Order types on offer are found from the
 * chosen items, and GetEmptyOrder builds a new order of one type for those items. Order numbers
 * are built from a prefix and the order date, and a number can be tested to see whether it is
 * free.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.Validation;

namespace Contracts.Services
{
    public interface IOrderService
    {
        DtoBaseOrder Get(long id);

        /// <summary>
        /// Получить заполненый DTO для создания нового приказа
        /// </summary>
        /// <param name="orderItems">Объекты - студенты или сотрудники для работы с приказом</param>
        DtoBaseOrder GetEmptyOrder(OrderType orderType, IList<IHasId> orderItems);

        ErrorList CanDo(DtoBaseOrder dto);

        DtoBaseOrder PublishOrder(DtoBaseOrder dto);

        void SaveEditedOrder(DtoBaseOrder order);

        ErrorList CanEdit(DtoBaseOrder order);

        IList<OrderType> GetAviableStudentOrders(IList<IHasId> students);

        IList<DtoOrderInfo> GetOrderListByPeriod(DateTime beginDate, DateTime endDate);

        IList<OrderType> GetAviableWorkerOrders(IList<IHasId> workers);
        IList<DtoOrderGroup> GetOrderGroups();
        IList<DtoOrderStudent> GetDtoStudentForPad(IList<IHasId> ids);
        ErrorList CanDoStudentOrder(OrderType? orderType, IList<IHasId> objectList);
        IList<DtoWorker> GetDtoWorkerForPad(IList<IHasId> ids);
        ErrorList CanDoWorkerOrder(OrderType? orderType, IList<IHasId> objectList);
        void AnnulateOrder(long orderId);
        ErrorList CanCancel(DtoOrderInfo order);
        /// <summary>
        /// Takes the same prefix and date as IsOrderNumberFree, so a number produced here can be
        /// checked there.
        /// </summary>
        string GetNextOrderNumber(string prefix, DateTime orderDate);

        /// <summary>
        /// Проверка корректности номера приказа
        /// </summary>
        /// <param name="prefix">Префикс номера</param>
        /// <param name="number">Номер приказа</param>
        /// <param name="orderDate">Дата приказа</param>
        /// <returns>Список ошибок</returns>
        ErrorList IsOrderNumberFree(string prefix, string number, DateTime orderDate);

        void ChangeOrderInfo(DtoOrderInfo dto);
    }
}
