/*
 * Groups three status string constants; GetStatusList builds a new array of them in declaration
 * order on each call.
 */
namespace Contracts.DTO
{
    public struct OuStatuses
    {
        public const string Opened = "Открыто";
        public const string Closed = "Закрыто";
        public const string ClosedForReconstruction = "Закрыто на кап. ремонт";

        public static System.Collections.Generic.IList<string> GetStatusList()
        {
            return new[] { Opened, Closed, ClosedForReconstruction };
        }
    }
}
