/*
 * Worker row for a grid: an id passed to the base class and a name held in the Fio type.
 */
using System;
using Contracts.DTO.Components;

namespace Contracts.DTO.WorkersPad
{
    /// <summary>
    /// Работник
    /// </summary>
    [Serializable]
    public class DtoWorkerGridItem : DtoIdentified
    {
        /// <summary>
        /// Set by the constructor and replaceable later through the Fio property.
        /// </summary>
        private Fio fio;

        public DtoWorkerGridItem(long workerId, Fio fio)
            :base(workerId)
        {            
            this.fio = fio;
        }

        #region Properties

        public Fio Fio
        {
            get { return fio; }
            set { fio = value; }
        }
        #endregion
    }
}
