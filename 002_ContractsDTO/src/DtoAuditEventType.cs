/*
 * Pairs an AuditEventType value with a text string for it.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoAuditEventType
    {
        public AuditEventType AuditEventType { get; set; }

        public string Text { get; set; }
    }
}
