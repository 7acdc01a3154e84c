using System;

namespace Contracts.DTO
{
	/// <summary>
	/// Оценка (числительная или другая) с ID
	/// </summary>
	[Serializable]
	public class DtoStudentMark : DtoIdentified
	{
		public MarkValue Value { get; set; }

		public string Caption { get; set; }

		public DtoMarkType DtoMarkType { get; set; }
	}
}
