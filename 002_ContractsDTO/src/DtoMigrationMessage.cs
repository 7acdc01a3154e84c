/*
 * A migration message: the header fields from DtoMigrationMessageLight plus an untyped Message
 * payload.
 */
using System;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoMigrationMessage : DtoMigrationMessageLight
    {
        public object Message { get; set; }
    }
}
