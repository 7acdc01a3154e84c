namespace Contracts.DTO.Orders
{
    public enum OrderGroupType
    {
        /// <summary>
        /// Приказы касающиеся учеников
        /// </summary>
        StudentOrders = 0,

        /// <summary>
        /// Приказы касающиеся работников
        /// </summary>
        WorkerOrders = 1,

        /// <summary>
        /// Остальные
        /// </summary>
        OtherOrders = 2
    }
}
