/*
 * Pairs a string key with a list of DtoRik83Report values; the parameterless constructor leaves
 * both properties null.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.Reports2009.Rik83
{
	[Serializable]
	public class DtoRik83SvodElement
	{
		public DtoRik83SvodElement(string key, List<DtoRik83Report> value)
		{
			Key = key;
			Value = value;
		}

		public DtoRik83SvodElement() {}

		public string Key { get; set; }

		public List<DtoRik83Report> Value { get; set; }
	}
}
