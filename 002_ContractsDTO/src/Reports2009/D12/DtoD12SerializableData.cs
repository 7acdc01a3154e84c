/*
 * Wraps the 2009 D12 report as a list of DtoD12Info rows plus two study years. GetValue serves
 * single cells by section, row and column number.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;
using Contracts.DTO.Reports2009.D12;

namespace Contracts.DTO.Reports2009.D12
{
    [Serializable]
    public class DtoD12SerializableData : DtoMuoReport, IValidableReport
    {
        /// <summary>
        /// The getter always returns D12_2009 and the setter discards any value assigned.
        /// </summary>
        public override ReportType ReportType
        {
            get
            {
                return ReportType.D12_2009;
            }
            set
            { }
        }

        public DtoStudyYear ThisYear { get; set; }
        public DtoStudyYear LastYear { get; set; }
        public List<DtoD12Info> Table { get; set; }

        public decimal GetValue(string part, int row, int column)
        {
            // Only section "1" and columns from 3 up are served, and rows are 1-based. For
            // example, part "1", row 2, column 4 reads Table[1].D12_4. Columns above 6 fall
            // outside tableGetter and throw from its indexer.
            if (part == "1" && column > 2)
                return tableGetter[column - 3](Table[row-1]);

            throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part, row, column));
        }


        /// <summary>
        /// Indexes 0 to 3 map columns 3 to 6, and the int values widen to decimal.
        /// </summary>
        private readonly IList<Func<DtoD12Info, decimal>> tableGetter = new List<Func<DtoD12Info, decimal>>()
                                                                 {
                                                                     t => t.D12_3,
                                                                     t => t.D12_4,
                                                                     t => t.D12_5,
                                                                     t => t.D12_6,
                                                                 };
    }
}
