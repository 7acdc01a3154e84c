using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// Leaving order; the student-to-last-class map is kept apart from the Students list.
	/// </summary>
	[Serializable]
    public class DtoLeaveOuOrder : DtoStudentOrder
	{
		/// <summary>
        /// Причина выбытия.
		/// </summary>
		public LeavingReasonTypeEx LeavingReason { get; set; }

		/// <summary>
		/// Место выбытия.
		/// </summary>
		public LeavingPlaceTypeEx LeavingPlace { get; set; }

		/// <summary>
		/// Адрес места выбытия.
		/// </summary>
		public string Address { get; set; }

		/// <summary>
		/// Причина исключения с примечанием.
		/// </summary>
		public string Reason { get; set; }

		/// <summary>
		/// Возвращает цвязку: студент - класс, в котором студент обучался.
		/// </summary>
		public IDictionary<DtoStudent, string> StudentClass
		{
			// Read-only reference; entries change only through SetStudentClass and ClearStudents.
			get { return studentClass; }
		}

		/// <summary>
		/// Очищает StudentClass.
		/// </summary>
		public void ClearStudents()
		{
			studentClass.Clear();
		}

		public DtoLeaveOuOrder()
		{

		}

		public DtoLeaveOuOrder
			(LeavingReasonTypeEx leavingReason, LeavingPlaceTypeEx leavingPlace, string address, string reason)
		{
			LeavingPlace = leavingPlace;
			LeavingReason = leavingReason;
			Address = address;
			Reason = reason;
		}

		/// <summary>
		/// Устанавливает значение StudentClass.
		/// </summary>
		/// <param name="student"></param>
		/// <param name="lastClass"></param>
		public void SetStudentClass(DtoStudent student, string lastClass)
		{
			// Null student or class is rejected so that the map never holds null keys or values.
			if (student == null)
			{
				throw new ArgumentNullException("student");
			}

			if (lastClass == null)
			{
				throw new ArgumentNullException("lastClass");
			}

			// Overwrites the class when the same student is set again, so each student keeps one
			// class.
			studentClass[student] = lastClass;
		}

		// Fields
		private readonly IDictionary<DtoStudent, string> studentClass = new Dictionary<DtoStudent, string>();
	}
}
