using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Stavka
{
    /// <summary>
    /// The editor of a worker's post (stavka) that the job granted and director granted order views embed:
    /// the post with its terms and contract, as the job switch order's view shows the new ones.
    /// </summary>
    public interface IEditStavkaView : IEditableDocumentView
    {
        DtoJob Job { get; set; }
        IList<DtoJob> JobList { set; }
        JobTypeEx JobType { get; set; }
        IList<JobTypeEx> JobTypeList { set; }
        JobCharacter JobCharacter { get; set; }
        IList<JobCharacter> JobCharacterList { set; }
        double StavkaPercent { get; set; }
        Money Money { get; set; }
        Money ExtraMoney { get; set; }
        WorkerRating Rating { get; set; }
        IList<WorkerRating> RatingList { set; }
        QualificationType Qualification { get; set; }
        IList<QualificationType> QualificationList { set; }
        string Department { get; set; }
        string ContractNumber { get; set; }
        DateTime? ContractDate { get; set; }
        DateTime? WorkingStartDate { get; set; }
        DateTime? WorkingEndDate { get; set; }
    }
}
