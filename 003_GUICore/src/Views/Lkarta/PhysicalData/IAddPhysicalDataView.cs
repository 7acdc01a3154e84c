/*
 * Holds one physical-data entry. Each dictionary choice pairs a get/set selected value with a
 * set-only list of options, beside height, weight, inspection date and a chronic-condition flag.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.PhysicalData
{
    public interface IAddPhysicalDataView : ICanBeValidated
    {
        bool HasChronicalDecease { get; set; }

        BearingType SelectedBearing { get; set; }

        IList<BearingType> BearingList { set; }

        SpeechDefectType SelectedSpeechDefect { get; set; }

        IList<SpeechDefectType> SpeechDefectList { set; }

        HearingType SelectedHearing { get; set; }

        IList<HearingType> HearingList { set; }

        PTLessonGroupType SelectedPTLessonGroup { get; set; }

        IList<PTLessonGroupType> PTLessonGroupList { set; }

        HealthGroupType SelectedHealthGroup { get; set; }

        IList<HealthGroupType> HealthGroupList { set; }

        IList<VisionType>VisionTypeList { set; }

        VisionType Vision { get; set; }

        /// <summary>
        /// Height and Weight are plain ints, so an empty entry cannot be told apart from zero,
        /// unlike the nullable InspectionDate.
        /// </summary>
        int Height { get; set; }

        int Weight { get; set; }

        System.DateTime? InspectionDate { get; set; }
    }
}
