/*
 * Report line DTO whose OuNonRussian and OuByLanguage columns always show the fixed text "X";
 * every other column and both constructors defer to DtoD7BasicLine.
 */
using System;

namespace Contracts.DTO.Reports2009.D7
{
    /// <summary>
    /// Реквизиты, указываемые для всех указанных групп
    /// </summary>
    [Serializable]
    public class DtoD7Line1 : DtoD7BasicLine
    {
        public override string OuNonRussian { get { return "X"; } }
        public override string OuByLanguage { get { return "X"; } }
        #region .ctor
        public DtoD7Line1() { }
        public DtoD7Line1(int lineNumber, string name) : base(lineNumber, name) { }
        #endregion //.ctor
    }
}
