using System;
using System.Xml.Serialization;

namespace GUI.Core.QueryDesigner.Filter.Expressions
{
    /// <summary>
    /// A part of a filter condition: a field, an object, a constant or an operation on two of them.
    /// Saved diagrams keep their filters' expressions as XML, so every kind is listed here.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(TwoOperandExpression))]
    [XmlInclude(typeof(OperandField))]
    [XmlInclude(typeof(OperandObject))]
    [XmlInclude(typeof(OperandNumberConstant))]
    [XmlInclude(typeof(OperandBooleanConstant))]
    [XmlInclude(typeof(OperandStringConstant))]
    [XmlInclude(typeof(OperandDateConstant))]
    [XmlInclude(typeof(OperandMacrosString))]
    public abstract class AbstractFilterExpression : IFilterExpression
    {
        /// <summary>
        /// The text of the expression in the query.
        /// </summary>
        public abstract string GetExpressionString();

        [XmlIgnore]
        public virtual bool IsEditable
        {
            get { return false; }
        }

        /// <summary>
        /// The text the filter editors show; only constants take a new one.
        /// </summary>
        [XmlIgnore]
        public virtual string AsString
        {
            get { return GetExpressionString(); }
            set { }
        }
    }
}
