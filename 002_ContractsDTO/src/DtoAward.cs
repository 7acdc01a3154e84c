/*
 * Carries one award record: its name, date, issuer, reason and whether it was created by an order.
 * Every data property is freely settable. The constructors differ only in how Id is set.
 */
using System;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoAward : DtoIdentified
    {
        private string name;
        private DateTime? awardDate;
        private string givenBy;
        private string reason;
        private bool createdByOrder;

        /// <summary>
        /// The parameterless form marks the record with Id -1. The full constructor takes the id
        /// from its caller instead.
        /// </summary>
        public DtoAward()
        {
            Id = -1;
        }

        public DtoAward(long id, string name, DateTime? awardDate, string givenBy, string reason,
            bool createdByOrder)
        {
            Id = id;
            this.name = name;
            this.awardDate = awardDate;
            this.givenBy = givenBy;
            this.reason = reason;
            this.createdByOrder = createdByOrder;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public DateTime? AwardDate
        {
            get { return awardDate; }
            set { awardDate = value; }
        }

        public string GivenBy
        {
            get { return givenBy; }
            set { givenBy = value; }
        }

        public string Reason
        {
            get { return reason; }
            set { reason = value; }
        }

        public bool CreatedByOrder
        {
            get { return createdByOrder; }
            set { createdByOrder = value; }
        }
    }
}
