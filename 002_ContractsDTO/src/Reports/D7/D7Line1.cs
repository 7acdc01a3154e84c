using System;

namespace Contracts.DTO.Reports.D7
{
    /// <summary>
    /// Реквизиты, указываемые для всех указанных групп
    /// </summary>
    [Serializable]
    public class D7Line1 : D7BasicLine
    {
        /// <summary>
        /// This row reports none of the non-Russian short-name figures, so both cells show "X".
        /// </summary>
        public override string OuNonRussian { get { return "X"; } }
        public override string OuByLanguage { get { return "X"; } }

        public D7Line1() { }
        public D7Line1(int lineNumber, string name) : base(lineNumber, name) { }
    }
}
