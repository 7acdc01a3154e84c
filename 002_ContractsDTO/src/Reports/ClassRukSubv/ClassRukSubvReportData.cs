/*
 * Report payload made of a collection date and two lists of ClassRukSubvLine rows, one for
 * CityTable and one for VillageTable.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.ClassRukSubv
{
    [Serializable]
    public class ClassRukSubvReportData : DtoMuoReport
    {
        /// <summary>
        /// Дата сбора информации
        /// </summary>
        public string Date { get; set; }

        public IList<ClassRukSubvLine> CityTable { get; set; }

        public IList<ClassRukSubvLine> VillageTable { get; set; }

        /// <summary>
        /// The setter discards its value, so assigning or deserializing never changes the type from
        /// ClassRukSubv.
        /// </summary>
        public override ReportType ReportType { get { return ReportType.ClassRukSubv; } set { } }
    }
}
