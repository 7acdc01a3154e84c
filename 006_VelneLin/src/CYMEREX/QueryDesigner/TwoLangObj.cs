namespace CYMEREX.QueryDesigner
{
		public class TwoLangObj
		{
			/// <summary>
			/// Name meant for programmers.
			/// </summary>
			public string MappedName; //имя в расчете на программистов
			/// <summary>
			/// Name meant for users.
			/// </summary>
			public string RussianName; //имя в расчете на пользователей

		}
}
