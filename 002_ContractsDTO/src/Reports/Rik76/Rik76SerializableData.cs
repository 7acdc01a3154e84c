/*
 * Carries the data of the Rik76 report as a plain serializable object with no logic of its own. It
 * holds two study years and lists of Rik76Info, Rik76Info5, Rik76Info6 and Rik76Info11 rows, plus
 * single rows (Table5Str22, Table5Str23, Razdel6Itogo, Razdel6Post, Razdel9) kept apart from the
 * lists.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.Rik76
{
    [Serializable]
    public class Rik76SerializableData : DtoMuoReport
    {
        /// <summary>
        /// ReportType here is a plain stored property rather than a fixed value, so whoever fills
        /// the object must set it.
        /// </summary>
        public override ReportType ReportType { get; set; }

        public DtoStudyYear ThisYear { get; set; }

        public DtoStudyYear LastYear { get; set; }

        public List<Rik76Info> Table1 { get; set; }

        public List<Rik76Info> Table1_4 { get; set; }

        public List<Rik76Info> QuantityClasses { get; set; }

        public List<Rik76Info> RazdelIII { get; set; }

        public List<Rik76Info> RazdelV { get; set; }

        public List<Rik76Info5> Table5 { get; set; }
        public Rik76Info5 Table5Str22 { get; set; }
        public Rik76Info5 Table5Str23 { get; set; }

        public List<Rik76Info6> Razdel6 { get; set; }
        public Rik76Info6 Razdel6Itogo { get; set; }
        public Rik76Info6 Razdel6Post { get; set; }
        public List<Rik76Info> Razdel8 { get; set; }
        public Rik76Info Razdel9 { get; set; }
        public List<Rik76Info> Razdel10 { get; set; }

        public List<Rik76Info11> Razdel11 { get; set; }
    }
}
