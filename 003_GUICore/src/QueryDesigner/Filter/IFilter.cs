/*
 * Filter contract. ShowFilter takes a property name, an alias and an expression, and Expression is
 * readable and writable.
 */
using GUI.Core.QueryDesigner.Filter.Expressions;

namespace GUI.Core.QueryDesigner.Filter
{
    public interface IFilter
    {
        void ShowFilter(string propName, string alias, IFilterExpression exp);

        /// <summary>
        /// Текущее выражение
        /// </summary>
        IFilterExpression Expression { get; set; }
    }
}
