/*
 * Classifies StandardMarkType values by switch into final, quarter, trimester and half-year
 * groups, and maps a mark to its study period through those group checks.
 */
namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Тип оценки
    /// </summary>
    public static class StandardMarkTypeExtensions
    {
        /// <summary>
        /// Tests quarter, then trimester, then semester, and returns the first matching period. For
        /// example, SecondQuarter gives Quarter and FirstSemestr gives Semestr. Any mark in none of
        /// these groups, such as Year, Exam, Final or NotStandard, yields null.
        /// </summary>
        public static StudyPeriodType? GetStudyPeriodType(this StandardMarkType markType)
        {
            if (markType.IsQuarter())
            {
                return StudyPeriodType.Quarter;
            }
            if (markType.IsTrimestr())
            {
                return StudyPeriodType.Trimestr;
            }
            if (markType.IsSemester())
            {
                return StudyPeriodType.Semestr;
            }
            return null;
        }

        /// <summary>
        /// Year, Exam and Final are the final marks; StandardMarkTypeComparer uses this to place
        /// them after all others.
        /// </summary>
        public static bool IsItog(this StandardMarkType markType)
        {
            switch (markType)
            {
                case StandardMarkType.Year:
                case StandardMarkType.Exam:
                case StandardMarkType.Final:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Four quarter values return true; any other mark returns false.
        /// </summary>
        public static bool IsQuarter(this StandardMarkType markType)
        {
            switch (markType)
            {
                case StandardMarkType.FirstQuarter:
                case StandardMarkType.SecondQuarter:
                case StandardMarkType.ThirdQuarter:
                case StandardMarkType.FourthQuarter:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsTrimestr(this StandardMarkType markType)
        {
            switch (markType)
            {
                case StandardMarkType.FirstTrimestr:
                case StandardMarkType.SecondTrimestr:
                case StandardMarkType.ThirdTrimestr:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// There are two half-year marks. They map to StudyPeriodType.Semestr.
        /// </summary>
        public static bool IsSemester(this StandardMarkType markType)
        {
            switch (markType)
            {
                case StandardMarkType.FirstSemestr:
                case StandardMarkType.SecondSemestr:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True for every value except NotStandard, including the final and period marks.
        /// </summary>
        public static bool IsStandard(this StandardMarkType markType)
        {
            return markType != StandardMarkType.NotStandard;
        }
    }
}
