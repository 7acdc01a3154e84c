/*
 * Enum of three constants; Simple is 0 and so the default value.
 */
namespace VelneLin
{
    public enum ProgressCellStyle
    {
        Simple,
        Percent,
        WithMaxValue,
    }
}
