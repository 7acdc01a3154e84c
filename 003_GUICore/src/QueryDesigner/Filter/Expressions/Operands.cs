using System;
using System.Globalization;
using System.Xml.Serialization;

namespace GUI.Core.QueryDesigner.Filter.Expressions
{
    /// <summary>
    /// A property of the object under an alias, as "У1.Фамилия"; without an alias the property alone.
    /// </summary>
    [Serializable]
    public class OperandField : AbstractFilterExpression
    {
        public OperandField()
        {
        }

        public OperandField(string name) : this(name, null)
        {
        }

        public OperandField(string name, string alias)
        {
            Name = name;
            Alias = alias;
        }

        public string Name { get; set; }

        public string Alias { get; set; }

        public override string GetExpressionString()
        {
            return string.IsNullOrEmpty(Alias) ? Name : Alias + "." + Name;
        }
    }

    /// <summary>
    /// The object under an alias itself, as the end of a join.
    /// </summary>
    [Serializable]
    public class OperandObject : AbstractFilterExpression
    {
        public OperandObject()
        {
        }

        public OperandObject(string alias)
        {
            Alias = alias;
        }

        public string Alias { get; set; }

        public override string GetExpressionString()
        {
            return Alias;
        }
    }

    /// <summary>
    /// A value the user types in a filter; the query holds it as its text.
    /// </summary>
    [Serializable]
    public abstract class OperandConstant : AbstractFilterExpression
    {
        public string Value { get; set; }

        [XmlIgnore]
        public override bool IsEditable
        {
            get { return true; }
        }

        [XmlIgnore]
        public override string AsString
        {
            get { return Value; }
            set { Value = value; }
        }

        public override string GetExpressionString()
        {
            return Value;
        }
    }

    [Serializable]
    public class OperandNumberConstant : OperandConstant
    {
        public OperandNumberConstant()
        {
        }

        public OperandNumberConstant(decimal value)
        {
            Value = value.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// "Да" or "Нет".
    /// </summary>
    [Serializable]
    public class OperandBooleanConstant : OperandConstant
    {
        public OperandBooleanConstant()
        {
        }

        public OperandBooleanConstant(string value)
        {
            Value = value;
        }
    }

    /// <summary>
    /// A text, quoted in the query.
    /// </summary>
    [Serializable]
    public class OperandStringConstant : OperandConstant
    {
        public OperandStringConstant()
        {
        }

        public OperandStringConstant(string value)
        {
            Value = value;
        }

        public override string GetExpressionString()
        {
            return "'" + Value + "'";
        }
    }

    /// <summary>
    /// A date, as dd.MM.yyyy.
    /// </summary>
    [Serializable]
    public class OperandDateConstant : OperandConstant
    {
        public OperandDateConstant()
        {
        }

        public OperandDateConstant(DateTime value)
        {
            Value = value.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A value the server puts in when it runs the query, as "%%Текущее ОУ%%".
    /// </summary>
    [Serializable]
    public class OperandMacrosString : AbstractFilterExpression
    {
        public OperandMacrosString()
        {
        }

        public OperandMacrosString(string value)
        {
            Value = value;
        }

        public string Value { get; set; }

        public override string GetExpressionString()
        {
            return Value;
        }
    }
}
