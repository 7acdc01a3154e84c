/*
 * Describes an institution document by number, series, validity dates and issuer. IsEmpty counts
 * only number and series.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
	[Serializable]
	public class DtoOuDocument : DtoIdentified
	{
		public OuDocumentType DocumentType { get; set; }

		public string Number { get; set; }

		public string Seria { get; set; }

		public DateTime? BeginDate { get; set; }

		public DateTime? EndDate { get; set; }

		public string WhoGaveIt { get; set; }

		/// <summary>
		/// True only when both Number and Seria are null or empty; dates and issuer are not
		/// checked.
		/// </summary>
		public bool IsEmpty
		{
			get { return string.IsNullOrEmpty(Number) && string.IsNullOrEmpty(Seria); }
		}
	}
}
