using System;
using Contracts.DTO.Components;
using Contracts.DTO.Orders;

namespace Contracts.DTO
{
	/// <summary>
	/// Сотрудник без даты увольнения
	/// </summary>
	[Serializable]
	public class DtoWorker : DtoIdentified, IOrderObject, IHasId, IDtoWorkerForOrder
	{
		/// <summary>
		/// The worker id is stored as the base Id, which WorkerId also reads and writes.
		/// </summary>
		public DtoWorker(long workerId, Fio fio, string tabelNumber)
		{
			Id = workerId;
			Fio = fio;
			TabelNumber = tabelNumber;
		}

		/// <summary>
		/// ID в таблице Worker
		/// </summary>
		public long WorkerId
		{
			get { return Id; }
			set { Id = value; }
		}

		public DtoWorker()
		{}

		/// <summary>
		/// ФИО
		/// </summary>
		public Fio Fio { get; set; }

		/// <summary>
		/// Табельный номер
		/// </summary>
		public string TabelNumber { get; set; }

		/// <summary>
		/// Длинное ФИО
		/// </summary>
		public string LongFio
		{
			// Throws when Fio is null.
			get
			{
				return Fio.LongFio;
			}
		}

		/// <summary>
		/// Короткое ФИО
		/// </summary>
		public string ShortFio
		{
			get
			{
				return Fio.ShortFio;
			}
		}

		/// <summary>
		/// То, что отображать в ComboBox
		/// </summary>
		public string Text
		{
			get
			{
				return LongFio;
			}
		}

	}
}
