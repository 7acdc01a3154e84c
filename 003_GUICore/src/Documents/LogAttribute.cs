using System;

namespace GUI.Core.Documents
{
    public enum LogLevel
    {
        Low
    }

    /// <summary>
    /// Marks a member whose use is worth logging, at the given level.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class LogAttribute : Attribute
    {
        public LogAttribute(LogLevel level)
        {
            Level = level;
        }

        public LogLevel Level { get; private set; }
    }
}
