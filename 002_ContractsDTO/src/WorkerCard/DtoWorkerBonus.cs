/*
 * Bonus entry of a worker card. Its constructors chain down to the id constructor, and ReadOnly
 * can be set only while the object is being constructed.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
	[Serializable]
	public class DtoWorkerBonus : DtoIdentified
	{
		public DtoWorkerBonus(long id, WorkerBonusType bonusType, string bonusMotiv, string bonusReason, int bonusSumm)
			: this(id)
		{
			this.bonusType = bonusType;
			this.bonusMotiv = bonusMotiv;
			this.bonusReason = bonusReason;
			this.bonusSumm = bonusSumm;
		}

		public bool CreatedByOrder
		{
			get { return createdByOrder; }
			set { createdByOrder = value; }
		}

		/// <summary>
		/// Uses -1 as the id when none is given.
		/// </summary>
		public DtoWorkerBonus(WorkerBonusType bonusType, string bonusMotiv, string bonusReason, int bonusSumm)
			: this(-1, bonusType, bonusMotiv, bonusReason, bonusSumm)
		{
		}

		/// <summary>
		/// Takes the sum before the reason, unlike the other overloads, and forwards them in the
		/// order the next constructor expects: for example, (t, m, 500, r, true) becomes (-1, t, m,
		/// r, 500).
		/// </summary>
		public DtoWorkerBonus(WorkerBonusType bonusType, string bonusMotiv, int bonusSumm, string bonusReason, bool readOnly)
			: this(bonusType, bonusMotiv, bonusReason, bonusSumm)
		{
			this.readOnly = readOnly;
		}

		public DtoWorkerBonus()
		{
			
		}

		public DtoWorkerBonus(long id)
		{
			Id = id;
		}

		private bool createdByOrder;
		private WorkerBonusType bonusType;
		private string bonusMotiv;
		private string bonusReason;
		/// <summary>
		/// Stored as a double, while the constructors take an int sum; the setter also accepts
		/// fractional values.
		/// </summary>
		private double bonusSumm;
		/// <summary>
		/// Set only by the constructor that has a readOnly argument; every other constructor leaves
		/// it false.
		/// </summary>
		private readonly bool readOnly;

		public WorkerBonusType BonusType
		{
			get { return bonusType; }
			set { bonusType = value; }
		}

		public string BonusMotiv
		{
			get { return bonusMotiv; }
			set { bonusMotiv = value; }
		}

		public string BonusReason
		{
			get { return bonusReason; }
			set { bonusReason = value; }
		}

		public double BonusSumm
		{
			get { return bonusSumm; }
			set { bonusSumm = value; }
		}

		public bool ReadOnly
		{
			get { return readOnly; }
		}
	}
}
