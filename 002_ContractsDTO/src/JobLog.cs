/*
 * A timestamped message for one job log entry.
 */
using System;

namespace Contracts.DTO
{
    [Serializable]
    public class JobLog
    {
        public DateTime Date { get; set; }

        public string Message { get; set; }
    }
}
