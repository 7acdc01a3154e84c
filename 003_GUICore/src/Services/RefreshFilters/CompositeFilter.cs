/*
 * A filter that passes a document view when any of its inner filters passes it.
 */
using GUI.Core.Documents;

namespace GUI.Core.Services.RefreshFilters {
    public class CompositeFilter : IRefreshFilter {
        private readonly IRefreshFilter[] filters;

        public CompositeFilter(params IRefreshFilter[] filters) {
            this.filters = filters;
        }

        /// <summary>
        /// The loop stops at the first match. With no inner filters it returns false.
        /// </summary>
        public bool IsValid(IDocumentView documentView) {
            foreach (var filter in filters) {
                if (filter.IsValid(documentView)) {
                    return true;
                }
            }
            return false;
        }
    }
}
