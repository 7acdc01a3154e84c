/*
 * Maps each ReportType to the inputs its report needs: which kind of date parameter, whether a
 * study period is required, and whether an OU list is needed. Each method names its exceptions in
 * a switch and returns a default for every other type. A report type missing from every case
 * therefore gets None, no study period and an OU list.
 */
using System;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    public static class ReportTypeExtensions
    {
        public static ReportParamType ParamType(this ReportType type)
        {
            switch (type)
            {
                case ReportType.EnteredList:
                case ReportType.LeftList:
                case ReportType.Movement:
                    return ReportParamType.Period;

                case ReportType.ClassRuk:
                case ReportType.WorkerAge:
                case ReportType.ClassRukSubv:    
                case ReportType.TeachingLoadBySubject:
                case ReportType.TeachingLoadByTeacher:    
                case ReportType.StudyPeriodResult:
                    return ReportParamType.Date;
            }
            return ReportParamType.None;
        }
        public static bool NeedStudyPeriod(this ReportType type)
        {
            switch (type)
            {
                case ReportType.SubjectTeacher:
                case ReportType.ClassMaster:
                // StudyPeriodResult is also in the Date group of ParamType, so it needs both a
                // date and a study period.
                case ReportType.StudyPeriodResult:
                    return true;
            }
            return false;
        }
        public static bool NeedOuList(this ReportType type)
        {
            switch (type)
            {
                case ReportType.SubjectTeacher:
                case ReportType.ClassRuk:
                case ReportType.StudentsInClass:
                case ReportType.ClassMaster:
                    return false;
            }
            return true;
        }
    }
}
