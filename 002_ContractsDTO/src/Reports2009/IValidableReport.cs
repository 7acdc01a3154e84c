/*
 * Reads a decimal cell by part, using either a numeric or a string row and column.
 */
namespace Contracts.DTO.Reports2009
{
    public interface IValidableReport
    {
        decimal GetValue(string part, int row, int column);
        decimal GetValue(string part, string row, string column);
    }
}
