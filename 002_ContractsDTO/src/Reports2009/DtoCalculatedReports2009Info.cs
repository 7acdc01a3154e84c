/*
 * Summary of the 2009 reports for one region, built on the shared base with its default title
 * replaced.
 */
namespace Contracts.DTO.Reports2009 {
	using System;
	using Dictionaries;

	[Serializable]
	public class DtoCalculatedReports2009Info : Reports.DtoCalculatedReportsBase {
		/// <summary>
		/// The base constructor runs first and sets its default title, which this assignment then
		/// replaces.
		/// </summary>
		public DtoCalculatedReports2009Info() {
			Title = "Отчеты 2009";
		}

		/// <summary>
		/// This property and each Report property after it return an empty string and have no
		/// setter, so none of them carries data.
		/// </summary>
		public string ReportRik76_2009 {
			get {
				return string.Empty;
			}
		}

		public string ReportRik76Internats_2009 {
			get {
				return string.Empty;
			}
		}

		public string ReportRik83_2009 {
			get {
				return string.Empty;
			}
		}

		public string ReportRik83Svod_2009 {
			get {
				return string.Empty;
			}
		}

		public string ReportSv1_2009 {
			get {
				return string.Empty;
			}
		}

		public string ReportD3_2009 {
			get {
				return string.Empty;
			}
		}

		public string ReportD4_2009 {
			get {
				return string.Empty;
			}
		}

		public string ReportD6_2009 {
			get {
				return string.Empty;
			}
		}

		public string ReportD7_2009 {
			get {
				return string.Empty;
			}
		}

		public string ReportD8_2009 {
			get {
				return string.Empty;
			}
		}

		public string ReportD9_2009 {
			get {
				return string.Empty;
			}
		}

		public string ReportD12_2009 {
			get {
				return string.Empty;
			}
		}
	}
}
