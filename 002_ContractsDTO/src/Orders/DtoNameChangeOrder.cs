/*
 * Student order for a name change, holding the new identity document, the applicant's position and
 * name, the submission date, and the old and new Fio. Equals and GetHashCode are defined over
 * exactly those six fields.
 */
using System;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// Описывает подготовленый приказ по ОУ о перемене имени учащегося.
	/// </summary>
	[Serializable]
	public class DtoNameChangeOrder : DtoStudentOrder
	{
		#region Variables

		private DtoDocument newDocument;
		private string workerPosition;
		private string workerFio;
		private DateTime? submitDate;
		private Fio oldFio;
		private Fio newFio;

		#endregion
		#region .ctor

		public DtoNameChangeOrder()
		{
			// A new instance starts with an empty new Fio and a new document preset to the RF
			// passport type, while OldFio stays null until assigned.
			newFio = new Fio();
			newDocument = new DtoDocument{
                DocumentType = DocumentType.PassportRF
            };
		}

		#endregion

		#region Properties
		/// <summary>
		/// Новый документ
		/// </summary>
		public DtoDocument NewDocument
		{
			get { return newDocument; }
			set { newDocument = value; }
		}

		/// <summary>
		/// Должность подавшего заявление
		/// </summary>
		public string WorkerPosition
		{
			get { return workerPosition; }
			set { workerPosition = value; }
		}

		/// <summary>
		/// ФИО подавшего заявление
		/// </summary>
		public string WorkerFio
		{
			get { return workerFio; }
			set { workerFio = value; }
		}

		/// <summary>
		/// Дата подачи заявления
		/// </summary>
		public DateTime? SubmitDate
		{
			get { return submitDate; }
			set { submitDate = value; }
		}

		/// <summary>
		/// Старое ФИО
		/// </summary>
		public Fio OldFio
		{
			get { return oldFio; }
			set { oldFio = value; }
		}

		/// <summary>
		/// Новое ФИО
		/// </summary>
		public Fio NewFio
		{
			get { return newFio; }
			set { newFio = value; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Compares the six fields in turn and returns at the first difference; base-class data
		/// such as the id, order info and students is not compared.
		/// </summary>
		public bool Equals(DtoNameChangeOrder dtoNameChangeOrder)
		{
			if (dtoNameChangeOrder == null)
			{
				return false;
			}
			// object.Equals treats two nulls as equal and otherwise calls the first value's
			// Equals, so how documents and Fio compare depends on their own types.
			if (!Equals(newDocument, dtoNameChangeOrder.newDocument))
			{
				return false;
			}
			if (!Equals(workerPosition, dtoNameChangeOrder.workerPosition))
			{
				return false;
			}
			if (!Equals(workerFio, dtoNameChangeOrder.workerFio))
			{
				return false;
			}
			// Nullable dates compare by value, and two missing dates are equal.
			if (!Equals(submitDate, dtoNameChangeOrder.submitDate))
			{
				return false;
			}
			if (!Equals(oldFio, dtoNameChangeOrder.oldFio))
			{
				return false;
			}
			if (!Equals(newFio, dtoNameChangeOrder.newFio))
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

			return Equals(obj as DtoNameChangeOrder);
		}

		/// <summary>
		/// Combines the same six fields in the same order as Equals, multiplying by 29 at each step
		/// with nulls contributing 0, so equal objects get equal hashes; the products wrap on
		/// overflow in the default unchecked context.
		/// </summary>
		public override int GetHashCode()
		{
			int result = (newDocument != null ? newDocument.GetHashCode() : 0);
			result = 29 * result + (workerPosition != null ? workerPosition.GetHashCode() : 0);
			result = 29 * result + (workerFio != null ? workerFio.GetHashCode() : 0);
			// No null check is needed here because a Nullable without a value hashes to 0.
			result = 29 * result + submitDate.GetHashCode();
			result = 29 * result + (oldFio != null ? oldFio.GetHashCode() : 0);
			result = 29 * result + (newFio != null ? newFio.GetHashCode() : 0);
			return result;
		}

		#endregion
	}
}
