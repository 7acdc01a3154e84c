using System;

namespace Contracts.DTO.Reports.Sv1
{
    /// <summary>
    /// Итоговая строка 1-ой таблицы СВ-1: marks its teacher figure with an asterisk.
    /// </summary>
    [Serializable]
    public class Table1TotalLine : Sv1Table1Line
    {
        public override string TeachersToDisplay
        {
            get { return base.TeachersToDisplay + "*"; }
        }

        public Table1TotalLine()
        {
        }

        public Table1TotalLine(int lineNumber, string name) : base(lineNumber, name)
        {
        }
    }
}
