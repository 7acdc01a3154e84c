/*
 * Carries the marks of one test in one subject: the test header fields, the subject, and one
 * DtoTestParticipantMark per person with name, class, document and both marks.
 * ImportMarksColumnNames lists the column headers an imported marks table uses. These are the same
 * header strings that the XmlTestMark DataRow constructor reads.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Test
{
	[Serializable]
	public class DtoTestParticipantMark : DtoVersioned
	{
		public Fio Fio { get; set; }

        public string Class { get; set; }

        public string DocumentSeria { get; set; }

		public string DocumentNumber { get; set; }

		/// <summary>
		/// These are the five-point and hundred-point marks. XmlTestMark stores 0 when a mark cell
		/// is empty.
		/// </summary>
		public Int32 Mark5 { get; set; }

		public Int32 Mark100 { get; set; }
	}

	[Serializable]
	public class DtoTestMarks : DtoVersioned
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
		/// Предмет
		/// </summary>
		public DtoEgeSubject Subject { get; set; }

		/// <summary>
		/// Участники
		/// </summary>
        public IList<DtoTestParticipantMark> Marks { get; set; }
    }

	[Serializable]
	public class ImportMarksColumnNames
	{
		public const string Family = "Фамилия";
		public const string Name = "Имя";
		public const string Surname = "Отчество";
		public const string DocSeria = "Документ серия";
		public const string DocNumber = "Документ номер";
		public const string Mark5 = "Оценка 5б.";
		public const string Mark100 = "Оценка 100б.";

		/// <summary>
		/// Returns a new array on each call, so changing it does not affect later calls. The order
		/// is Family, Name, Surname, DocSeria, DocNumber, Mark5, Mark100.
		/// </summary>
		public static string[] ColumnTypes
		{
			get
			{
				return new[] 
				{ 
                    ImportMarksColumnNames.Family,
                    ImportMarksColumnNames.Name, 
                    ImportMarksColumnNames.Surname, 
                    ImportMarksColumnNames.DocSeria,
					ImportMarksColumnNames.DocNumber,
					ImportMarksColumnNames.Mark5,
					ImportMarksColumnNames.Mark100
				};
			}
		}
	}
}
