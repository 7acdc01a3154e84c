using System;
using System.Drawing;
using System.Runtime.Serialization;
using GUI.Core.QueryDesigner.Filter;
using GUI.Core.QueryDesigner.Filter.Expressions;

namespace GUI.Core.QueryDesigner.Windows.UI
{
    /// <summary>
    /// A condition on a class shape: the property it was set on, the filter that edits it and the
    /// expression it puts in the query's "где".
    /// </summary>
    [Serializable]
    public class QDClassFilter : ISerializable, IHasFilter
    {
        [NonSerialized] private readonly ValvalixObjectShape shape;

        public QDClassFilter(ValvalixObjectShape shape, string propertyName, IFilter filter, IFilterExpression expression)
        {
            this.shape = shape;
            PropertyName = propertyName;
            Filter = filter;
            Expression = expression;
        }

        protected QDClassFilter(SerializationInfo info, StreamingContext context)
        {
            Expression = (IFilterExpression)info.GetValue("expression", typeof(IFilterExpression));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("expression", Expression);
        }

        public string PropertyName { get; set; }
        public IFilter Filter { get; set; }
        public IFilterExpression Expression { get; private set; }
        public bool Selected { get; set; }
        public RectangleF Rect { get; set; }

        public string Text
        {
            get { return Expression == null ? string.Empty : Expression.GetExpressionString(); }
        }

        /// <summary>
        /// Opens the filter on this condition; what is changed there goes to the shape and the query.
        /// </summary>
        public virtual void Show()
        {
            if (Filter == null)
                return;
            Filter.ShowFilter(PropertyName, shape.Alias, Expression);
            shape.Expressions_ExpressionChanged(this, new ExpressionEventArgs(Expression));
        }
    }
}
