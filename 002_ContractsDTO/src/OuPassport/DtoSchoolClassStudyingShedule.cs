/*
 * Carries one school class's studying schedule, graduate type and study-type text. Boolean view
 * properties translate into the underlying enum values. The two schedule flags act as a pair of
 * exclusive switches over the nullable schedule, and IsFinal picks a graduate type from the class
 * type fixed at construction.
 */
namespace Contracts.DTO.OuPassport
{
    using System;

    using Contracts.DTO.Dictionaries;

    [Serializable]
    public class DtoSchoolClassStudyingShedule : DtoIdentified
    {
        private string schoolClass;

        private StudyingSchedule? schedule;

        private GraduateType graduateType;

        /// <summary>
        /// Set only by the constructor. IsFinal reads it to choose the graduate type.
        /// </summary>
        private readonly ClassType classType;

        private string schoolClassStudyType;

        /// <summary>
        /// graduateType and schoolClassStudyType are not set here, so they keep their default
        /// values.
        /// </summary>
        public DtoSchoolClassStudyingShedule(long id, string schoolClass, StudyingSchedule? schedule, ClassType classType)
        {
                this.Id = id;
                this.schoolClass = schoolClass;
                this.schedule = schedule;
                this.classType = classType;
        }

        public StudyingSchedule? Schedule
        {
            get
            {
                return this.schedule;
            }

            set
            {
                this.schedule = value;
            }
        }

        public string SchoolClassStudyType
        {
            get
            {
                return this.schoolClassStudyType;
            }

            set
            {
                this.schoolClassStudyType = value;
            }
        }

        public GraduateType GraduateType
        {
            get
            {
                return this.graduateType;
            }

            set
            {
                this.graduateType = value;
            }
        }

        public string SchoolClass
        {
            get
            {
                return this.schoolClass;
            }

            set
            {
                this.schoolClass = value;
            }
        }

        #region view properties

        public bool IsSchedule11
        {
            get
            {
                // A null schedule makes both IsSchedule11 and IsSchedule12 read false.
                return this.schedule == StudyingSchedule.Year11;
            }

            set
            {
                // Setting false does not clear the schedule; it switches to the other value, so
                // IsSchedule11 = false stores Year12.
                this.schedule = value ? StudyingSchedule.Year11 : StudyingSchedule.Year12;
            }
        }

        public bool IsSchedule12
        {
            get
            {
                return this.schedule == StudyingSchedule.Year12;
            }

            set
            {
                // Mirrors IsSchedule11, so false stores Year11.
                this.schedule = value ? StudyingSchedule.Year12 : StudyingSchedule.Year11;
            }
        }

        public bool IsFinal
        {
            get
            {
                return this.graduateType != GraduateType.NotGraduate;
            }

            set
            {
                // Setting true chooses by class type and relies on the order of the ClassType
                // members. _9 and _10 give BasicSchoolGraduate, and anything after _10 gives
                // FullSchoolGraduate. Below _9 the value is left as it was, so IsFinal can still
                // read false after being set true.
                if (!value)
                {
                    this.graduateType = GraduateType.NotGraduate;
                    return;
                }

                if (this.classType >= ClassType._9)
                {
                    if (this.classType == ClassType._9 || this.classType == ClassType._10)
                    {
                        this.graduateType = GraduateType.BasicSchoolGraduate;
                    }
                    else
                    {
                        this.graduateType = GraduateType.FullSchoolGraduate;
                    }
                }
            }
        }

        #endregion
    }
}
