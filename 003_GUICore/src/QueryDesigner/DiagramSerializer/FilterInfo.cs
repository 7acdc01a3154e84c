/*
 * Keeps a class filter's property name and its expression as a serializable record; the expression
 * is null unless it is a TwoOperandExpression.
 */
namespace GUI.Core.QueryDesigner.DiagramSerializer
{
    using GUI.Core.QueryDesigner.Filter.Expressions;
    using GUI.Core.QueryDesigner.Windows.UI;

    public class FilterInfo
    {
        public TwoOperandExpression Expression { get; set; }

        public string PropertyName { get; set; }

        public FilterInfo()
        { }

        public FilterInfo(QDClassFilter filter)
        {
            this.Expression = filter.Expression as TwoOperandExpression;
            this.PropertyName = filter.PropertyName;
        }
    }
}
