/*
 * Maps a study period type (quarter, trimester or semester) to the matching student report type
 * and to the ordered mark types of its periods. Any other enum value throws
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.Dictionaries
{
    public static class StudyPeriodTypeExtensions
    {
        /// <summary>
        /// This is an ordinary method, so an unsupported value throws at the moment of the call.
        /// For example, Trimestr gives StudentTabelTrimesters.
        /// </summary>
        public static ReportType GetStudentTabelReportType(this StudyPeriodType periodType)
        {
            switch (periodType)
            {
                case StudyPeriodType.Quarter:
                    return ReportType.StudentTabelQuarters;
                case StudyPeriodType.Trimestr:
                    return ReportType.StudentTabelTrimesters;
                case StudyPeriodType.Semestr:
                    return ReportType.StudentTabelSemesters;
                default:
                    throw new NotImplementedException(periodType.ToString());
            }
        }

        /// <summary>
        /// This is an iterator: nothing runs and nothing throws until enumeration starts. Marks
        /// come in period order, for example four for Quarter and two for Semestr.
        /// </summary>
        public static IEnumerable<StandardMarkType> MarkTypes(this StudyPeriodType periodType)
        {
            switch (periodType)
            {
                case StudyPeriodType.Quarter:
                    yield return StandardMarkType.FirstQuarter;
                    yield return StandardMarkType.SecondQuarter;
                    yield return StandardMarkType.ThirdQuarter;
                    yield return StandardMarkType.FourthQuarter;
                    break;
                case StudyPeriodType.Semestr:
                    yield return StandardMarkType.FirstSemestr;
                    yield return StandardMarkType.SecondSemestr;
                    break;
                case StudyPeriodType.Trimestr:
                    yield return StandardMarkType.FirstTrimestr;
                    yield return StandardMarkType.SecondTrimestr;
                    yield return StandardMarkType.ThirdTrimestr;
                    break;
                // For an unsupported value, the exception is raised on the first MoveNext call,
                // not when MarkTypes is called.
                default:
                    throw new NotImplementedException(periodType.ToString());
            }
        }
    }
}
