/*
 * A serializable D7 report line whose only numeric column is the non-Russian total, stored as a
 * long; every other column it overrides always yields "X", and the numbered constructor hands line
 * number and name to the base class.
 */
using System;

namespace Contracts.DTO.Reports.D7
{
    [Serializable]
    public class D7Line87 : D7BasicLine
    {
        public long NoRusTotalLong { get; set; }

        /// <summary>
        /// Default formatting gives plain digits, so 1234 becomes "1234".
        /// </summary>
        public override string NoRusTotal => NoRusTotalLong.ToString();

        public override string TotalByLang => "X";

        public override string NoRusClass1011 => "X";

        public override string NoRusClass14 => "X";

        public override string NoRusClass59 => "X";

        public override string OuNonRussian => "X";

        public override string Class1011byLang => "X";

        public override string Class59byLang => "X";

        public override string Class14byLang => "X";

        public D7Line87()
        {
        }

        public D7Line87(int lineNumber, string name)
            : base(lineNumber, name)
        {
        }
    }
}
