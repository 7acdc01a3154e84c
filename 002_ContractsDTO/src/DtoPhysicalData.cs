/*
 * Carries one dated set of physical measurements: height and weight as integers, a flag named
 * HasChronicalDecease, and six dictionary-typed assessments. All properties are freely settable.
 * The constructors differ only in whether Id comes from the caller.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoPhysicalData : DtoIdentified
    {
        public DtoPhysicalData()
        {
            // A record built without data gets Id -1. The full constructor takes its id from the
            // caller instead.
            Id = -1;
        }


        public DtoPhysicalData(long id, DateTime? date, int height, int weight, VisionType vision, bool hasChronicalDecease,
            HealthGroupType healthGroupType, PTLessonGroupType ptLessonGroupType, HearingType hearingType, BearingType bearingType,
            SpeechDefectType speechDefectType)
        {
            Id = id;
            Date = date;
            Height = height;
            Weight = weight;
            Vision = vision;
            HasChronicalDecease = hasChronicalDecease;
            HealthGroupType = healthGroupType;
            PtLessonGroupType = ptLessonGroupType;
            HearingType = hearingType;
            BearingType = bearingType;
            SpeechDefectType = speechDefectType;
        }

        public DateTime? Date { get; set; }

        public int Height { get; set; }

        public int Weight { get; set; }

        public VisionType Vision { get; set; }

        public bool HasChronicalDecease { get; set; }

        public HealthGroupType HealthGroupType { get; set; }

        public PTLessonGroupType PtLessonGroupType { get; set; }

        public HearingType HearingType { get; set; }

        public BearingType BearingType { get; set; }

        public SpeechDefectType SpeechDefectType { get; set; }
    }
}
