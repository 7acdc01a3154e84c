using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Migration;
using Contracts.DTO.Replication;
using System.Collections;

namespace Contracts.Services
{
    /// <summary>
    /// Data exchange between regional servers through replicas.
    /// </summary>
    public interface IReplicationService
    {
        /// <summary>
        /// Builds the update package for the server with the id forServerId.
        /// </summary>
        byte[] GenerateUpdate(long forServerId);
        /// <summary>
        /// Tells whether this server is allowed to build extracts.
        /// </summary>
        bool CanExtract { get; }

        /// <summary>
        /// Получить список миграций для АРМ с кодом
        /// </summary>
        /// <param name="appServerId">Код АРМ-сервера</param>
        /// <returns>Список записей ряплик на текущий сервер</returns>
        IList<DtoMigrationRecord> GetMigrationList(long appServerId);

        /// <summary>
        /// Список серверов для миграции
        /// </summary>
        /// <returns>Информацию о серверах для миграции</returns>
        IList<DtoAppServerForMigration> GetMigrationAppServerList();

        /// <summary>
        /// Получить АРМ-код по его ID
        /// </summary>
        /// <param name="id">Код АРМ-сервера</param>
        /// <returns>Строка, содержащая имя сервера с ID == id</returns>
        string GetApplicationServerCode(long id);

        /// <summary>
        /// Получаем информацию о репликате
        /// Несмотря на то, что это записано обычным текстом, мы на всякий случай зашифровали его тем способом,
        /// каким шифруется обычный репликат. Поэтому нам нужно его расшифровывать тоже репликатным способом
        /// со всеми его ATTACH ... DETACH
        /// </summary>
        /// <returns>Информацию о репликате</returns>
        DtoReplicaInfo GetReplicaInfo(byte[] bytes);

        /// <summary>
        /// Получить список незагруженных репликатов от сервера с кодом
        /// </summary>
        /// <param name="ixmenexCode">АРМ-код сервера</param>
        /// <param name="first">Первая запись</param>
        /// <param name="max">Число записей</param>
        /// <returns>Список незагруженных репликатов от сервера</returns>
        IList<UpdateQueueItem> GetQueuedMigrationList(string ixmenexCode, int first, int max);

        /// <summary>
        /// Returns the record together with the content that was generated for it.
        /// </summary>
        KeyValuePair<DtoMigrationRecord, byte[]> GetGeneratedContent(long generatedId);

        /// <summary>
        /// The replica is queued, not applied at once; fromCode is the sending server's code.
        /// </summary>
        void EnqueueReplica(string fromCode, byte[] data);

        /// <summary>
        /// Takes a queued item in again, for example after it failed to load.
        /// </summary>
        void ReReceiveUpdate(long queueItemId);

        /// <summary>
        /// Посмотреть count в БД к количество записей в реплик_квеи.
        /// </summary>
        /// <param name="count">Количество возвращаемых записей</param>
        /// <returns>Список записей в реплик_квеи, в количестве count.</returns>
        IList<UpdateQueueItem> GetLastQueuedMigrationsList(int count);

        /// <summary>
        /// Progress of the exchange between this server and forServer.
        /// </summary>
        int GetProgress(long thisServer, long forServer);

    }
    
}
