using System;
using System.Text;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.Validation;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// Описывает рабочего в гриде приказа об аттестации
	/// </summary>
	[Serializable]
	public class DtoAttestationOrderGrid : DtoIdentified, IDtoWorkerForOrder, IOrderObject, IHasId
    {
		#region .ctor

		/// <summary>
		/// Takes the worker's Id, so WorkerId and the row's key in ValidationError are the worker's
		/// id; throws if worker is null.
		/// </summary>
		public DtoAttestationOrderGrid(DtoWorker worker)
		{
			Id = worker.Id;
			Fio = worker.Fio;
			TabelNumber = worker.TabelNumber;
			
		}

		#endregion

		#region Properties

		public string TabelNumber { get; set; }
		/// <summary>
		/// Идентификатор рабочего в БД.
		/// </summary>
		public long WorkerId
		{
			get { return Id; }
			set { Id = value; }
		}

		/// <summary>
		/// ФИО рабочего.
		/// </summary>
		public Fio Fio { get; set; }

		/// <summary>
		/// Название должности рабочего.
		/// </summary>
		public string JobName { get; set; }

		/// <summary>
		/// Разряд работника.
		/// </summary>
		public WorkerRating WorkerRating { get; set; }

		/// <summary>
		/// Returns the long name for display, or an empty string when no name is set.
		/// </summary>
		public string Text
		{
			get
			{
				if (Fio == null)
				{
					return string.Empty;
				}

                return Fio.LongFio;
			}
		}

		#endregion Properties

		#region Public methods

		/// <summary>
		/// Only the rating is checked; a row with no rating gives one error under the worker's id,
		/// otherwise the list is empty.
		/// </summary>
		public ErrorList Validate()
		{
			var result = new ErrorList();
			var sb = new StringBuilder();

			if (WorkerRating == null)
				sb.AppendLine("Не заполнен разряд");

			if (!string.IsNullOrEmpty(sb.ToString()))
				result.AddError(Id, sb.ToString());

			return result;
		}

		#endregion Public methods
	}
}
