/*
 * Describes one row of Sv1 table 3, storing counts as integers and exposing some of them as
 * display strings whose text depends on LineType. LineType is Ordinary unless the three-argument
 * constructor sets it, and operator + sums two matching rows into a new one. XmlInclude lets
 * XmlSerializer handle Sv1Table3TotalLine and Sv1Table3TotalLine8 objects where this type is
 * declared.
 */
using System;
using System.Xml.Serialization;

namespace Contracts.DTO.Reports.Sv1.Table3
{
    [Serializable]
    [XmlInclude(typeof(Sv1Table3TotalLine))]
    [XmlInclude(typeof (Sv1Table3TotalLine8))]
    public class Sv1Table3Line
    {
        public Sv1Table3LineType LineType { get; set; }
        public string LineNumber { get; set; }
        public string Name { get; set; }
        public int InternalClasses { get; set; }
        public int InternalStudents { get; set; }
        public int ClassesByCorrespondence { get; set; }

        /// <summary>
        /// Virtual so a derived line can print other text; by default it is the plain
        /// StudentsByCorrespondenceNum.
        /// </summary>
        public virtual string StudentsByCorrespondence
        {
            get { return StudentsByCorrespondenceNum.ToString(); }
        }

        public int StudentsByCorrespondenceNum { get; set; }

        public String ExternStudents
        {

            // Class13 lines show "X" in place of a number, while any other line prints
            // ExternStudentsNum, so 5 gives "5".
            get
            {
                return LineType == Sv1Table3LineType.Class13 
                    ? "X"  
                    : ExternStudentsNum.ToString();
            }
        }

        public int ExternStudentsNum { get; set; }

        /// <summary>
        /// Total lines get the " 1)" marker appended, so 25 shows as "25 1)"; other lines show just
        /// "25".
        /// </summary>
        public virtual string TotalStudents
        {
            get { return TotalStudentsNum + (LineType == Sv1Table3LineType.Total ? " 1)" : string.Empty); }
        }

        public int TotalStudentsNum { get; set; }

        public int IndividualStudents { get; set; }

        public int SecondYearStudents { get; set; }

        public Sv1Table3Line()
        {
            LineType = Sv1Table3LineType.Ordinary;
        }

        /// <summary>
        /// Runs the two-argument constructor first, which sets Ordinary, and then replaces LineType
        /// with the given type.
        /// </summary>
        public Sv1Table3Line(string lineNumber, string name, Sv1Table3LineType type)
            : this(lineNumber, name)
        {
            LineType = type;
        }

        public Sv1Table3Line(string lineNumber, string name)
        {
            LineNumber = lineNumber;
            Name = name;
            LineType = Sv1Table3LineType.Ordinary;
        }

        /// <summary>
        /// Both rows must be non-null and share Name and LineNumber, or an exception is thrown.
        /// LineType is taken from the first operand without being compared to the second. All eight
        /// counters are summed into a new row, and the operands stay unchanged.
        /// </summary>
        public static Sv1Table3Line operator +(Sv1Table3Line first, Sv1Table3Line second)
        {
            if (first == null) throw new ArgumentNullException("first");
            if (second == null) throw new ArgumentNullException("second");
            if (first.Name != second.Name || first.LineNumber != second.LineNumber)
                throw new ArgumentException("Сложение разных Sv1Table3Line");
            return new Sv1Table3Line
                   {
                       LineNumber = first.LineNumber,
                       Name = first.Name,
                       LineType = first.LineType,
                       ClassesByCorrespondence = first.ClassesByCorrespondence + second.ClassesByCorrespondence,
                       ExternStudentsNum = first.ExternStudentsNum + second.ExternStudentsNum,
                       IndividualStudents = first.IndividualStudents + second.IndividualStudents,
                       InternalClasses = first.InternalClasses + second.InternalClasses,
                       InternalStudents = first.InternalStudents + second.InternalStudents,
                       SecondYearStudents = first.SecondYearStudents + second.SecondYearStudents,
                       StudentsByCorrespondenceNum = first.StudentsByCorrespondenceNum + second.StudentsByCorrespondenceNum,
                       TotalStudentsNum = first.TotalStudentsNum + second.TotalStudentsNum
                   };
        }
    }
}
