/*
 * Adapts any predicate over document views into an IRefreshFilter.
 */
using System;
using GUI.Core.Documents;

namespace GUI.Core.Services.RefreshFilters {
    public class CustomRefreshFilter : IRefreshFilter {
        private readonly Predicate<IDocumentView> predicate;

        public CustomRefreshFilter(Predicate<IDocumentView> predicate) {
            this.predicate = predicate;
        }

        /// <summary>
        /// The predicate decides alone, and any exception it throws reaches the caller.
        /// </summary>
        public bool IsValid(IDocumentView documentView) {
            return predicate.Invoke(documentView);
        }

    }
}
