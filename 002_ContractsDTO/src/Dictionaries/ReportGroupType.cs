/*
 * Report group codes start at 1, so the default zero names no member.
 */
namespace Contracts.DTO.Dictionaries
{
    public enum ReportGroupType : byte
    {
        GosReports = 1,
        OtherReports = 2,
        GosReports2009 = 3
    }
}
