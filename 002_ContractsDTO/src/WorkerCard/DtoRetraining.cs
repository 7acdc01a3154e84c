/*
 * Retraining record shaped like the qualification upgrade, with a specialization string in place
 * of the upgrade type and institution.
 */
using System;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoRetraining : DtoIdentified
    {
        public string Specialization { get; set; }
        public RetrainingDocumentType RetrainingDocumentType { get; set; }
        public QualificationUpgradeDocument Document { get; set; }
        public Period Period { get; set; }
        public QualificationUpgradeReason Reason { get; set; }

        /// <summary>
        /// Gives the same defaults as the upgrade record: fresh Period, Document and Reason objects
        /// instead of null.
        /// </summary>
        public DtoRetraining()
        {
            Period = new Period();
            Document = new QualificationUpgradeDocument();
            Reason = new QualificationUpgradeReason();
        }

    	/// <summary>
    	/// Assigns the arguments unchanged, so a null passed here stays null, and passes id to the
    	/// base class.
    	/// </summary>
    	public DtoRetraining(long id, string specialization, RetrainingDocumentType retrainingDocumentType,
    	                     QualificationUpgradeDocument document, Period period, QualificationUpgradeReason reason)
			:base(id)
    	{
    		Specialization = specialization;
    		RetrainingDocumentType = retrainingDocumentType;
    		Document = document;
    		Period = period;
    		Reason = reason;
    	}
    }
}
