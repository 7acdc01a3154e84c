namespace Contracts.DTO.Replication
{
    using System;
    using System.Data;
    using System.Globalization;

    /// <summary>
    /// A replication package. The three DataSets are named by the constants below.
    /// </summary>
    [Serializable]
    public class Replica
    {
        public const string changesLogDSName = "CHANGES_LOG";

        public const string insertsDSName = "INSERTS";

        public const string updatesDSName = "UPDATES";

        // Id удаленного сервера, передавшего реплику
        public long GeneratedByAppServerId;

        // Id сервера, которому адресована реплика (который должен ее принять)
        public long GeneratedForAppServerId;

        // Поколение реплики, которую передает удаленный сервер, 
        public int Generation;

        // Дата последнего обновления, которую можно найти в реплике. Эта звязанная с ней последовательность хранится в реплике.
        public DateTime GenerationDate;

        // Уникалльный идентификатор реплики
        public string GUID;

        // Если реплика явлеятся ответной, то это поле содержит ответ именно на то GUID-у реплики-запроса
        public string ReplyTo;

        // Версия БД. Это поле будет заполенно только для полной репликации. Приемник сверяет версию БД сервера-источника с версией БД на своем сервере
        public int DbVersion;

        // Если сервер-источник был инициализирован, то это будет содержать копию ключа
        public string NewPublicKey;

        // Идентификатор LocalId для последней последовательности реплики
        public long LastSequenceNumber;

        public Replica()
        {
        }

        /// <summary>
        /// A null ReplyTo gives an empty string. Otherwise it gives the short code from GuidToCode.
        /// </summary>
        public string ReplyToCoded
        {
            get
            {
                if (ReplyTo == null)
                {
                    return string.Empty;
                }

                return GuidToCode(ReplyTo);
            }
        }

        public void SetGeneratedUpdateProperties(DtoGeneratedUpdate upd)
        {
            this.GeneratedForAppServerId = upd.GeneratedForId;
            this.GenerationDate = upd.GenerationDate;
            this.Generation = upd.Generation;
            this.GUID = upd.GUID;
            this.ReplyTo = upd.ReplyTo;
            this.LastSequenceNumber = upd.LastSequenceNumber;
            this.GeneratedByAppServerId = upd.GeneratedById;
        }

        /// <summary>
        /// Removes the dashes, then sums each pair of hex digits as a byte and returns the sum in
        /// lowercase hex. Example: "0a-ff" gives 10 + 255 = 265, which is "109". Non-hex characters
        /// or an odd length throw.
        /// </summary>
        public static string GuidToCode(string guid)
        {
            guid = guid.Replace("-", string.Empty);
            long result = 0;

            for (var i = 0; i < guid.Length; i += 2)
            {
                var cur = guid.Substring(i, 2);
                var num = int.Parse(cur, NumberStyles.HexNumber);
                result += num;
            }

            return result.ToString("x");
        }

        // Датасет содержит Инсерты 
        public DataSet inserts = new DataSet(insertsDSName);
        
        // Бинарные данные содержат логирование реплицированных таблиц и ключ создания реплики
        public DataSet changesLog = new DataSet(changesLogDSName);
        
        // Датасет содержит Апдейты
        public DataSet updates = new DataSet(updatesDSName);
    }
}
