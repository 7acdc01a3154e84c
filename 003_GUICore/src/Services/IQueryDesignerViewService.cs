/*
 * Query designer service. It adds classes, opens new designers, runs named queries, loads diagrams
 * by name, builds filters from TypeMetadata and lists predefined filters for a class, with a flag
 * for default filters.
 */
using System.Collections.Generic;
using Contracts.QueryDesigner;
using GUI.Core.QueryDesigner.Filter;

namespace GUI.Core.Services
{
    public interface IQueryDesignerViewService
    {
        void AddObject(string className);
        void ShowNewQueryDesigner();
        void StartQuery(string queryName, string query);
        void LoadDiagram(string diagramName);
        IFilter GetFilter(TypeMetadata typeMetadata);
        IList<PredefinedFilter> GetPredefinedFiltersForType(string className, bool useDefaultFilters);
    }
}
