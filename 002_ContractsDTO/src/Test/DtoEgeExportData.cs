namespace Contracts.DTO.Test {
    using System;

    /// <summary>
    /// Holds the full text of the three CSV export files as strings.
    /// </summary>
    [Serializable]
    public class DtoEgeExportData {
        /// <summary>
        /// Файл участников.csv
        /// </summary>
        public string ParticipantsCsv { get; set; }

        /// <summary>
        /// Файл участников_предметы.csv
        /// </summary>
        public string ParticipantsExamsCsv { get; set; }

        /// <summary>
        /// Файл школы.csv
        /// </summary>
        public string SchoolsCsv { get; set; }
    }
}
