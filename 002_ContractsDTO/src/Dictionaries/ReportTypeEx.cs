/*
 * Serializable dictionary item keyed by a ReportType value.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Тип отчета", "Тип отчета")]
    public class ReportTypeEx : BaseDtoEnumDictionaryItem<ReportType>
    {
        /// <summary>
        /// Implicitly calls the base parameterless constructor.
        /// </summary>
        public ReportTypeEx()
        {
        }

        /// <summary>
        /// Forwards key and text unchanged to the base constructor.
        /// </summary>
        public ReportTypeEx(ReportType key, string text) : base(key, text)
        {

        }
    }
}
