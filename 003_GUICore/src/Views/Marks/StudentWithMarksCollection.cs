/*
 * Wraps the students of a DtoSchoolClassMarks as a bindable list whose columns are defined at
 * runtime through ITypedList. The constructor builds the descriptors once: the student name first,
 * then one mark column per mark key of the first student. A year or period key also gets three
 * absence columns right after its mark column. MarkColumns and AbsenceColumns record the grid
 * positions of those columns, which the presenter uses to show, hide and color them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Marks {
	[Serializable]
	public class StudentWithMarksCollection : System.Collections.ObjectModel.Collection<DtoStudentWithMarks>, ITypedList {
		private readonly StudyPeriodType studyPeriodType;
		private readonly List<PropertyDescriptor> propertyDescriptors;
		/// <summary>
		/// Positions match indexes in the descriptor list, where 0 is the name column.
		/// </summary>
		public IList<int> MarkColumns { get; set; }
		public IList<int> AbsenceColumns { get; set; }

		/// <summary>
		/// Items is the list passed to the base constructor, so edits made here are edits to the
		/// DTO's Marks list.
		/// </summary>
		public IList<DtoStudentWithMarks> MarksList {
			get { return Items; }
		}

		private readonly Array standartMarkTypes = Enum.GetValues(typeof(StandardMarkType));
		/// <summary>
		/// Descriptors are built once here, so adding or removing mark keys later does not change
		/// the columns of this instance.
		/// </summary>
		public StudentWithMarksCollection(DtoSchoolClassMarks dto) : base(dto.Marks) {
			studyPeriodType = dto.StudyPeriodType;
			propertyDescriptors = GetPropertyDescriptors();
		}

		public string GetListName(PropertyDescriptor[] listAccessors) {
			return "marks";
		}

		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) {
			// With no students, no columns are reported, not even the name column.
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
			var columnIndex = 0;
			propertyDescriptors.Add(surnameProperty);
			MarkColumns = new List<int>();
			AbsenceColumns = new List<int>();
			if (Count == 0)
				return propertyDescriptors;
			// Only the first student's keys define the columns, so every student is expected to
			// carry the same keys.
			var marks = this[0];
			foreach (var key in marks.Marks.Keys) {
				propertyDescriptors.Add(new MarksPropertyDescriptor(key, marks.Marks[key].Caption, new CategoryAttribute("Marks")));
				// For example, keys FirstQuarter then -1 give mark 1, absences 2–4, and mark 5.
				MarkColumns.Add(++columnIndex);
				StandardMarkType? standartMarkType = null;
				// Compares the key with each StandardMarkType value cast to byte. Negative keys of
				// new custom types, or keys above 255, match none and get only a mark column.
				foreach (var item in standartMarkTypes) {
					if ((byte)item == key) {
						standartMarkType = (StandardMarkType)item;
						break;
					}
				}
				if (standartMarkType.HasValue)
					switch (standartMarkType.Value) {
						// These types get a mark column but no absence columns.
						case StandardMarkType.NotStandard:
						case StandardMarkType.Exam:
						case StandardMarkType.Final:
							break;
						case StandardMarkType.Year:
							// Year columns total the study period. The later group counts
							// absences per mark type. Each group is ordered illness, excused, unexcused.
							propertyDescriptors.Add(new AbsenceYearPropertyDescriptor(studyPeriodType, AbsenceType.Ill, "БП (Год)", new CategoryAttribute("Absence")));
							AbsenceColumns.Add(++columnIndex);
							propertyDescriptors.Add(new AbsenceYearPropertyDescriptor(studyPeriodType, AbsenceType.Uvazhuha, "УП (Год)", new CategoryAttribute("Absence")));
							AbsenceColumns.Add(++columnIndex);
							propertyDescriptors.Add(new AbsenceYearPropertyDescriptor(studyPeriodType, AbsenceType.Neuvazhuha, "НП (Год)", new CategoryAttribute("Absence")));
							AbsenceColumns.Add(++columnIndex);
							break;
						case StandardMarkType.FirstQuarter:
						case StandardMarkType.SecondQuarter:
						case StandardMarkType.ThirdQuarter:
						case StandardMarkType.FourthQuarter:
						case StandardMarkType.FirstSemestr:
						case StandardMarkType.SecondSemestr:
						case StandardMarkType.FirstTrimestr:
						case StandardMarkType.SecondTrimestr:
						case StandardMarkType.ThirdTrimestr:
							// The mark's caption in parentheses is appended to each absence column
							// title.
							var markName = string.Format("({0})", marks.Marks[key].Caption);
							propertyDescriptors.Add(new AbsencePropertyDescriptor(standartMarkType.Value, AbsenceType.Ill, "БП " + markName, new CategoryAttribute("Absence")));
							AbsenceColumns.Add(++columnIndex);
							propertyDescriptors.Add(new AbsencePropertyDescriptor(standartMarkType.Value, AbsenceType.Uvazhuha, "УП" + markName, new CategoryAttribute("Absence")));
							AbsenceColumns.Add(++columnIndex);
							propertyDescriptors.Add(new AbsencePropertyDescriptor(standartMarkType.Value, AbsenceType.Neuvazhuha, "НП" + markName, new CategoryAttribute("Absence")));
							AbsenceColumns.Add(++columnIndex);
							break;
						// Any other matched value also adds no absence columns.
						default:
							break;
					}
			}
				
			return propertyDescriptors;
		}
	}
}
