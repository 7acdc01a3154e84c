/*
 * One line of section 2 of the Sv1 report, holding a student count as a double with its line
 * number and name.
 */
using System;

namespace Contracts.DTO.Reports2009.Sv1
{
    [Serializable]
    public class DtoSv1Table2Line
    {
        public double Students { get;set; }

        public string LineNumber { get;set; }

        public string Name { get;set; }

        public DtoSv1Table2Line()
        {
        }

        public DtoSv1Table2Line(int lineNumber, string name)
        {
            LineNumber = lineNumber.ToString("00");
            Name = name;
        }
    }
}
