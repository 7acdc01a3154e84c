/*
 * Records an institution's preparation for a study year: a repair job list, inspection totals and
 * completed counts, acceptance flag and dates. Equality and hashing cover the same scalar fields,
 * the study year and the base comparison. JobList is in neither, so two records with different job
 * lists can still be equal.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.SchoolPreparation
{
	[Serializable]
	public class DtoSchoolPreparation : DtoIdentified
	{
		public IList<DtoSchoolPreparationRepair> JobList { get; set; }

		public long OuId { get; set; }

		public int OgpnTotal { get; set; }

		public int OgpnDone { get; set; }

		public bool AcceptComission { get; set; }

		public DateTime? DateRecord { get; set; }

		public DateTime? DateAccept { get; set; }

		public DtoStudyYear StudyYear { get; set; }

		public int RpndTotal { get; set; }

		public int RpndDone { get; set; }

		public bool Equals(DtoSchoolPreparation dtoSchoolPreparation)
		{
			if (dtoSchoolPreparation == null)
			{
				return false;
			}

			// The base comparison runs first, so a mismatch there skips all the field checks.
			if (!base.Equals(dtoSchoolPreparation))
			{
				// проверка идентификаторов и версий
				return false;
			}

			if (OgpnTotal != dtoSchoolPreparation.OgpnTotal)
			{
				return false;
			}

			if (OgpnDone != dtoSchoolPreparation.OgpnDone)
			{
				return false;
			}

			if (!Equals(AcceptComission, dtoSchoolPreparation.AcceptComission))
			{
				return false;
			}

			if (!Equals(DateRecord, dtoSchoolPreparation.DateRecord))
			{
				return false;
			}

			if (!Equals(DateAccept, dtoSchoolPreparation.DateAccept))
			{
				return false;
			}

			// The static object.Equals treats two null years as equal and otherwise calls the
			// year's own Equals.
			if (!Equals(StudyYear, dtoSchoolPreparation.StudyYear))
			{
				return false;
			}

			if (RpndTotal != dtoSchoolPreparation.RpndTotal)
			{
				return false;
			}

			if (RpndDone != dtoSchoolPreparation.RpndDone)
			{
				return false;
			}

			if (OuId != dtoSchoolPreparation.OuId)
			{
				return false;
			}

			return true;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// A null or a different type becomes null after the cast, so the typed overload
			// returns false.
			return Equals(obj as DtoSchoolPreparation);
		}

		public override int GetHashCode()
		{
			// Each step multiplies the running value by 29 and adds the next field. For example, a
			// base hash of 1 and OgpnTotal 2 give 31. The arithmetic wraps on overflow, and the
			// cast keeps only the low 32 bits of OuId.
			int result = base.GetHashCode();

			result = (29 * result) + OgpnTotal;
			result = (29 * result) + OgpnDone;
			result = (29 * result) + AcceptComission.GetHashCode();
			result = (29 * result) + DateRecord.GetHashCode();
			result = (29 * result) + DateAccept.GetHashCode();
			result = (29 * result) + (StudyYear != null ? StudyYear.GetHashCode() : 0);
			result = (29 * result) + RpndTotal;
			result = (29 * result) + RpndDone;
			result = (29 * result) + (int)OuId;

			return result;
		}
	}
}
