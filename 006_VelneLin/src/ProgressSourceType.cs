/*
 * Enum of four constants; None is 0, the default for unset fields.
 */
namespace VelneLin
{
    public enum ProgressSourceType
    {
        None,
        Value,
        Property,
        Class,
    }
}
