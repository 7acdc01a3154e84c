/*
 * Award entry of a worker card, with plain properties over private fields for the award date,
 * document details, type and subtype.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoWorkerAward : DtoIdentified
    {
        /// <summary>
        /// Sets Id to -1; the constructor that takes values does not set Id at all.
        /// </summary>
        public DtoWorkerAward()
        {
            Id = -1;
        }

    	/// <summary>
    	/// Takes awardType as non-nullable but stores it in a nullable field, so an award built
    	/// here always has its type set.
    	/// </summary>
    	public DtoWorkerAward(DateTime? awardDate, string documentName, DateTime? documentDate, string documentSeria,
    	                      string documentNumber, WorkerAwardType awardType, WorkerAwardSubType awardSubType)
    	{
    		this.awardDate = awardDate;
    		this.documentName = documentName;
    		this.documentDate = documentDate;
    		this.documentSeria = documentSeria;
    		this.documentNumber = documentNumber;
    		this.awardType = awardType;
    		this.awardSubType = awardSubType;
    	}

    	private DateTime? awardDate;
        private string documentName;
        private DateTime? documentDate;
        private string documentSeria;
        private string documentNumber;
        /// <summary>
        /// Nullable, unlike the subtype, so only the award type can be left unset.
        /// </summary>
        private WorkerAwardType? awardType;
        private WorkerAwardSubType awardSubType;

        public DateTime? AwardDate
		{
			get { return awardDate; }
			set { awardDate = value; }
		}

        public string DocumentName
		{
			get { return documentName; }
			set { documentName = value; }
		}

        public DateTime? DocumentDate
		{
			get { return documentDate; }
			set { documentDate = value; }
		}

        public string DocumentSeria 
		{
			get { return documentSeria; }
			set { documentSeria = value; }
		}

        public string DocumentNumber
		{
			get { return documentNumber; }
			set { documentNumber = value; }
		}

        public WorkerAwardType? AwardType
		{
			get { return awardType; }
			set { awardType = value; }
		}

        public WorkerAwardSubType AwardSubType
		{
			get { return awardSubType; }
			set { awardSubType = value; }
		}
    }
}
