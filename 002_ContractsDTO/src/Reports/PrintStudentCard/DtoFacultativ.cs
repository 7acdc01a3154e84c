/*
 * Elective subject entry whose study year becomes a two-year span at construction.
 */
using System;

namespace Contracts.DTO.Reports.PrintStudentCard
{
    [Serializable]
    public class DtoFacultativ
    {
        public string StudyYear { get; set; }
        public string Subject { get; set; }

        public DtoFacultativ(int studyYear, string subject) 
        {
            // The span is the year and the next one, so 10 gives "10/11".
            StudyYear = String.Format("{0}/{1}", studyYear, studyYear+1);
            Subject = subject;
        }
    }
}
