/*
 * Per-school data for the D6 report: OuKod, a city flag, OuType, counts of classes, students and
 * teachers, and a ClassComplectLess15 value.
 */
using System;

namespace Contracts.DTO.Reports.D6
{
    [Serializable]
    public class D6Info
    {
        public long ClassComplectLess15 { get; set; }

        public string OuKod { get; set; }

        public bool IsCitySchool { get; set; }

        public long ClassCount { get; set; }

        public long StudentCount { get; set; }

        public int TeacherCount { get; set; }

        public int OuType { get; set; }
    }
}
