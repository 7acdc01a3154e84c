/*
 * Counts workers of one category in eight age bands. Total is computed from the bands on each
 * read, while Percent is a string set separately.
 */
using System;

namespace Contracts.DTO.Reports.WorkerAge
{
	[Serializable]
	public class WorkerAgeLine
	{
		/// <summary>
		/// Adds all eight bands, e.g. 2, 5 and six zeros give 7.
		/// </summary>
		public int Total
		{
			get { return Younger25 + Age2530 + Age3140 + Age4150 + Age5155 + Age5560 + Age6165 + Elder65; }
		}

		public string Percent { get; set; }

		public string LineNumber { get; set; }

		public string Name { get; set; }

		public int Younger25 { get; set; }

		public int Age2530 { get; set; }

		public int Age3140 { get; set; }

		public int Age4150 { get; set; }

		public int Age5155 { get; set; }

		public int Age5560 { get; set; }

		public int Age6165 { get; set; }

		public int Elder65 { get; set; }

		public WorkerAgeLine()
		{
		}

		/// <summary>
		/// The number becomes its text with a trailing dot, so 3 gives "3.".
		/// </summary>
		public WorkerAgeLine(int lineNumber, string name)
		{
			LineNumber = lineNumber + ".";
			Name = name;
		}
	}
}
