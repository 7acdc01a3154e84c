/*
 * Passes views whose Document is an instance of T.
 */
using GUI.Core.Documents;

namespace GUI.Core.Services.RefreshFilters {
    public class DocTypeFilter<T> : CustomRefreshFilter where T : IDocument {
		public DocTypeFilter():base(d => d.Document is T) {}
    }
}
