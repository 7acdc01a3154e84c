/*
 * Migration message header: read flag, title and type as text, without the payload.
 */
using System;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoMigrationMessageLight : DtoIdentified
    {
        public bool Read { get; set; }

        public string Title { get; set; }

        public string Type { get; set; }
    }
}
