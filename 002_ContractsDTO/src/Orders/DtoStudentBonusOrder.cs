/*
 * Student order for a bonus, adding a bonus type, a motivation text and a reason text to the
 * inherited student-order data.
 */
using System;

namespace Contracts.DTO.Orders {
	[Serializable]
	public class DtoStudentBonusOrder : DtoStudentOrder {
		private string motivation;
		public string Motivation {
			get { return motivation; }
			set { motivation = value; }
		}

		private Dictionaries.StudentBonusType bonusType;
		public Dictionaries.StudentBonusType BonusType {
			get { return bonusType; }
			set { bonusType = value; }
		}
		private string reason;
		public string Reason {
			get { return reason; }
			set { reason = value; }
		}
	}
}
