/*
 * Marks a table 1 total row for display: it keeps every value and constructor of DtoSv1Table1Line
 * and only appends an asterisk to the teachers text it shows.
 */
using System;
using System.Xml.Serialization;

namespace Contracts.DTO.Reports2009.Sv1
{
    /// <summary>
    /// Строка таблицы 1 отчета статотчетности 1-НК
    /// </summary>
    [Serializable]
    public class DtoSv1Table1TotalLine : DtoSv1Table1Line
    {
        public override string TeachersToDisplay
        {
            get { return base.TeachersToDisplay + "*"; }
        }

        public DtoSv1Table1TotalLine()
        {
        }

        public DtoSv1Table1TotalLine(int lineNumber, string name) : base(lineNumber, name)
        {
        }
    }
}
