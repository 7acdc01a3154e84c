/*
 * A span of dates compared by value: both nullable dates must match, so two open ends count as
 * equal. GetHashCode mixes the same two dates, so equal periods always hash alike.
 */
using System;

using Contracts.Attributes;

namespace Contracts.DTO.Components
{
    /// <summary>
    /// A span of dates; either end may be open (null). Compared by its two dates.
    /// </summary>
    [Serializable]
    [Component]
    public class Period : IEquatable<Period>
    {
        public Period()
        {
        }

        public Period(DateTime? beginDate, DateTime? endDate)
        {
            BeginDate = beginDate;
            EndDate = endDate;
        }

        public DateTime? BeginDate { get; set; }

        public DateTime? EndDate { get; set; }

        public bool Equals(Period other)
        {
            return other != null && BeginDate == other.BeginDate && EndDate == other.EndDate;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Period);
        }

        public override int GetHashCode()
        {
            // A null date hashes to 0, so Period(null, null) hashes to 29 * 0 + 0 = 0.
            return 29 * BeginDate.GetHashCode() + EndDate.GetHashCode();
        }
    }
}
