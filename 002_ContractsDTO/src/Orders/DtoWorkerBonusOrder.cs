/*
 * Worker bonus order with bonus type, motivation and reason texts, and a per-worker map of bonus
 * sums whose values are shown as the order's workers.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.Orders {
	[Serializable]
	public class DtoWorkerBonusOrder : DtoWorkerOrder {
		public DtoWorkerBonusOrder() {}
		/// <summary>
		/// Sets the three scalar fields only; BonusSumList stays null until assigned, and
		/// WorkersToDisplay then returns null.
		/// </summary>
		public DtoWorkerBonusOrder(Dictionaries.WorkerBonusType bonusType, string motiv, string reason) {
			this.bonusType = bonusType;
			this.motiv = motiv;
			this.reason = reason;
		}

		private string motiv;
		public string Motiv {
			get { return motiv; }
			set { motiv = value; }
		}

		private string reason;
		public string Reason {
			get { return reason; }
			set { reason = value; }
		}

		private Dictionaries.WorkerBonusType bonusType;
		public Dictionaries.WorkerBonusType BonusType {
			get { return bonusType; }
			set { bonusType = value; }
		}

		private IDictionary<DtoWorker, DtoWorkerBonusSum> bonusSumList;
		public IDictionary<DtoWorker, DtoWorkerBonusSum> BonusSumList {
			get { return bonusSumList; }
			set { bonusSumList = value; }
		}

		public override IList<IDtoWorkerForOrder> WorkersToDisplay {
			get {
				// Builds a fresh list from the current map values on each read, each item viewed
				// as a worker for display.
				return BonusSumList == null ? null : new List<DtoWorkerBonusSum>(BonusSumList.Values).ConvertAll(p => (IDtoWorkerForOrder)p); 
			}
		}
	}
}
