/*
 * A serializable D7 report line that fixes its four non-Russian columns to "X" and takes every
 * other column from the base line.
 */
using System;

namespace Contracts.DTO.Reports.D7
{
    [Serializable]
    public class D7RussianLine : D7BasicLine
    {
        public D7RussianLine()
        {
        }

        public override string NoRusClass1011 => "X";

        public override string NoRusClass14 => "X";

        public override string NoRusTotal => "X";

        public override string NoRusClass59 => "X";

        public D7RussianLine(int lineNumber, string name)
            : base(lineNumber, name)
        {
        }
    }
}
