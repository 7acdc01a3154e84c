using System;

namespace Contracts.Attributes
{
    /// <summary>
    /// Marks a property that the configuration must fill in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IsNotNullAttribute : Attribute
    {
    }
}
