/*
 * Qualification upgrade record holding the upgrade type, institution, document type, document,
 * period and reason.
 */
using System;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoQualificationUpgrade : DtoIdentified
    {
        public UpgradeType UpgradeType { get; set; }
        public UpgOrganisationType Institution { get; set; }
        public EducationDocumentType DocumentType { get; set; }
        public QualificationUpgradeDocument Document { get; set; }
        public Period Period { get; set; }
        public QualificationUpgradeReason Reason { get; set; }

        /// <summary>
        /// Creates empty Period, Document and Reason objects, so a new instance has no null in
        /// these three components.
        /// </summary>
        public DtoQualificationUpgrade()
        {
            Period = new Period();
            Document = new QualificationUpgradeDocument();
            Reason = new QualificationUpgradeReason();
        }

    	/// <summary>
    	/// Assigns every argument as given, with no null checks, and passes id to the base class.
    	/// </summary>
    	public DtoQualificationUpgrade(long id, UpgradeType upgradeType, UpgOrganisationType institution,
    	                               EducationDocumentType documentType, QualificationUpgradeDocument document,
    	                               Period period, QualificationUpgradeReason reason)
			: base(id)
    	{
    		UpgradeType = upgradeType;
    		Institution = institution;
    		DocumentType = documentType;
    		Document = document;
    		Period = period;
    		Reason = reason;
    	}
    }
}
