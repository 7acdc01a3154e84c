namespace Contracts.DTO
{
    /// <summary>
    /// The values are implicit, 0 to 4 in declaration order. Prepared is the default. Inserting a
    /// member renumbers every member after it.
    /// </summary>
    public enum TaskStatus
    {
        /// <summary>
        ///   Задача подготовлена
        /// </summary>
        Prepared = 0,

        /// <summary>
        ///   Выполнение задачи начато
        /// </summary>
        Started,

        /// <summary>
        ///   Задача была успешно выполнена
        /// </summary>
        Success,

        /// <summary>
        ///   Задача была не успешно выполнена (возникла ошибка)
        /// </summary>
        Failed,

        /// <summary>
        ///   Выполнение задачи было прервано
        /// </summary>
        Aborted,
    }
}
