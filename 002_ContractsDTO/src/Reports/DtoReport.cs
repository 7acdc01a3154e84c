using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports
{
    /// <summary>
    /// Base of every report's data: the report type it shows as.
    /// </summary>
    [Serializable]
    public abstract class DtoReport
    {
        public abstract ReportType ReportType { get; set; }

        /// <summary>
        /// No cell of a report can be addressed by string row and column unless the report says
        /// otherwise, so this throws.
        /// </summary>
        public decimal GetValue(string part, string row, string column)
        {
            throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part, row, column));
        }
    }
}
