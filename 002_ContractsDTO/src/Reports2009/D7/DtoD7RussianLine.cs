/*
 * Report line DTO that shows the fixed text "X" in the four NoRus columns and leaves every other
 * column to DtoD7BasicLine.
 */
using System;

namespace Contracts.DTO.Reports2009.D7
{
    [Serializable]
    public class DtoD7RussianLine : DtoD7BasicLine
    {
        #region .ctor
        /// <summary>
        /// Adds no setup of its own beyond the base defaults.
        /// </summary>
        public DtoD7RussianLine()
        {

        }
        #endregion //.ctor

        public override string NoRusClass1011 { get { return "X"; } }
        public override string NoRusClass14 { get { return "X"; } }
        public override string NoRusTotal { get { return "X"; } }
        public override string NoRusClass59 { get { return "X"; } }
        public DtoD7RussianLine(int lineNumber, string name) : base(lineNumber, name) { }
    }
}
