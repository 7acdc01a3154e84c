/*
 * Holds one queued file record: a name, a sender, three optional timestamps, error text and an
 * identifier that starts at -1. The payload bytes sit behind a weak reference and are left out of
 * XML serialization. Equality and hashing cover the identifier, text and time fields but not the
 * payload, so items with different bytes can still compare equal.
 */
using System;
using System.Xml.Serialization;

namespace Contracts.DTO
{
    [Serializable]
    public class UpdateQueueItem : IHasId, IEquatable<UpdateQueueItem>
    {
        public UpdateQueueItem()
        {
            // An identifier of -1 hashes to 0, because long hashing XORs its two halves: -1 ^ -1 =
            // 0.
            Id = -1;
        }

        public virtual long Id { get; set; }

        public virtual string FileName { get; set; }

        public virtual string Sender { get; set; }

        public virtual DateTime? EnqueueTime { get; set; }

        public virtual DateTime? RecievingTime { get; set; }

        public virtual DateTime? RecievedTime { get; set; }

        public virtual string Errors { get; set; }

        /// <summary>
        /// Yields null both when nothing was set and when the collector has reclaimed the array, so
        /// a caller must keep its own reference for as long as it needs the bytes.
        /// </summary>
        [XmlIgnore]
        public virtual byte[] Data
        {
            get
            {
                if (dataRef != null)
                {
                    if (!dataRef.IsAlive)
                    {
                        return null;
                    }
                    return (byte[])dataRef.Target;
                }
                return null;
            }
            set
            {
                // The first assignment creates the weak reference; later assignments retarget it.
                if (dataRef == null)
                {
                    dataRef = new WeakReference(value);
                    return;
                }

                dataRef.Target = value;
            }
        }

        private WeakReference dataRef;

        #region Equals

        public virtual bool Equals(UpdateQueueItem obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj.Id == Id && 
                   Equals(obj.FileName, FileName) && 
                   Equals(obj.Sender, Sender) && 
                   obj.EnqueueTime.Equals(EnqueueTime) && 
                   obj.RecievingTime.Equals(RecievingTime) && 
                   obj.RecievedTime.Equals(RecievedTime) &&
                   Equals(obj.Errors, Errors);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact runtime type is required, so an instance of a derived type returns false
            // through this overload.
            if (obj.GetType() != typeof(UpdateQueueItem))
            {
                return false;
            }

            return Equals((UpdateQueueItem)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var result = Id.GetHashCode();
                // Each step multiplies by 397 and XORs in the next field, using 0 for null and
                // wrapping on overflow. Example: Id 5 hashes to 5, then 5 * 397 ^ 0 = 1985 when
                // FileName is null.
                result = (result * 397) ^ (FileName != null ? FileName.GetHashCode() : 0);
                result = (result * 397) ^ (Sender != null ? Sender.GetHashCode() : 0);
                result = (result * 397) ^ (EnqueueTime.HasValue ? EnqueueTime.Value.GetHashCode() : 0);
                result = (result * 397) ^ (RecievingTime.HasValue ? RecievingTime.Value.GetHashCode() : 0);
                result = (result * 397) ^ (RecievedTime.HasValue ? RecievedTime.Value.GetHashCode() : 0);
                result = (result * 397) ^ (Errors != null ? Errors.GetHashCode() : 0);
                return result;
            }
        }

        public static bool operator ==(UpdateQueueItem left, UpdateQueueItem right)
        {
            // Static object.Equals returns true for two nulls and false for one null before it
            // calls the instance overload.
            return Equals(left, right);
        }

        public static bool operator !=(UpdateQueueItem left, UpdateQueueItem right)
        {
            return !Equals(left, right);
        }

        #endregion
    }
}
