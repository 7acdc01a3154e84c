/*
 * Dictionary item keyed by WorkerAwardType, used as the parent type of WorkerAwardSubType.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Вид награды", "тип награды для рабочего")]
    public class WorkerAwardTypeEx : BaseDtoEnumDictionaryItem<WorkerAwardType>
    {
        public WorkerAwardTypeEx()
        {
        }
    }
}
