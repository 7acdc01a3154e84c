namespace Contracts.DTO.StazhCalculate
{
    using System;

    using Contracts.DTO.Components;
    using Contracts.DTO.WorkerCard;

    using Iesi.Collections.Generic;

    /// <summary>
    /// The dto stazh calculate.
    /// </summary>
    [Serializable]
    public class DtoStazhCalculate
    {
        /// <summary>
        /// Gets or sets the fio.
        /// </summary>
        public Fio Fio { get; set; }

        /// <summary>
        /// The identifier of the worker whose seniority kinds are listed below. Each kind may be
        /// null.
        /// </summary>
        public long WorkerId { get; set; }

        /// <summary>
        /// Gets or sets the general stazh.
        /// </summary>
        public DtoWorkerStazh GeneralStazh { get; set; }

        /// <summary>
        /// Gets or sets the continuous stazh.
        /// </summary>
        public DtoWorkerStazh ContinuousStazh { get; set; }

        /// <summary>
        /// Gets or sets the extra pay stazh.
        /// </summary>
        public DtoWorkerStazh ExtraPayStazh { get; set; }

        /// <summary>
        /// Gets or sets the pedagog stazh.
        /// </summary>
        public DtoWorkerStazh PedagogStazh { get; set; }
    }
}
