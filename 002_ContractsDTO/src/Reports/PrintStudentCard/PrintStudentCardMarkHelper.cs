/*
 * Flat record of one mark: year number, class type, mark value and subject, all set by the single
 * constructor. There is no parameterless constructor, so every field must be supplied.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.PrintStudentCard
{
    [Serializable]
    public class PrintStudentCardMarkHelper
    {
        public int YearNumber { get; set; }
        public ClassType ClassType { get; set; }
        public MarkValue Mark { get; set; }
        public string Subject { get; set; }

        public PrintStudentCardMarkHelper(int yearNumber, ClassType classType, MarkValue mark, string subject)
        {
            YearNumber = yearNumber;
            ClassType = classType;
            Mark = mark;
            Subject = subject;
        }
    }
}
