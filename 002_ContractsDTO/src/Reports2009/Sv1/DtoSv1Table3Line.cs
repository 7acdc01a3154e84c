/*
 * Holds one row of table 3 of the report, with counts stored as ints and some columns also exposed
 * as display strings built from those ints. Plain rows choose footnote markers or an "X" from
 * LineType. DtoSv1Table3TotalLine sums rows passed to AddLine and shows bare numbers, while
 * DtoSv1Table3TotalLine8 adds its own markers to the same sums. Equality and hashing cover only
 * the stored values, never the display strings. The XmlInclude attributes let XmlSerializer write
 * and read both total subclasses through the base type.
 */
using System;
using System.Xml.Serialization;

namespace Contracts.DTO.Reports2009.Sv1
{
    /// <summary>
    /// Строка в таблице 3
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(DtoSv1Table3TotalLine))]
    [XmlInclude(typeof(DtoSv1Table3TotalLine8))]
    public class DtoSv1Table3Line : IEquatable<DtoSv1Table3Line>
    {
        /// <summary>
        /// Тип строки
        /// </summary>
        public DtoSv1Table3LineType LineType { get; set; }

        /// <summary>
        /// Номер строки
        /// </summary>
        public string LineNumber { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }

        public int InternalClasses { get; set; }

        /// <summary>
        /// Количество обучающихся на очном отделении  в колледже
        /// </summary>
        public int InternalStudents { get; set; }

        public int ClassesByCorrespondence { get; set; }

        /// <summary>
        /// Virtual so that the total subclasses can attach their own markers; a plain row shows the
        /// bare count.
        /// </summary>
        public virtual string StudentsByCorrespondence
        {
            get { return StudentsByCorrespondenceNum.ToString(); }
        }

        public int StudentsByCorrespondenceNum { get; set; }

        public string ExternStudents
        {
            // Not virtual, so every subclass follows this too: a Class13 row shows "X" whatever
            // its count, e.g. ExternStudentsNum 5 gives "X".
            get { return LineType == DtoSv1Table3LineType.Class13 ? "X" : ExternStudentsNum.ToString(); }
        }

        public int ExternStudentsNum { get; set; }

        public virtual string TotalStudents
        {
            // An Internal row carries the " 1)" footnote marker, e.g. 120 gives "120 1)"; any
            // other type shows the bare number.
            get { return TotalStudentsNum + (LineType == DtoSv1Table3LineType.Internal ? " 1)" : string.Empty); }
        }

        public int TotalStudentsNum { get; set; }

        public int IndividualStudents { get; set; }
        public int SecondYearStudents { get; set; }

        /// <summary>
        /// XmlSerializer needs a parameterless constructor; rows built this way start as Ordinary.
        /// </summary>
        public DtoSv1Table3Line()
        {
            LineType = DtoSv1Table3LineType.Ordinary;
        }

        /// <summary>
        /// The chained constructor first sets Ordinary, and that value is then replaced by the
        /// given type.
        /// </summary>
        public DtoSv1Table3Line(string lineNumber, string name, DtoSv1Table3LineType type) : this(lineNumber, name)
        {
            LineType = type;
        }

        public DtoSv1Table3Line(string lineNumber, string name)
        {
            LineNumber = lineNumber;
            Name = name;
            LineType = DtoSv1Table3LineType.Ordinary;
        }

        /// <summary>
        /// Compares every stored field, including LineType, LineNumber and Name, but none of the
        /// derived strings. This overload does not check the runtime type.
        /// </summary>
        public bool Equals(DtoSv1Table3Line obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj.LineType, LineType) && Equals(obj.LineNumber, LineNumber) && Equals(obj.Name, Name) &&
                   obj.InternalClasses == InternalClasses && obj.InternalStudents == InternalStudents &&
                   obj.ClassesByCorrespondence == ClassesByCorrespondence &&
                   obj.StudentsByCorrespondenceNum == StudentsByCorrespondenceNum &&
                   obj.ExternStudentsNum == ExternStudentsNum && obj.TotalStudentsNum == TotalStudentsNum &&
                   obj.IndividualStudents == IndividualStudents && obj.SecondYearStudents == SecondYearStudents;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Through object.Equals, a plain row and a total row never match, even when all their
            // values are the same.
            if (obj.GetType() != GetType()) return false;
            return Equals((DtoSv1Table3Line) obj);
        }

        /// <summary>
        /// Mixes the same fields as Equals, multiplying by 397 and XOR-ing each one in. Null
        /// strings add 0, and unchecked lets the multiplication wrap instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = LineType.GetHashCode();
                result = (result*397) ^ (LineNumber != null ? LineNumber.GetHashCode() : 0);
                result = (result*397) ^ (Name != null ? Name.GetHashCode() : 0);
                result = (result*397) ^ InternalClasses;
                result = (result*397) ^ InternalStudents;
                result = (result*397) ^ ClassesByCorrespondence;
                result = (result*397) ^ StudentsByCorrespondenceNum;
                result = (result*397) ^ ExternStudentsNum;
                result = (result*397) ^ TotalStudentsNum;
                result = (result*397) ^ IndividualStudents;
                result = (result*397) ^ SecondYearStudents;
                return result;
            }
        }

        /// <summary>
        /// The static object.Equals handles null on either side before it calls the virtual
        /// Equals(object).
        /// </summary>
        public static bool operator ==(DtoSv1Table3Line left, DtoSv1Table3Line right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(DtoSv1Table3Line left, DtoSv1Table3Line right)
        {
            return !Equals(left, right);
        }
    }

    /// <summary>
    /// Строка таблицы 3, которая является суммой предыдущих строк
    /// </summary>
    [Serializable]
    public class DtoSv1Table3TotalLine : DtoSv1Table3Line
    {
        /// <summary>
        /// A total row shows bare numbers here, so its TotalStudents drops the " 1)" marker even
        /// when LineType is Internal.
        /// </summary>
        public override string StudentsByCorrespondence
        {
            get { return StudentsByCorrespondenceNum.ToString(); }
        }

        public override string TotalStudents
        {
            get { return TotalStudentsNum.ToString(); }
        }

        public DtoSv1Table3TotalLine()
        {
        }

        public DtoSv1Table3TotalLine(string lineNumber, string name) : base(lineNumber, name)
        {
        }

        /// <summary>
        /// Adds each count of the given row to this one, leaving LineType, LineNumber and Name
        /// alone; e.g. adding rows with TotalStudentsNum 10 and 15 to a fresh total gives 25. A
        /// null row throws.
        /// </summary>
        public void AddLine(DtoSv1Table3Line line)
        {
            TotalStudentsNum += line.TotalStudentsNum;
            InternalStudents += line.InternalStudents;
            InternalClasses += line.InternalClasses;
            IndividualStudents += line.IndividualStudents;
            StudentsByCorrespondenceNum += line.StudentsByCorrespondenceNum;
            ClassesByCorrespondence += line.ClassesByCorrespondence;
            SecondYearStudents += line.SecondYearStudents;
            ExternStudentsNum += line.ExternStudentsNum;
        }
    }

    /// <summary>
    /// A total row that marks TotalStudents with " 2)" and StudentsByCorrespondence with " 3)",
    /// e.g. 40 gives "40 2)"; it sums rows with the inherited AddLine.
    /// </summary>
    [Serializable]
    public class DtoSv1Table3TotalLine8 : DtoSv1Table3TotalLine
    {
        public override string StudentsByCorrespondence
        {
            get { return StudentsByCorrespondenceNum + " 3)"; }
        }

        public override string TotalStudents
        {
            get { return TotalStudentsNum + " 2)"; }
        }

        public DtoSv1Table3TotalLine8()
        {
        }

        public DtoSv1Table3TotalLine8(string lineNumber, string name) : base(lineNumber, name)
        {
        }
    }
}
