using System;

namespace Contracts.Utils
{
    /// <summary>
    /// Extension helpers for strings and dates.
    /// </summary>
    public static class StringEx
    {
        /// <summary>
        /// The string with its first letter in upper case; null and "" come back as they are.
        /// </summary>
        public static string Capitalize(this string s)
        {
            return string.IsNullOrEmpty(s) ? s : char.ToUpper(s[0]) + s.Substring(1);
        }

        /// <summary>
        /// True for the date that stands for "never" (the last day DateTime holds).
        /// </summary>
        public static bool IsInfinity(this DateTime? date)
        {
            return date.HasValue && date.Value.Date == DateTime.MaxValue.Date;
        }
    }
}
