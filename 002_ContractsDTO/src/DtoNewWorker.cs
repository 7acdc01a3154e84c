/*
 * Holds the personal and identity-document data of a new worker. The Fio property builds a full
 * name on each read by joining Family, Name and Surname with single spaces. A null part becomes
 * empty, so Family "A", Name null and Surname "B" give "A  B".
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
	[Serializable]
	public class DtoNewWorker
	{
		public DateTime? Birthdate { get; set; }

		public string Birthplace { get; set; }

		public CitizenshipType Citizenship { get; set; }

		public string DocumentGivenBy { get; set; }

		public DateTime? DocumentGivenDate { get; set; }

		public string DocumentNumber { get; set; }

		public string DocumentSeria { get; set; }

		public DocumentType? DocumentType { get; set; }

		public EducationType? EducationType { get; set; }

		public string Family { get; set; }

		public MaritalStatusType MaritalStatusType { get; set; }

		public string Name { get; set; }

		public string RegistryNumber { get; set; }

		public Sex? Sex { get; set; }
		
		public string Surname { get; set; }

		public bool YoungWorker { get; set; }

		public string Fio
		{
			get { return string.Format("{0} {1} {2}", Family, Name, Surname); }
		}
	}
}
