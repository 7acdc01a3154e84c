using GUI.Core.Documents;

namespace GUI.Core.Services.RefreshFilters
{
    /// <summary>
    /// One rule used by RefreshByFilters to pick the views that need a reload.
    /// </summary>
    public interface IRefreshFilter
    {
        /// <summary>
        /// Проверяет согласно фильтру, надо ли обновлять данные для представления
        /// </summary>
        /// <param name="documentView"></param>
        /// <returns></returns>
        bool IsValid(IDocumentView documentView);
    }
}
