/*
 * Carries the Movement report for a Period: two lists of DtoMovement rows and eight arrays of
 * DtoMovementTable3 rows, named Table3 and Table3_1 through Table3_7.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.Movement
{
	[Serializable]
	public class DtoMovementSerializableDate : DtoMuoReport
	{
		public override ReportType ReportType
		{
			get { return ReportType.Movement; }
			// Assignments are discarded, so the type stays Movement.
			set { }
		}

		#region Properties

		public IList<DtoMovement> Table1 { get; set; }

		public IList<DtoMovement> Table2 { get; set; }

		/// <summary>
		/// These are arrays rather than lists, so their length is fixed once assigned.
		/// </summary>
		public DtoMovementTable3[] Table3 { get; set; }
		public DtoMovementTable3[] Table3_1 { get; set; }
		public DtoMovementTable3[] Table3_2 { get; set; }
		public DtoMovementTable3[] Table3_3 { get; set; }
		public DtoMovementTable3[] Table3_4 { get; set; }
		public DtoMovementTable3[] Table3_5 { get; set; }
		public DtoMovementTable3[] Table3_6 { get; set; }
		public DtoMovementTable3[] Table3_7 { get; set; }
		public Period Period { get; set; }
		#endregion
	}
}
