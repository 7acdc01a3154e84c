/*
 * One line of section 1 of the Sv1 report, holding counts of institutions, students, teachers,
 * consultancy and students consulted, with string forms for display and a method that sums another
 * line into this one.
 */
using System;
using System.Xml.Serialization;

namespace Contracts.DTO.Reports2009.Sv1
{
    /// <summary>
    /// XmlInclude lets XmlSerializer handle DtoSv1Table1TotalLine objects stored where a
    /// DtoSv1Table1Line is expected, such as in the report's Table1 list.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(DtoSv1Table1TotalLine))]
    public class DtoSv1Table1Line
    {
        public int StudentsConsulted { get;set; }

        /// <summary>
        /// These display properties are virtual, so a derived line such as the total line may
        /// override what is shown.
        /// </summary>
        public virtual string StudentsConsultedToDisplay
        {
            get
            {
                return StudentsConsulted.ToString();
            }
        }

        public virtual string TeachersToDisplay
        {
            get
            {
                return Teachers.ToString();
            }
        }

        public string Caption { get;set; }

        public int OuNumber { get;set; }

        public virtual string OuNumberToDisplay
        {
            get
            {
                return OuNumber.ToString();
            }
        }

        public string Name { get;set; }

        public string LineNumber { get; set; }

        public int Students { get; set; }

        public int Teachers { get; set; }

        public int Consultancy { get; set; }

        public virtual string ConsultancyToDisplay
        {
            get
            {
                return Consultancy.ToString();
            }
        }

        /// <summary>
        /// Leaves LineNumber and Name null and only sets Caption to empty.
        /// </summary>
        public DtoSv1Table1Line()
        {
            Caption = "";
        }

        public DtoSv1Table1Line(int lineNumber, string name)
        {
            // The 00 format pads to at least two digits, so 5 becomes 05 while 123 stays 123.
            LineNumber = lineNumber.ToString("00");
            Name = name;
            Caption = "";
        }

        /// <summary>
        /// Adds each numeric count of the given line, including Teachers, into this one. Caption,
        /// Name and LineNumber stay unchanged, so repeated calls on a zeroed line build column
        /// totals.
        /// </summary>
        public virtual void AddLine(DtoSv1Table1Line line)
        {
            OuNumber += line.OuNumber;
            Consultancy += line.Consultancy;
            Students += line.Students;
            StudentsConsulted += line.StudentsConsulted;
            Teachers += line.Teachers;
        }
    }
}
