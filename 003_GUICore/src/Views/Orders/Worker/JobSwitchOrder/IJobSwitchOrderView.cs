/*
 * Order data view holding many job fields, where each selectable value comes with a write-only
 * choice list that the presenter fills: switch type, job, character, job type, rating and
 * qualification. Beside these sit money, percentage, department, contract and working-period
 * fields, and a previous Stavka picked from StavkaList.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;

namespace GUI.Core.Views.Orders.Worker.JobSwitchOrder
{
    public interface IJobSwitchOrderView : IOrderDataView
    {
        /// <summary>
        /// SwitchType and JobCharacter both use the JobCharacter enum, but each has its own choice
        /// list.
        /// </summary>
        JobCharacter SwitchType { get; set; }
        IList<JobCharacter> SwitchTypes { set; }
        string SwitchReason { get; set; }
        Money ExtraMoney { get; set; }
        Money Money { get; set; }
        double StavkaPercent { get; set; }
        string Department { get; set; }
        DtoJob Job { get; set; }
        IList<DtoJob> JobList { set; }
        JobCharacter JobCharacter { get; set; }
        IList<JobCharacter> JobCharacterList { set; }
        JobTypeEx JobType { get; set; }
        IList<JobTypeEx> JobTypeList { set; }
        WorkerRating Rating { get; set; }
        IList<WorkerRating> RatingList { set; }
        QualificationType Qualification { get; set; }
        IList<QualificationType> QualificationList { set; }
        string ContractNumber { get; set; }
        DateTime? ContractDate { get; set; }
        DateTime? WorkingStartDate { get; set; }
        DateTime? WorkingEndDate { get; set; }
        IList<DtoStavka> StavkaList { set; }
        /// <summary>
        /// OldStavka is get-only: the presenter fills StavkaList, the pick is made in the view, and
        /// OldStavkaChanged signals the presenter to read it.
        /// </summary>
        DtoStavka OldStavka { get; }

        event EventHandler OldStavkaChanged;
    }
}
