/*
 * Staff panel data: the job tree items plus counts of new and old workers, all fixed by the
 * constructor and exposed read-only.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.WorkersPad
{
    /// <summary>
    /// Объект представления - Кадровой панели
    /// </summary>
    [Serializable]
    public class DtoWorkersPad
    {
        /// <summary>
        /// The field is readonly, but the list is the caller's own instance, shared as given, so
        /// changes to its contents show through JobsTreeItems.
        /// </summary>
        private readonly IList<DtoJobsTreeItem> jobsTreeItems;
        private readonly int newWorkersCount;
        private readonly int oldWorkersCount;

        #region Constructors

        /// <summary>
        /// Stores the arguments with no copy and no null check.
        /// </summary>
        public DtoWorkersPad(IList<DtoJobsTreeItem> jobsTreeItems, int newWorkersCount, int oldWorkersCount)
        {            
            this.jobsTreeItems = jobsTreeItems;
            this.newWorkersCount = newWorkersCount;
            this.oldWorkersCount = oldWorkersCount;            
        }

        #endregion

        #region Properties
        /// <summary>
        /// Дерево должностей
        /// </summary>
        public IList<DtoJobsTreeItem> JobsTreeItems
        {
            get { return jobsTreeItems; }
        }

        public int NewWorkersCount
        {
            get { return newWorkersCount; }
        }

        public int OldWorkersCount
        {
            get { return oldWorkersCount; }
        }

        #endregion
    }
}
