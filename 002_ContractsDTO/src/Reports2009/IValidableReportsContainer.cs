/*
 * Like the report lookup, but first selects the report by name.
 */
namespace Contracts.DTO.Reports2009
{
    public interface IValidableReportsContainer
    {
        decimal GetValue(string reportName, string part, string row, string column);
    }
}
