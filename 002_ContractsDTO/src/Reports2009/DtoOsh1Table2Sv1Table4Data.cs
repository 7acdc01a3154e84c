/*
 * Holds counts for OSH1 table 2 and SV1 table 4 of 2009: a map keyed by row number plus named
 * counts of attestats, extern students and exams.
 */
namespace Contracts.DTO.Reports2009 {
	using System;
	using System.Collections.Generic;

	[Serializable]
	public class DtoOsh1Table2Sv1Table4Data {
		/// <summary>
		/// Key - номер строки, Value - значение
		/// </summary>
		public IDictionary<int, int> Data {
			get; set;
		}

		public int NoAttestat {
			get; set;
		}

		public int BasicAttestat {
			get; set;
		}

		public int ExternBasicAttestat {
			get; set;
		}

		public int FullAttestat {
			get; set;
		}

		public int ExternFullAttestat {
			get; set;
		}

		public int ExternTotal {
			get; set;
		}

		public int VypuskExam {
			get; set;
		}

		public int EgeRussian {
			get; set;
		}

		public int EgeRussianPassed {
			get; set;
		}

		public int EgeMath {
			get; set;
		}

		public int EgeMathPassed {
			get; set;
		}

		/// <summary>
		/// Every count here, EgeTotal included, is stored as set and not derived from the other
		/// counts.
		/// </summary>
		public int EgeTotal {
			get; set;
		}
	}
}
