using Contracts.DTO.Components;

namespace Contracts.DTO.Orders
{
    /// <summary>
    /// Данные работника для проекта приказа.
    /// Служит для выбора работников в форме создания приказа.
    /// </summary>
    public interface IDtoWorkerForOrder
    {
        /// <summary>
        /// Fio and TabelNumber come with WorkerId so a worker can be picked without a further
        /// lookup.
        /// </summary>
        long WorkerId { get; set; }
        Fio Fio { get; set; }
        string TabelNumber { get; set; }
    }
}
