/*
 * Serializable set of a school class's settings made only of auto-properties, with no constructor
 * logic and no equality override, so instances compare by reference.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoSchoolClassProperties
    {
        public StudyPeriodType StudyPeriodType { get; set; }

        public DtoWorker ClassMaster { get; set; }

        /// <summary>
        /// Nullable and set independently of IsCorrectionClass; nothing in this class keeps the two
        /// in step.
        /// </summary>
        public CorrectionClassType? CorrectionClassType { get; set; }

        public EducationFormType EducationFormType { get; set; }

        public bool IsCompensatoryClass { get; set; }

        public bool IsCorrectionClass { get; set; }

        public LanguageType Language { get; set; }

        public SmenaType SmenaType { get; set; }

        public ClassMasterType ClassMasterType { get; set; }

        public OuClass OuClass { get; set; }

        public ClassProfileType ClassProfileType { get; set; }


        public bool IsClassMasterMode { get; set; }
    }
}
