/*
 * Marks an object that carries a gettable and settable IFilter.
 */
namespace GUI.Core.QueryDesigner.Filter
{
    public interface IHasFilter
    {
        IFilter Filter { get; set; }
    }
}
