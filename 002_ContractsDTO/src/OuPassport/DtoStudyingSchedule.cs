/*
 * Groups a list of per-class schedule records with one optional schedule value. No link is kept
 * between them, so setting the overall value changes no entry's Schedule. The list stays null
 * until a caller assigns it.
 */
namespace Contracts.DTO.OuPassport
{
    using System;
    using System.Collections.Generic;

    using Contracts.DTO.Dictionaries;

    [Serializable]
    public class DtoStudyingSchedule
    {
        private IList<DtoSchoolClassStudyingShedule> classStudyingSchedules;

        private StudyingSchedule? studyingSchedule;

        public IList<DtoSchoolClassStudyingShedule> ClassStudyingSchedules
        {
            get
            {
                return this.classStudyingSchedules;
            }

            set
            {
                this.classStudyingSchedules = value;
            }
        }

        public StudyingSchedule? StudyingSchedule
        {
            get
            {
                return this.studyingSchedule;
            }

            set
            {
                this.studyingSchedule = value;
            }
        }
    }
}
