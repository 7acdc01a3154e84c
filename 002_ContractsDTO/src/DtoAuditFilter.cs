/*
 * Search criteria for audit log records: an optional date range, user name, event types, contained
 * text and a code value.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoAuditFilter
    {
        public DtoAuditFilter()
        {
            // The list starts empty rather than null, so callers can add event types directly. All
            // other criteria stay null until set.
            AuditEventTypes = new List<AuditEventType>();
        }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public string Username { get; set; }

        public IList<AuditEventType> AuditEventTypes { get; set; }

        public string ContainedText { get; set; }

        public string IxmenexCode { get; set; }
    }
}
