/*
 * One worker's row in a vacation order: department, job, day count, work period and vacation
 * start. The end date is computed from these rather than stored. Validate gathers every problem it
 * finds into a single error entry keyed by the worker's id.
 */
using System;

using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.Utils;
using Contracts.Validation;


namespace Contracts.DTO.Orders {
	[Serializable]
	public class DtoVacationOrderGrid : DtoIdentified, IDtoWorkerForOrder {
		public long WorkerId { get { return Id; } set { Id = value; } }
		public DtoVacationOrderGrid() { }

		public DtoVacationOrderGrid(DtoWorker worker) {
			Id = worker.Id;
			Fio = worker.Fio;
			TabelNumber = worker.TabelNumber;
		}

		public string Department { get; set; }

		public string JobName { get; set; }

		public int MainDays { get; set; }

		public DateTime? WorkBeginDate { get; set; }
		public DateTime? WorkEndDate { get; set; }
		public DateTime? VacationBeginDate { get; set; }
		public string TabelNumber { get; set; }
		
		public Fio Fio { get; set; }
		
		/// <summary>
		/// Worked out by Holiday.VacationEndDate from the begin date, MainDays and the type the
		/// owning order pushed in.
		/// </summary>
		public DateTime? VacationEndDate {
			get { return Holiday.VacationEndDate(VacationBeginDate, MainDays, VacationType); }
		}

		/// <summary>
		/// Can be set from outside but read only inside this class, where it feeds the end-date
		/// calculation.
		/// </summary>
		public VacationType VacationType { private get; set; }


		public string Text {
			get { return Fio == null ? string.Empty : Fio.LongFio; }
		}

		/// <summary>
		/// Checks use the vacationType argument, not the stored property; all messages go into one
		/// text, so at most one error is added.
		/// </summary>
		public ErrorList Validate(VacationType vacationType) {
			var list = new ErrorList();
			var errorStr = new System.Text.StringBuilder();
			if (MainDays <= 0) {
				errorStr.AppendLine("Неверное количество дней отпуска");
			}

			// Only for annual vacation does the work period have to be given, ordered and long
			// enough.
			if ((string) vacationType == VacationType.AnnualVacation) {
				if (!WorkBeginDate.HasValue || !WorkEndDate.HasValue || WorkBeginDate.Value >= WorkEndDate.Value) {
					errorStr.AppendLine("Неверно задан период работы");
				}
				else {
					// Needs more than 180 whole days: 1 Jan to 30 Jun in a non-leap year is
					// exactly 180 and fails, 1 Jan to 1 Jul is 181 and passes.
					if ((WorkEndDate - WorkBeginDate).Value.Days <= 180) {
						errorStr.AppendLine("Период работы должен составлять не менее 6 месяцев");
					}
				}
			}

			if (!VacationBeginDate.HasValue) {
				errorStr.AppendLine("Неверно задан период отпуска");
			}
			else if ( Holiday.List.Contains(VacationBeginDate.Value.DayOfYear)) {
				errorStr.AppendLine("Начало отпуска попадает на праздник");
			}
			if (!String.IsNullOrEmpty(errorStr.ToString())) {
				list.AddError(Id, errorStr.ToString());
			}
			return list;
		}
	}
}
