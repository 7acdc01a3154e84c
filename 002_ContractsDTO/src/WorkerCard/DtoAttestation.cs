/*
 * Holds one staff attestation record: its date, decision text, whether it was created by an order,
 * the organ type, the rating, the reason and the document. Every property reads or writes its
 * private field directly. The parameterless constructor creates empty reason and document objects.
 * The full constructor passes the id to DtoIdentified and stores each argument as given, including
 * nulls.
 */
using System;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoAttestation : DtoIdentified
    {
        /// <summary>
        /// Nullable, so a record can exist without an attestation date.
        /// </summary>
        private Nullable<DateTime> attestationDate;
        private string attestationDecision;
        private bool createdByOrder;
        private PrikazOrganType organType;
        private WorkerRating rating;
        private AttestationReason reason;
        private AttestationDocument document;

        public Nullable<DateTime> AttestationDate
        {
            get { return attestationDate; }
            set { attestationDate = value; }
        }

        public string AttestationDecision
        {
            get { return attestationDecision; }
            set { attestationDecision = value; }
        }

        public bool CreatedByOrder
        {
            get { return createdByOrder; }
            set { createdByOrder = value; }
        }

        public PrikazOrganType OrganType
        {
            get { return organType; }
            set { organType = value; }
        }

        public WorkerRating Rating
        {
            get { return rating; }
            set { rating = value; }
        }

        public AttestationReason Reason
        {
            get { return reason; }
            set { reason = value; }
        }

        public AttestationDocument Document
        {
            get { return document; }
            set { document = value; }
        }

        /// <summary>
        /// Reason and Document start non-null, so their members can be filled right after
        /// construction. OrganType and Rating keep their type defaults.
        /// </summary>
        public DtoAttestation()
        {
            createdByOrder = false;
            Reason = new AttestationReason();
            Document = new AttestationDocument();
        }

        /// <summary>
        /// Watch the parameter order: document comes before organType, rating and reason, which
        /// differs from the field order.
        /// </summary>
        public DtoAttestation(long id, Nullable<System.DateTime> attestationDate, string attestationDecision, bool createdByOrder, AttestationDocument document, PrikazOrganType organType, WorkerRating rating, AttestationReason reason)
            : base(id)
        {
            this.attestationDate = attestationDate;
            this.attestationDecision = attestationDecision;
            this.createdByOrder = createdByOrder;
            this.document = document;
            this.organType = organType;
            this.rating = rating;
            this.reason = reason;
        }
    }
}
