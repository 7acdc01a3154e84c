/*
 * Validatable editing contract for a worker bonus, holding its type, motive, reason and sum.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.WorkerBonus
{
	public interface IWorkerBonus:ICanBeValidated
	{
		bool ReadOnly { set; }
	    WorkerBonusType BonusType { get; set; }
        IList<WorkerBonusType> BonusTypeList { set; }
		string BonusMotiv { get; set; }
		string BonusReason { get; set; }
		/// <summary>
		/// The sum is a whole-number long, with no fractional part.
		/// </summary>
		long BonusSumm { get; set; }
	}
}
