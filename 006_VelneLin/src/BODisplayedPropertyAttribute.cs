using System;

namespace VelneLin
{
    /// <summary>
    /// The name a BOPropertyDescriptor shows for a business object's property when no caption
    /// is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class BODisplayedPropertyAttribute : BOAttribute
    {
        public BODisplayedPropertyAttribute(string displayName)
        {
            DisplayName = displayName;
        }

        public string DisplayName { get; private set; }
    }
}
