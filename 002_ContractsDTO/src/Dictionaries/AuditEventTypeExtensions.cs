using System.Reflection;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    public static class AuditEventTypeExtensions
    {
        /// <summary>
        /// The Russian name the event type carries in its RussianNames attribute, or its own name
        /// when it has none.
        /// </summary>
        public static string ToRusString(this AuditEventType type)
        {
            FieldInfo field = typeof(AuditEventType).GetField(type.ToString());
            var names = field == null ? null : (RussianNamesAttribute)System.Attribute.GetCustomAttribute(field, typeof(RussianNamesAttribute));
            return names == null ? type.ToString() : names.Name;
        }
    }
}
