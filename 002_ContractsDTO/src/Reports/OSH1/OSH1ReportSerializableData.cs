/*
 * Serializable container for a whole OSH1 report. It holds an organisation id, the current and
 * previous study years, per-table line lists or single summary lines, organisation property lists
 * per table, and header parameters. Every member is a plain settable property and stays null or 0
 * until something fills it.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports.OSH1;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1ReportSerializableData : DtoReport
    {
        /// <summary>
        /// The report type is fixed to Osh1, and the empty setter discards any value, so assigning
        /// it has no effect.
        /// </summary>
        public override ReportType ReportType { get { return ReportType.Osh1; } set { } }

        public long OuId { get; set; }

        public DtoStudyYear ThisYear { get; set; }
        public DtoStudyYear LastYear { get; set; }

        public IList<OSH1T1Info> T1Data { get; set; }
        public IList<OSH1T5Info> T5Data { get; set; }
        /// <summary>
        /// T7Data, T3Data, the Enh members and T16ExtData hold one line each, while the IList
        /// members hold many.
        /// </summary>
        public OSH1T7Info T7Data { get; set; }

        public OSH1HasSelfGovernment SelfGovernment { get; set; }

        public IList<OSH1T16Info> T16Data { get; set; }
        public IList<Osh1DtoOuProperty2> OuCharsT8 { get; set; }

        public IList<OSH1T15Info> T15Data { get; set; }
        public IList<OSH1T14Info> OuCharsT14 { get; set; }
        public IList<OSH1T6Info> T6Data { get; set; }
        public OSH1T5EnhInfo T5EnhInfo { get; set; }
        public IList<OSH1T17Info> T17Data { get; set; }

        public OSH1T2EnhInfo T2EnhData { get; set; }

        public IList<Osh1DtoOuProperty>  OuCharsT6 { get; set; }

        public IList<Osh1DtoOuProperty> OuCharsT4 { get; set; }

        public OSH1T3Info T3Data { get; set; }

        public IList<OSH1T4Info> T4Data { get; set; }
        public IList<Osh1DtoOuProperty> OuCharsT16 { get; set; }

        public IList<OSH1T2Info> T2Data { get; set; }
        public OSH1T4EnhInfo T4EnhData { get; set; }

        public IList<Osh1DtoOuProperty> OuCharsT3 { get; set; }
        public IList<Osh1DtoOuProperty2> OuCharsT12 { get; set; }
        public IList<Osh1DtoOuProperty2> OuCharsT13 { get; set; }
        public IList<Osh1DtoOuProperty2> OuCharsT10 { get; set; }
        public OSH1T16Info T16ExtData { get; set; }
        public IList<Osh1DtoOuProperty> OuCharsT9 { get; set; }

        public ReportParameters Parameters { get; set; }
    }
}
