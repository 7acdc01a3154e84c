/*
 * Report line DTO that carries one real figure, a count held in NoRusTotalLong and shown as text
 * through NoRusTotal, while every other overridden column shows the fixed text "X".
 */
using System;

namespace Contracts.DTO.Reports2009.D7
{
    /// <summary>
    /// Кол-во РУПДК, у которых краткое наименование РУПДК не на русском языке (из колонки 21)
    /// </summary>
    [Serializable]
    public class DtoD7Line87 : DtoD7BasicLine
    {
        /// <summary>
        /// Settable number behind NoRusTotal; a default-constructed line leaves it at 0, so
        /// NoRusTotal reads "0", and setting 1234 makes it read "1234".
        /// </summary>
        public override long NoRusTotalLong { get; set; }
        public override string NoRusTotal { get { return NoRusTotalLong.ToString(); } }
        /// <summary>
        /// These overrides return a constant and never consult the base value.
        /// </summary>
        public override string TotalByLang { get { return "X"; } }
        public override string NoRusClass1011 { get { return "X"; } }
        public override string NoRusClass14 { get { return "X"; } }
        public override string NoRusClass59 { get { return "X"; } }
        public override string OuNonRussian { get { return "X"; } }
        public override string Class1011byLang { get { return "X"; } }
        public override string Class59byLang { get { return "X"; } }
        public override string Class14byLang { get { return "X"; } }
        #region .ctor
        public DtoD7Line87() { }
        public DtoD7Line87(int lineNumber, string name) : base(lineNumber, name) { }
        #endregion //.ctor
    }
}
