using System.Collections;
using System.Linq;

namespace GUI.Core.QueryDesigner.Filter.Expressions
{
    /// <summary>
    /// All of a list of conditions, joined with " и "; empty when the list is.
    /// </summary>
    public class AndListExpression : AbstractFilterExpression
    {
        private readonly IList list;

        public AndListExpression(IList list)
        {
            this.list = list;
        }

        public override string GetExpressionString()
        {
            return string.Join(" и ", list.Cast<IFilterExpression>().Select(e => e.GetExpressionString()).Where(s => !string.IsNullOrEmpty(s)));
        }
    }
}
