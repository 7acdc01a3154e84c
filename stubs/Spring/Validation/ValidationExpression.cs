// Stand-in for Spring.NET (not served by any registry): the small expression language of the
// validators' Test and When. Property paths from the validated object (Name, Address.City,
// Name.Length, Name.Trim()), literals ('text', 12, 1.5, null, true, false), comparisons
// (== != < <= > >=), + and -, and/or/not (also && || !), parentheses. A path through null is null.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Spring.Validation
{
    /// <summary>
    /// Evaluates Test and When text against the validated object. It tokenizes the text once, then
    /// parses it by recursive descent, computing values while parsing: from or down through and,
    /// not, comparison, sum, unary minus and member access to literals and paths. It is far smaller
    /// than the Spring.NET expression language, with no indexers, collections or functions, and no
    /// method arguments.
    /// </summary>
    public class ValidationExpression
    {
        private static readonly string[] TwoCharOperators = { "==", "!=", "<=", ">=", "&&", "||" };
        private readonly List<string> tokens;
        private readonly object root;
        private int position;

        private ValidationExpression(string expression, object root)
        {
            tokens = Tokenize(expression);
            this.root = root;
        }

        public static object Evaluate(string expression, object root)
        {
            var parser = new ValidationExpression(expression, root);
            object value = parser.Or();
            if (parser.position < parser.tokens.Count)
                throw new FormatException("Unexpected '" + parser.tokens[parser.position] + "' in expression '" + expression + "'.");
            return value;
        }

        public static bool IsTrue(object value)
        {
            return value is bool && (bool)value;
        }

        public static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is byte || value is decimal || value is double
                   || value is float || value is uint || value is ulong || value is ushort || value is sbyte;
        }

        private static List<string> Tokenize(string text)
        {
            var result = new List<string>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                int start = i;
                if (c == '\'')
                {
                    i++;
                    while (i < text.Length && (text[i] != '\'' || i + 1 < text.Length && text[i + 1] == '\''))
                        i += text[i] == '\'' ? 2 : 1;
                    if (i >= text.Length) throw new FormatException("Unclosed text in expression '" + text + "'.");
                    i++;
                }
                else if (char.IsDigit(c))
                    while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.')) i++;
                else if (char.IsLetter(c) || c == '_')
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) i++;
                else if (i + 1 < text.Length && Array.IndexOf(TwoCharOperators, text.Substring(i, 2)) >= 0)
                    i += 2;
                else
                    i++;
                result.Add(text.Substring(start, i - start));
            }
            return result;
        }

        private string Peek()
        {
            return position < tokens.Count ? tokens[position] : null;
        }

        private bool Accept(params string[] options)
        {
            string token = Peek();
            foreach (string option in options)
            {
                if (string.Equals(token, option, StringComparison.OrdinalIgnoreCase))
                {
                    position++;
                    return true;
                }
            }
            return false;
        }

        private void Expect(string token)
        {
            if (!Accept(token)) throw new FormatException("Expected '" + token + "' in expression, got '" + Peek() + "'.");
        }

        private object Or()
        {
            object left = And();
            while (Accept("or", "||"))
            {
                object right = And();
                left = IsTrue(left) || IsTrue(right);
            }
            return left;
        }

        private object And()
        {
            object left = Not();
            while (Accept("and", "&&"))
            {
                object right = Not();
                left = IsTrue(left) && IsTrue(right);
            }
            return left;
        }

        private object Not()
        {
            if (Accept("not", "!")) return !IsTrue(Not());
            return Comparison();
        }

        private object Comparison()
        {
            object left = Sum();
            string op = Peek();
            if (op == "==" || op == "!=" || op == "<" || op == "<=" || op == ">" || op == ">=")
            {
                position++;
                object right = Sum();
                if (op == "==") return AreEqual(left, right);
                if (op == "!=") return !AreEqual(left, right);
                int? order = Compare(left, right);
                if (order == null) return false;
                switch (op)
                {
                    case "<": return order < 0;
                    case "<=": return order <= 0;
                    case ">": return order > 0;
                    default: return order >= 0;
                }
            }
            return left;
        }

        private object Sum()
        {
            object left = Unary();
            while (Peek() == "+" || Peek() == "-")
            {
                string op = tokens[position++];
                object right = Unary();
                if (IsNumber(left) && IsNumber(right))
                    left = op == "+" ? Convert.ToDecimal(left) + Convert.ToDecimal(right) : Convert.ToDecimal(left) - Convert.ToDecimal(right);
                else if (op == "+" && (left is string || right is string))
                    left = string.Concat(left, right);
                else
                    left = null;
            }
            return left;
        }

        private object Unary()
        {
            if (Accept("-"))
            {
                object value = Unary();
                return IsNumber(value) ? (object)(-Convert.ToDecimal(value)) : null;
            }
            return Postfix();
        }

        private object Postfix()
        {
            object value = Primary();
            while (Accept("."))
                value = Member(value, tokens[position++]);
            return value;
        }

        private object Primary()
        {
            string token = Peek();
            if (token == null) throw new FormatException("The expression ends too early.");
            position++;
            if (token == "(")
            {
                object value = Or();
                Expect(")");
                return value;
            }
            if (token.StartsWith("'")) return token.Substring(1, token.Length - 2).Replace("''", "'");
            if (char.IsDigit(token[0]))
                return token.Contains(".") ? (object)decimal.Parse(token, CultureInfo.InvariantCulture) : long.Parse(token, CultureInfo.InvariantCulture);
            switch (token.ToLowerInvariant())
            {
                case "null": return null;
                case "true": return true;
                case "false": return false;
            }
            return Member(root, token);
        }

        /// <summary>The property (or no-argument method, when "()" follows) of the object; null on null.</summary>
        private object Member(object target, string name)
        {
            // Spring.NET also calls methods with arguments, but here a '(' must be followed
            // directly by ')', so any argument makes Expect throw.
            bool call = Accept("(");
            if (call) Expect(")");
            if (target == null) return null;
            Type type = target.GetType();
            if (call)
            {
                MethodInfo method = type.GetMethod(name, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
                if (method == null) throw new MissingMethodException(type.FullName, name);
                return method.Invoke(target, null);
            }
            PropertyInfo property = null;
            for (Type t = type; t != null && property == null; t = t.BaseType)
                property = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (property != null) return property.GetValue(target, null);
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
            if (field != null) return field.GetValue(target);
            throw new MissingMemberException(type.FullName, name);
        }

        private static bool AreEqual(object left, object right)
        {
            if (left == null || right == null) return left == null && right == null;
            if (IsNumber(left) && IsNumber(right)) return Convert.ToDecimal(left) == Convert.ToDecimal(right);
            if (left.GetType().IsEnum || right.GetType().IsEnum)
                return string.Equals(left.ToString(), right.ToString(), StringComparison.OrdinalIgnoreCase)
                       || (IsNumber(left) || IsNumber(right)) && Convert.ToInt64(left) == Convert.ToInt64(right);
            return left.Equals(right);
        }

        private static int? Compare(object left, object right)
        {
            if (left == null || right == null) return null;
            if (IsNumber(left) && IsNumber(right)) return Convert.ToDecimal(left).CompareTo(Convert.ToDecimal(right));
            if (left.GetType() == right.GetType() && left is IComparable) return ((IComparable)left).CompareTo(right);
            return null;
        }
    }
}
