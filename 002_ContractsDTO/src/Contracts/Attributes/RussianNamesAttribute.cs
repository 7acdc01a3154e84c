/*
 * Attribute that carries a display name and an optional description for a class, enum, property or
 * field. Each target can have at most one, and subclasses do not inherit it.
 */
using System;
using System.Text.RegularExpressions;
using Contracts.Utils;

namespace Contracts.Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class RussianNamesAttribute : Attribute
    {
        private static readonly Regex normalizer = new Regex(@"[\s,.:?!()-]+");
        
        // ReSharper disable UnusedMember.Global
        public RussianNamesAttribute(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public RussianNamesAttribute(string name)
            : this(name, "")
        {
        }

        // ReSharper restore UnusedMember.Global

        public string Name { get; private set; }
        public string Description { get; private set; }

        public string NormalizedName
        {
            // Each run of whitespace or , . : ? ! ( ) - becomes one underscore, trailing
            // underscores are dropped, and then Capitalize is applied. Example: "Вид мероприятия
            // (район)" becomes "Вид_мероприятия_район" before Capitalize. Leading underscores
            // stay.
            get { return normalizer.Replace(Name, "_").TrimEnd('_').Capitalize(); }
        }
    }
}
