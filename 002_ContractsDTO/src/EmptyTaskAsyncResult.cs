/*
 * Ignores every added result, so Results, Percent and ResultAdded handlers stay untouched.
 */
using System;

namespace Contracts.DTO
{
	[Serializable]
	public class EmptyTaskAsyncResult : TaskAsyncResult
	{
		public override void AddResult<T>(T result, double percent)
		{
		}
	}
}
