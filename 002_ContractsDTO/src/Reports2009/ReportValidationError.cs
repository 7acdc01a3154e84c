using System;

namespace Contracts.DTO.Reports2009
{
	/// <summary>
	/// A single failed check from report validation, carried between client and server.
	/// </summary>
	[Serializable]
	public class ReportValidationError
	{
		/// <summary>
		/// Имя отчета с ошибкой
		/// </summary>
		public string Report { get; set; }
		/// <summary>
		/// Идентификатор правила (Контроль #N)
		/// </summary>
		public string RuleId { get; set; }
		/// <summary>
		/// Правило
		/// </summary>
		public string Rule { get; set; }
		/// <summary>
		/// Замечание
		/// </summary>
		public string Remark { get; set; }  
	}
}
