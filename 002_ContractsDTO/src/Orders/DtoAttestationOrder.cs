/*
 * Worker order for attestation that keeps its workers as a dictionary from DtoWorker to a grid
 * row. It exposes those rows as the display list and also holds a statute number, a reason number
 * and date, an attestation date and a qualification type.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// DTO для приказа об аттестации рабочих и урачения их 3, 4, 5 разряда по результатам аттестации с учетом квалификационной работы.
	/// </summary>
	[Serializable]
	public class DtoAttestationOrder : DtoWorkerOrder
    {
		#region Variables

		private string ustavNumber;
		private string reasonNumber;
		private DateTime? reasonDate;
		private DateTime? attestationDate;
		private QualificationType qualificationType;
		/// <summary>
		/// Because the dictionary is keyed by worker, each worker has at most one grid row, and
		/// which keys count as the same worker depends on DtoWorker's Equals and GetHashCode.
		/// </summary>
		private IDictionary<DtoWorker, DtoAttestationOrderGrid> dtoAttestationOrderGrids;

		#endregion
		#region Properties

		/// <summary>
		/// Грид рабочих АУП для ОО
		/// </summary>
		public IDictionary<DtoWorker, DtoAttestationOrderGrid> DtoAttestationOrderGrids
		{
			get { return dtoAttestationOrderGrids; }
			set { dtoAttestationOrderGrids = value; }
		}

		/// <summary>
		/// Replaces the base list, which is built from Workers, so the display comes only from the
		/// grid rows and Workers is not read here.
		/// </summary>
		public override IList<IDtoWorkerForOrder> WorkersToDisplay
        {
            get
            {
				// With no grid the result is null rather than an empty list, as the base class
				// does when Workers is null.
				if (DtoAttestationOrderGrids == null)
				{
					return null;
				}

				var dtoAttestations = new List<IDtoWorkerForOrder>();
				// The rows are copied into a new list on every read, so changing the returned list
				// does not touch the grid, and the order follows the dictionary's enumeration of
				// its values.
				dtoAttestations.AddRange(new List<DtoAttestationOrderGrid>(DtoAttestationOrderGrids.Values));
				return dtoAttestations;
            }
        }

		public string UstavNumber
		{
			get { return ustavNumber;}
			set { ustavNumber = value; }
		}

		public string ReasonNumber
		{
			get { return reasonNumber; }
			set { reasonNumber = value; }
		}

		public DateTime? ReasonDate
		{
			get { return reasonDate; }
			set { reasonDate = value; }
		}

		public DateTime? AttestationDate
		{
			get { return attestationDate; }
			set { attestationDate = value; }
		}

		public QualificationType QualificationType
		{
			get { return qualificationType; }
			set { qualificationType = value; }
		}

		#endregion
	}
}
