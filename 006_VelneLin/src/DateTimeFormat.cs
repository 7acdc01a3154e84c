/*
 * Date and time display modes a field can request.
 */
using System;

namespace VelneLin
{
	public enum DateTimeFormat
	{
		Date = 0,
		Time = 1,
		DateTime = 2,
		Custom = 3
	}
}
