/*
 * Declares an expression event delegate and the filter expression contract: its expression string,
 * an editable flag and read-write AsString text.
 */
using System;

namespace GUI.Core.QueryDesigner.Filter.Expressions
{
    [Serializable] public delegate void ExpressionEventHandler(object sender, ExpressionEventArgs e);

    public interface IFilterExpression
    {
        string GetExpressionString();

        bool IsEditable { get; }

        string AsString { get; set; }
    }
}
