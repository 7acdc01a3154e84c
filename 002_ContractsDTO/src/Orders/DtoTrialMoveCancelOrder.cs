/*
 * Order cancelling a student's trial move, recording current and source class types and the
 * subject.
 */
using System;

namespace Contracts.DTO.Orders {
	[Serializable]
	public class DtoTrialMoveCancelOrder : DtoMoveClassUpDownOrder {
		public Dictionaries.ClassTypeEx CurrentClassType { get; set; }
		public DtoSubject Subject { get; set; }
		public Dictionaries.ClassType SourceClassType { get; set; }
	}
}
