/*
 * Text-only dictionary item for a specific worker award that can point to its broader award type.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("конкретная награда рабочего", "")]
    public class WorkerAwardSubType : BaseDtoDictionaryItem
    {
        /// <summary>
        /// This field is null after every constructor and after the implicit string conversion.
        /// Only the WorkerAwardTypeEx setter links the award to its type.
        /// </summary>
        private WorkerAwardTypeEx workerAwardTypeEx;

        public WorkerAwardTypeEx WorkerAwardTypeEx
        {
            get
            {
                return workerAwardTypeEx;
            }
            set
            {
                workerAwardTypeEx = value;
            }
        }

        public WorkerAwardSubType() : base(string.Empty)
        {
        }

        public WorkerAwardSubType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// A string converted this way has no award type attached.
        /// </summary>
        public static implicit operator WorkerAwardSubType(string str)
        {
            return new WorkerAwardSubType(str);
        }
    }
}
