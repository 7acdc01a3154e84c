/*
 * Keeps a class shape's filters and tells ExpressionChanged subscribers of each addition or
 * removal, passing that filter's expression in an ExpressionEventArgs. AndListExpression combines
 * the expressions of the filters present at the moment it is read into one condition.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GUI.Core.QueryDesigner.Windows.UI;

namespace GUI.Core.QueryDesigner.Filter.Expressions
{
    public class ExpressionEventArgs : EventArgs
    {
        public ExpressionEventArgs(IFilterExpression expression)
        {
            Expression = expression;
        }

        public IFilterExpression Expression { get; private set; }
    }

    /// <summary>
    /// The filters of a class shape; each addition or removal raises ExpressionChanged.
    /// </summary>
    public class ExpressionCollection : Collection<QDClassFilter>
    {
        public event ExpressionEventHandler ExpressionChanged;

        /// <summary>
        /// All the filters' conditions at once.
        /// </summary>
        public IFilterExpression AndListExpression
        {
            // Filters without an expression are left out; the list is copied now, so later
            // additions or removals do not alter the returned condition.
            get { return new AndListExpression(this.Where(f => f.Expression != null).Select(f => f.Expression).ToList()); }
        }

        protected override void InsertItem(int index, QDClassFilter item)
        {
            base.InsertItem(index, item);
            OnExpressionChanged(item);
        }

        protected override void RemoveItem(int index)
        {
            // Read before removal, since afterwards the index no longer points at this filter.
            var item = this[index];
            base.RemoveItem(index);
            OnExpressionChanged(item);
        }

        private void OnExpressionChanged(QDClassFilter filter)
        {
            if (ExpressionChanged != null)
                ExpressionChanged(this, new ExpressionEventArgs(filter.Expression));
        }
    }
}
