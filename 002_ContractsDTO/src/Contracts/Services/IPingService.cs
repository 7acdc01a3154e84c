namespace Contracts.Services
{
    /// <summary>
    /// Этот сервис используется для “пробивания” проксей.
    /// Он нужен, чтобы запрашивались описания серверов. 
    /// Иначе, не запрашиваются и не возвращаются из глобальных сервисов, например.
    /// </summary>
    public interface IPingService
    {
        /// <summary>
        /// The call itself is what matters; it makes the proxy load its server descriptions.
        /// </summary>
        void Ping();
    }
}
