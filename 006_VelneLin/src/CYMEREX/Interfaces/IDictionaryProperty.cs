using System.Collections;

namespace CYMEREX.Interfaces
{
    /// <summary>
    /// A property type that lists its own dictionary values. FieldDisplayStyle creates one through
    /// its parameterless constructor and reads the values for a dictionary column; each value has
    /// the members the style names (Text, Self by default).
    /// </summary>
    public interface IDictionaryProperty
    {
        IEnumerable GetDictionaryValues();
    }
}
