using System;
using System.Collections.Generic;
using System.ComponentModel;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Marks {
	/// <summary>
	/// Binds students to a grid with a name column, one column per mark key, and absence columns
	/// after certain standard mark types. Columns come from the first student's keys.
	/// </summary>
	[Serializable]
	public class StudentWithMarksCollection : System.Collections.ObjectModel.Collection<DtoStudentWithMarks>, ITypedList {
		private readonly StudyPeriodType studyPeriodType;
		private readonly List<PropertyDescriptor> propertyDescriptors;
		public IList<int> MarkColumns { get; set; }
		public IList<int> AbsenceColumns { get; set; }

		public IList<DtoStudentWithMarks> MarksList {
			get { return Items; }
		}

		private readonly Array standartMarkTypes = Enum.GetValues(typeof(StandardMarkType));
		public StudentWithMarksCollection(DtoSchoolClassMarks dto) : base(dto.Marks) {
			studyPeriodType = dto.StudyPeriodType;
			propertyDescriptors = GetPropertyDescriptors();
		}

		public string GetListName(PropertyDescriptor[] listAccessors) {
			return "marks";
		}

		/// <summary>
		/// With no rows, no column set is returned.
		/// </summary>
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) {
			if (Count == 0)
				return null;
			return new PropertyDescriptorCollection(propertyDescriptors.ToArray());
		}

		private List<PropertyDescriptor> GetPropertyDescriptors() {
			var propertyDescriptors = new List<PropertyDescriptor>();
			PropertyDescriptor surnameProperty = TypeDescriptor.CreateProperty(typeof(DtoStudentWithMarks), "StudentFio", typeof(string),
				new DisplayNameAttribute("Фио"),
				new ReadOnlyAttribute(true),
				new CategoryAttribute("ФИО"));
			// columnIndex tracks each descriptor's position after the name column at 0, so
			// MarkColumns and AbsenceColumns hold grid column indexes.
			var columnIndex = 0;
			propertyDescriptors.Add(surnameProperty);
			MarkColumns = new List<int>();
			AbsenceColumns = new List<int>();
			if (Count == 0)
				return propertyDescriptors;
			var marks = this[0];
			foreach (var key in marks.Marks.Keys) {
				propertyDescriptors.Add(new MarksPropertyDescriptor(key, marks.Marks[key].Caption, new CategoryAttribute("Marks")));
				// For example, keys SchoolActivity then -1 give mark 1, absences 2–4, and mark 5.
				MarkColumns.Add(++columnIndex);
				StandardMarkType? standartMarkType = null;
				foreach (var item in standartMarkTypes) {
					// Only keys equal to a StandardMarkType value as a byte count as standard.
					// Negative custom keys never match.
					if ((byte)item == key) {
						standartMarkType = (StandardMarkType)item;
						break;
					}
				}
				if (standartMarkType.HasValue)
					switch (standartMarkType.Value) {
						// These standard types get no absence columns.
						case StandardMarkType.NoMark:
						case StandardMarkType.FirstPart:
						case StandardMarkType.FirstPartExtra:
							break;
						case StandardMarkType.SchoolClassSession:
							// Session columns cover the study period. The later group counts
							// absences per mark type. Each group is ordered all, good, bad.
							propertyDescriptors.Add(new AbsenceYearPropertyDescriptor(studyPeriodType, AbsenceType.AllAbsences, "БП (Год)", new CategoryAttribute("Absence")));
							AbsenceColumns.Add(++columnIndex);
							propertyDescriptors.Add(new AbsenceYearPropertyDescriptor(studyPeriodType, AbsenceType.GoodAbsences, "УП (Год)", new CategoryAttribute("Absence")));
							AbsenceColumns.Add(++columnIndex);
							propertyDescriptors.Add(new AbsenceYearPropertyDescriptor(studyPeriodType, AbsenceType.BadAbsences, "НП (Год)", new CategoryAttribute("Absence")));
							AbsenceColumns.Add(++columnIndex);
							break;
						case StandardMarkType.SchoolActivity:
						case StandardMarkType.SeminarMark:
						case StandardMarkType.SchoolMonthMark:
						case StandardMarkType.ControlMark:
						case StandardMarkType.ControlWork:
						case StandardMarkType.FinalTest:
						case StandardMarkType.VerificationWork:
							var markName = string.Format("({0})", marks.Marks[key].Caption);
							propertyDescriptors.Add(new AbsencePropertyDescriptor(standartMarkType.Value, AbsenceType.AllAbsences, "БП " + markName, new CategoryAttribute("Absence")));
							AbsenceColumns.Add(++columnIndex);
							propertyDescriptors.Add(new AbsencePropertyDescriptor(standartMarkType.Value, AbsenceType.GoodAbsences, "УП" + markName, new CategoryAttribute("Absence")));
							AbsenceColumns.Add(++columnIndex);
							propertyDescriptors.Add(new AbsencePropertyDescriptor(standartMarkType.Value, AbsenceType.BadAbsences, "НП" + markName, new CategoryAttribute("Absence")));
							AbsenceColumns.Add(++columnIndex);
							break;
						default:
							break;
					}
			}
				
			return propertyDescriptors;
		}
	}
}
