using System;

namespace Contracts.Services
{
    /// <summary>
    /// Entry point to a remote server; services are asked for by interface type.
    /// </summary>
    public interface IRemoteServer
    {
        /// <summary>
        /// Получить сервис IService.
        /// </summary>
        /// <param name="type">Тип запрашиваемого сервиса.</param>
        /// <returns>Возвращает интерфейс (прокси) для работы с сервисом.</returns>
        object GetService(Type type);

        /// <summary>
        /// Выполняет пробивку (Ping) этого АРМ.
        /// </summary>
        bool Ping();
    }
}
