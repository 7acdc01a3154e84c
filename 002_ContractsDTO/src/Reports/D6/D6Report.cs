/*
 * Report payload for D6 holding a study year, the per-school D6Info list and the tables built from
 * it. Most tables use the D6TableLine1 row type, while Table2 uses DtoD6TableLine2 from the
 * Reports2009 namespace. No logic here ties the lists together, so whoever fills the report must
 * keep them consistent.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.D6
{
    [Serializable]
    public class D6Report : DtoMuoReport
    {
        /// <summary>
        /// Учебный год
        /// </summary>
        public DtoStudyYear StudyYear { get; set; }

        /// <summary>
        /// Тип отчета
        /// </summary>
        public override ReportType ReportType { get { return ReportType.D6; } set { } }

        /// <summary>
        /// Информация по О_005
        /// </summary>
        public List<D6Info> InfoList { get; set; }

        /// <summary>
        /// This ClassComplectLess15 is separate from the one on each D6Info, and nothing in this
        /// class sums them.
        /// </summary>
        public long ClassComplectLess15 { get; set; }


        public List<D6TableLine1> Table1 { get; set; }

        public List<Reports2009.D6.DtoD6TableLine2> Table2 { get; set; }

        public List<D6TableLine1> Table31 { get; set; }

        public List<D6TableLine1> Table32 { get; set; }

        public List<D6TableLine1> Table33 { get; set; }

        public List<D6TableLine1> Table41 { get; set; }

        public List<D6TableLine1> Table42 { get; set; }

        public List<D6TableLine1> Table43 { get; set; }

        public int AddPar07 { get; set; }

        public int AddPar08 { get; set; }

        public int AddPar09 { get; set; }
    }
}
