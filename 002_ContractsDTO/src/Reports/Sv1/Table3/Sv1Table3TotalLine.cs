using System;

namespace Contracts.DTO.Reports.Sv1.Table3
{
    /// <summary>
    /// Строка таблицы 3, которая является суммой предыдущих строк: shows its numbers bare.
    /// </summary>
    [Serializable]
    public class Sv1Table3TotalLine : Sv1Table3Line
    {
        public override string TotalStudents
        {
            get { return TotalStudentsNum.ToString(); }
        }

        public Sv1Table3TotalLine()
        {
        }

        public Sv1Table3TotalLine(string lineNumber, string name) : base(lineNumber, name)
        {
        }
    }

    /// <summary>
    /// The total of line 8, whose figures carry footnote marks.
    /// </summary>
    [Serializable]
    public class Sv1Table3TotalLine8 : Sv1Table3TotalLine
    {
        public override string StudentsByCorrespondence
        {
            get { return StudentsByCorrespondenceNum + " 3)"; }
        }

        public override string TotalStudents
        {
            get { return TotalStudentsNum + " 2)"; }
        }

        public Sv1Table3TotalLine8()
        {
        }

        public Sv1Table3TotalLine8(string lineNumber, string name) : base(lineNumber, name)
        {
        }
    }
}
