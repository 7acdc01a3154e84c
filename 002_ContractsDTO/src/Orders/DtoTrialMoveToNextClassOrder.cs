/*
 * Order for a trial move to the next class, holding the destination class type, source class,
 * deadline and subjects.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.Orders {
	[Serializable]
	public class DtoTrialMoveToNextClassOrder : DtoMoveClassUpDownOrder {
		public Dictionaries.ClassTypeEx DestinantionClassType { get; set; }
		public DtoSchoolClass SourceClass { get; set; }
		public DateTime? DeadLine { get; set; }
		public DtoSubject Subject { get; set; }
		public IList<DtoSubject> StudentSubjects { get; set; }
	}
}
