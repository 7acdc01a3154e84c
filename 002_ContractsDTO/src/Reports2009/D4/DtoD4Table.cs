/*
 * A titled D4 table for 2009, with its lines kept in a list.
 */
namespace Contracts.DTO.Reports2009.D4 {
	using System;
	using System.Collections.Generic;
	using Dictionaries;

	[Serializable]
	public class DtoD4Table {
		public string Title {
			get; set;
		}
		public List<DtoD4Line> Lines {
			get; set;
		}
	}
}
