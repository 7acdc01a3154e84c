/*
 * Empty base type for report table lines. Its XmlInclude attributes register the listed OSH1 and
 * D9 line types with XmlSerializer. A member typed as ReportLine can then be written and read back
 * as any of those types, with an xsi:type attribute naming the actual class.
 */
namespace Contracts.DTO.Reports.OSH1.AbstractReport {
	using System;
	using System.Xml.Serialization;

	using Contracts.DTO.Reports.D9.Table1;
	using Contracts.DTO.Reports.D9.Table1A;
	using Contracts.DTO.Reports.D9.Table2;
	using Contracts.DTO.Reports2009.D9.Table1;
	using Contracts.DTO.Reports2009.D9.Table1A;
	using Contracts.DTO.Reports2009.D9.Table2;

	[Serializable]
	[XmlInclude(typeof(OSH1T17Info))]
	[XmlInclude(typeof(D9Table2Line))]
	[XmlInclude(typeof(OSH1T14Info))]
	[XmlInclude(typeof(OSH1T15Info))]
	[XmlInclude(typeof(OSH1T16Info))]
	[XmlInclude(typeof(DtoD9Table1ALine))]
	[XmlInclude(typeof(OSH1T1Info))]
	[XmlInclude(typeof(OSH1T2Info))]
	[XmlInclude(typeof(OSH1T3Info))]
	[XmlInclude(typeof(OSH1T4Info))]
	[XmlInclude(typeof(OSH1T5Info))]
	[XmlInclude(typeof(OSH1T6Info))]
	[XmlInclude(typeof(OSH1T7Info))]
	[XmlInclude(typeof(OSH1HasSelfGovernment))]
	[XmlInclude(typeof(D9Table1Line))]
	[XmlInclude(typeof(D9Table1ALine))]
	[XmlInclude(typeof(DtoD9Table1Line))]
	[XmlInclude(typeof(DtoD9Table2Line))]
	public class ReportLine {
	}
}
