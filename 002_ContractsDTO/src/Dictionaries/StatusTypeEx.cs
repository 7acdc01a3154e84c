/*
 * Dictionary item keyed by StatusType for the state of a report task, with an empty constructor
 * and a keyed constructor.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Состояние задания отчета")]
    public class StatusTypeEx : BaseDtoEnumDictionaryItem<StatusType>
    {
        public StatusTypeEx()
        {
        }

        public StatusTypeEx(StatusType key, string text)
            : base(key, text)
        {
        }
    }
}
