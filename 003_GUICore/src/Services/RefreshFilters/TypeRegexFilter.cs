/*
 * Matches views whose document type contains a match for a regular expression.
 */
using System;
using System.Text.RegularExpressions;
using GUI.Core.Documents;

namespace GUI.Core.Services.RefreshFilters {
    public class TypeRegexFilter : CustomRefreshFilter {
        public TypeRegexFilter(Regex r) : base(d => r.Match(d.Document.Type).Success) {}

        /// <summary>
        /// An unanchored pattern matches anywhere; for example "Order" matches "A.OrderList".
        /// </summary>
        public TypeRegexFilter(string regex) : this(new Regex(regex)) { }
    }
}
