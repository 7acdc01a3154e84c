/*
 * Implicit values 0 to 3 follow the declared order, with MajorError last.
 */
namespace Contracts.DTO.Reports
{
    public enum ReportErrorType
    {
        MinorError,
        MinorWorkAround,
        Warning,
        MajorError
    }
}
