/*
 * One row of the job tree for a department: job type, group, id, title and number of workers.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkersPad
{
    /// <summary>
    /// Объект передачи данных - дерево должностей в указанном подразделении
    /// </summary>

    [Serializable]
    public class DtoJobsTreeItem 
    {
        #region Constructors

        /// <summary>
        /// Neither constructor is parameterless, so every caller must supply all five values.
        /// </summary>
        public DtoJobsTreeItem(JobType jobType, JobGroupType jobGroupType, long jobId, string jobTitle, int workersCount)
        {
            JobType = jobType;
            JobGroupType = jobGroupType;
            JobId = jobId;
            JobTitle = jobTitle;
            WorkersCount = workersCount;
        }

        /// <summary>
        /// Overload for a long count, which is cast to int. Only values up to int.MaxValue keep
        /// their value: 5L becomes 5, but in an unchecked context 2^32 becomes 0.
        /// </summary>
        public DtoJobsTreeItem(JobType jobType, JobGroupType jobGroupType, long jobId, string jobTitle, long workersCount)
            : this(jobType, jobGroupType, jobId, jobTitle, (int)workersCount)
        {
            
        }

        #endregion

        #region Properties

        public JobType JobType { get; set; }

        public JobGroupType JobGroupType { get; set; }

        public long JobId { get; set; }
       
        public string JobTitle { get; set; }

        /// <summary>
        /// Кол-во работников на должности
        /// </summary>
        public int WorkersCount { get; set; }

        #endregion
    }
}
