using System;

namespace Contracts.DTO.MigrationMessages
{
	/// <summary>
	/// Сообщение для передачи на нижний слой
	/// </summary>
	[Serializable]
	public class StudentInformationMessage : SimpleMessage
	{
		/// <summary>
		/// Id учащегося (только при отправке в БД)
		/// </summary>
		public long StudentId { get; set; }

		/// <summary>
		///  Код КИАСУО (только при отправке в БД)
		/// </summary>
		public string IxmenexCode { get; set; }
		
		/// <summary>
		/// Xml с данными об успеваемости (только при отправке в БД)
		/// </summary>
		public string XmlMarks { get; set; }
		
		/// <summary>
		/// Xml с данными о поощрениях (только при отправке в БД)
		/// </summary>
		public string XmlAwards { get; set; }
		
		/// <summary>
		/// Xml с данными о физических данных учащегося (только при отправке в БД)
		/// </summary>
		public string XmlPhysicalData { get; set; }

		/// <summary>
		/// XML с данными об олимпиадах и мероприятиях
		/// </summary>
		public string XmlAchievement { get; set; }

		/// <summary>
		/// XML с данными об отклонениях от нормы
		/// </summary>
		public string XmlDeviation { get; set; }

		public StudentInformationMessage()
		{
		}

		/// <summary>
		/// The other XML fields stay null with this constructor.
		/// </summary>
		public StudentInformationMessage(string message, string description, long studentId, string ixmenexCode, string xmlMarks)
			: base(message, description)
		{
			IxmenexCode = ixmenexCode;
			XmlMarks = xmlMarks;
			StudentId = studentId;
		}
	}
}
