/*
 * Worker business-trip order holding purpose, destination, length, dates, payer and the reason
 * document's text, number and date. Equality and the hash code are defined over nine of these
 * fields.
 */
using System;

namespace Contracts.DTO.Orders {
    [Serializable]
    public class DtoWorkerBusinessTripOrder : DtoWorkerOrder {
        public DtoWorkerBusinessTripOrder() { }

        public string JobName { get; set; }
        public string Purpose { get; set; }

        public string Destination { get; set; }

        public int Length { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public string WhoPays { get; set; }

        public string Reason { get; set; }

        public string ReasonNumber { get; set; }

        public DateTime? ReasonDate { get; set; }
        
        /// <summary>
        /// Compares purpose, destination, length, both trip dates, payer and the three reason
        /// fields, returning false at the first mismatch; JobName and anything inherited from
        /// DtoWorkerOrder take no part. Being protected, it is reached from outside only through
        /// Equals(object).
        /// </summary>
        protected bool Equals (DtoWorkerBusinessTripOrder dtoWorkerBusinessTripOrder) {
            if (dtoWorkerBusinessTripOrder == null)
                return false;


            if (!Object.Equals (Purpose, dtoWorkerBusinessTripOrder.Purpose))
                return false;
            if (!Object.Equals (Destination, dtoWorkerBusinessTripOrder.Destination))
                return false;
            if (Length != dtoWorkerBusinessTripOrder.Length)
                return false;
            if (!Object.Equals (StartDate, dtoWorkerBusinessTripOrder.StartDate))
                return false;
            if (!Object.Equals (EndDate, dtoWorkerBusinessTripOrder.EndDate))
                return false;
            if (!Object.Equals (WhoPays, dtoWorkerBusinessTripOrder.WhoPays))
                return false;
            if (!Object.Equals (Reason, dtoWorkerBusinessTripOrder.Reason))
                return false;
            if (!Object.Equals (ReasonNumber, dtoWorkerBusinessTripOrder.ReasonNumber))
                return false;
            if (!Object.Equals (ReasonDate, dtoWorkerBusinessTripOrder.ReasonDate))
                return false;
            return true;
        }

        public override bool Equals (object obj) {
            if (ReferenceEquals (this, obj))
                return true;
            // Objects of other types and null turn into null here and so compare unequal.
            return Equals (obj as DtoWorkerBusinessTripOrder);
        }

        /// <summary>
        /// Uses the same nine fields as Equals with multiplier 29, nulls and missing dates as 0;
        /// with only Length 3 set the running value goes 0, 0, 3, 87, 2523, then keeps multiplying
        /// by 29.
        /// </summary>
        public override int GetHashCode () {
            int hash = (Purpose != null ? Purpose.GetHashCode () : 0);
            hash = 29 * hash + (Destination != null ? Destination.GetHashCode () : 0);
            hash = 29 * hash + Length;
            hash = 29 * hash + StartDate.GetHashCode ();
            hash = 29 * hash + EndDate.GetHashCode ();
            hash = 29 * hash + (WhoPays != null ? WhoPays.GetHashCode () : 0);
            hash = 29 * hash + (Reason != null ? Reason.GetHashCode () : 0);
            hash = 29 * hash + (ReasonNumber != null ? ReasonNumber.GetHashCode () : 0);
            hash = 29 * hash + ReasonDate.GetHashCode ();
            return hash;
        }
    }
}
