/*
 * Matches views by the last segment of their document type.
 */
using System;
using GUI.Core.Documents;

namespace GUI.Core.Services.RefreshFilters {
    public class TypeExactFilter : CustomRefreshFilter {
        /// <summary>
        /// For "Order", type "A.Order" passes, but a bare "Order" fails.
        /// </summary>
        public TypeExactFilter(string type) : base(d => d.Document.Type.EndsWith("." + type)) { }
    }
}
