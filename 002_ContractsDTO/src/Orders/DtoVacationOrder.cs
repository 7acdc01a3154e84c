/*
 * Vacation order for workers, keyed by worker to a per-worker grid row; the chosen vacation type
 * is pushed down to every row.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.Orders {
	[Serializable]
	public class DtoVacationOrder : DtoWorkerOrder {
		private Dictionaries.VacationType vacationType;
		public Dictionaries.VacationType VacationType {
			get { return vacationType; }
			// The type is copied only into rows present now, so rows added to VacationList
			// afterwards keep whatever type they had.
			set {
				vacationType = value;
				if (VacationList != null) {
					foreach (var vacationOrderGrid in VacationList.Values) {
						vacationOrderGrid.VacationType = vacationType;
					}
				}
			}
		}

		public IDictionary<DtoWorker, DtoVacationOrderGrid> VacationList { get; set; }

		public override IList<IDtoWorkerForOrder> WorkersToDisplay {
			get {
				// Returns null when no list is set; otherwise a new list of the current rows
				// viewed as workers for display.
				return VacationList == null ? null : new List<DtoVacationOrderGrid>(VacationList.Values).ConvertAll(p => (IDtoWorkerForOrder)p);
			}
		}
	}
}
