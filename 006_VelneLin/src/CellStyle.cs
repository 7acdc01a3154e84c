/*
 * Kinds of cell a field can be displayed with.
 */
using System;

namespace VelneLin
{
	public enum CellStyle
	{
		Ordinal = 0,
		Dictionary = 1,
		Progress = 2,
		CheckBox = 3,
		CustomBool = 4,
		Calendar = 5,
		DictionaryItems = 6
	}
}
