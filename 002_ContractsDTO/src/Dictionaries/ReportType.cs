/*
 * A serializable, byte-backed list of report kinds numbered 0 to 53 without gaps. 0–34 come first,
 * 35–48 hold the 2009 variants, and 49–53 follow. Every value is written out, so a new member
 * needs the next free number, 54.
 */
using System;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    public enum ReportType : byte
    {
        Osh1 = 0,
        Rik76 = 1,
        Rik76Filials = 2,
        Rik76Internats = 3,
        GraduatesDistribution = 4,
        Sv1 = 5,
        InvalidsList = 6,
        SubjectTeacher = 7,        
        EnteredList = 8,
        LeftList = 9,
        D8 = 10,
        D12 = 11,
        PrintStudentCard = 12,
        T2 = 13,        
        D7 = 14,
        D9 = 15,
        D6 = 16,
        Movement = 17,
        ClassRuk = 18,
        WorkerAge = 19,
        ClassRukSubv = 20,
        TeachingLoadBySubject = 21,
        TeachingLoadByTeacher = 22,
        StudentsInClass = 23,
        ClassMaster = 24,
        StudyPeriodResult = 25,
        D4 = 26,
        Rik83 = 27,
        Rik83City = 28,
        Rik83Village = 29,
        Rik83EveningSchools = 30,
        StudentTabelQuarters = 31,
        StudentTabelTrimesters = 32,
        StudentTabelSemesters = 33,
        EgeReport = 34,

        // 2009-2010
        Osh1_2009 = 35,
        Rik76_2009 = 36,
        Rik76Internats_2009 = 37,
        D8_2009 = 38,
        D12_2009 = 39,
        D7_2009 = 40,
        D9_2009 = 41,
        D6_2009 = 42,
        Sv1_2009 = 43,
        D4_2009 = 44,
        D3_2009 = 45,
        Rik83_2009 = 46,
        Rik83Svod_2009 = 47,
        Rik83EveningSchools_2009 = 48,

        OtherTestReport = 49,
        StudentsInClass_3col = 50,
        StudentsInClass_4col = 51,
        StudentsInClass_5col = 52,
        
        /// <summary>
        /// 53 is the highest value, and the byte type allows values up to 255.
        /// </summary>
        Test = 53
    }
}
