/*
 * Wraps a single nullable date; null stands for no date.
 */
using System;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoClearDate
    {
        public DateTime? Date { get; set; }
    }
}
