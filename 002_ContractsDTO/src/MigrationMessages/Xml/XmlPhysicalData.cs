/*
 * Serializable physical-data record with posture, hearing, speech defect, health and PT-lesson
 * groups, integer height and weight, and nullable inspection and record dates.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.MigrationMessages.Xml
{
    [Serializable]
    public class XmlPhysicalData
    {
        public BearingType Bearing { get; set; }

        public bool HasChronicalDecease { get; set; }

        public HealthGroupType HealthGroup { get; set; }

        public HearingType Hearing { get; set; }

        public int Height { get; set; }

        public DateTime? InspectionDate { get; set; }

        public PTLessonGroupType PtLessonGroup { get; set; }

        public SpeechDefectType SpeechDefect { get; set; }

        /// <summary>
        /// Vision is kept as free text, unlike the numeric height and weight.
        /// </summary>
        public string Vision { get; set; }

        public int Weight { get; set; }

        public DateTime? Date { get; set; }
    }
}
