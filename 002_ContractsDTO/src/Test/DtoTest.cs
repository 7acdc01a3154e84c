/*
 * Describes a scheduled test: its code, full and short names, participant type, date period and
 * the list of exam subjects taken. Two read-only properties build display text, one from the year
 * the period begins and one from the subject names. Equals and GetHashCode combine the base class
 * comparison with the descriptive fields; Editable is left out of both.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Components;

namespace Contracts.DTO.Test
{
	[Serializable]
	public class DtoTest : DtoVersioned
	{
		public bool Editable { get; set; }

		/// <summary>
		/// Код
		/// </summary>
		public string Code { get; set; }

		/// <summary>
		/// Название
		/// </summary>
		public string Text { get; set; }

		/// <summary>
		/// Краткое название
		/// </summary>
		public string ShortText { get; set; }

		/// <summary>
		/// Тип участников
		/// </summary>
		public TestParticipantsTypeEx ParticipantsType { get; set; }

		/// <summary>
		/// Дата проведения
		/// </summary>
		public Period Period { get; set; }

		/// <summary>
		/// Сдаваемые экзамены
		/// </summary>
		public IList<DtoEgeSubject> Subjects { get; set; }

		public DtoTest()
		{
			// Subjects starts as an empty list, so SubjectsText can loop over a new instance. If
			// it is set to null later, that loop throws.
			Subjects = new List<DtoEgeSubject>();
		}

		public String YearAndShortText
		{
			// With no period, or no begin date, the year part is empty and the result starts with
			// a space. For example, a begin year of 2012 and ShortText "Math" give "2012 Math",
			// while no date gives " Math".
			get { return String.Format("{0} {1}", (Period != null && Period.BeginDate.HasValue) ? Period.BeginDate.Value.Year.ToString() : String.Empty, ShortText); }
		}

		public String SubjectsText
		{
			get
			{
				var builder = new StringBuilder();

				foreach (var subject in Subjects)
					builder.AppendFormat("{0}, ", subject.Text);

				// Each name is followed by ", ", and TrimEnd removes the trailing commas and
				// spaces: "A, B, " becomes "A, B", and no subjects gives "". A subject name that
				// itself ends in a comma or space loses those characters too.
				return builder.ToString().TrimEnd(',', ' ');
			}
		}

		public bool Equals(DtoTest dtoTest)
		{
			if ((DtoIdentified)dtoTest == null)
				return false;

			if (!base.Equals((DtoIdentified)dtoTest))
				return false;

			if (!Object.Equals(Code, dtoTest.Code))
				return false;

			if (!Object.Equals(Text, dtoTest.Text))
				return false;

			if (!Object.Equals(ShortText, dtoTest.ShortText))
				return false;

			if (!Object.Equals(ParticipantsType, dtoTest.ParticipantsType))
				return false;

			if (!Object.Equals(Period, dtoTest.Period))
				return false;

			if (!Object.Equals(Subjects, dtoTest.Subjects))
				return false;

			return true;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
				return true;

			// For null or another type, "as" yields null, and Equals(DtoTest) turns that into
			// false.
			return Equals(obj as DtoTest);
		}

		public override int GetHashCode()
		{
			// Starts from the base hash and folds in each field that Equals compares, using
			// multiplier 29. A null field counts as 0.
			int result = base.GetHashCode();
			result = 29 * result + (Code != null ? Code.GetHashCode() : 0);
			result = 29 * result + (Text != null ? Text.GetHashCode() : 0);
			result = 29 * result + (ShortText != null ? ShortText.GetHashCode() : 0);
			result = 29 * result + (ParticipantsType != null ? ParticipantsType.GetHashCode() : 0);
			result = 29 * result + (Period != null ? Period.GetHashCode() : 0);
			result = 29 * result + (Subjects != null ? Subjects.GetHashCode() : 0);

			return result;
		}
	}
}
