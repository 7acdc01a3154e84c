using System;

namespace GUI.Core.QueryDesigner.Filter.Expressions
{
    /// <summary>
    /// Two operands and the operation between them, as "К1.Параллель = 5"; an operand may itself be
    /// such an expression ("дата между К1.Начало и К1.Конец").
    /// </summary>
    [Serializable]
    public class TwoOperandExpression : AbstractFilterExpression
    {
        public TwoOperandExpression()
        {
        }

        public TwoOperandExpression(string condition, AbstractFilterExpression one, AbstractFilterExpression two)
        {
            ExpressionCondition = condition;
            One = one;
            Two = two;
        }

        public string ExpressionCondition { get; set; }

        public AbstractFilterExpression One { get; set; }

        public AbstractFilterExpression Two { get; set; }

        public override string GetExpressionString()
        {
            return string.Format("{0} {1} {2}", One.GetExpressionString(), ExpressionCondition, Two.GetExpressionString());
        }
    }
}
