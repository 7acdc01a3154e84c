using System;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoOuStatus : DtoIdentified
    {
        public DateTime ChangeDate { get; set; }

        public string Comment { get; set; }

        public long OuId { get; set; }

        public string Status { get; set; }
    }
}
