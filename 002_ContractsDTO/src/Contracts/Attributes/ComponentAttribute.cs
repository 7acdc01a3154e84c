using System;

namespace Contracts.Attributes
{
    /// <summary>
    /// Marks a class that is stored as a part of the objects that hold it, not as an object of its
    /// own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ComponentAttribute : Attribute
    {
    }
}
