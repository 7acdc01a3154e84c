/*
 * Represents a sum as whole roubles and kopecks and converts to and from a single kopeck count.
 * Equality and hashing compare the two parts separately, without normalising them.
 */
using System;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class Money : IEquatable<Money>
    {
        private int rouble;
        private int kop;

        public Money(int rouble, int kop)
        {
            this.rouble = rouble;
            this.kop = kop;
        }

        public Money()
        {
        }

        /// <summary>
        /// Splits a kopeck total: 12345 gives 123 roubles and 45 kopecks. C# division and remainder
        /// truncate toward zero, so -150 gives -1 and -50.
        /// </summary>
        public Money(int money)
        {
            Rouble = money / 100;
            Kop = money % 100;
        }

        public int Rouble
        {
            get
            {
                return rouble;
            }
            set
            {
                rouble = value;
            }
        }

        public int Kop
        {
            get
            {
                return kop;
            }
            set
            {
                kop = value;
            }
        }

        public int ToInt()
        {
            // The inverse of the int constructor: 123 and 45 give 12345. Parts set directly are
            // combined without a range check, so 1 and 150 give 250.
            return Rouble * 100 + Kop;
        }

        #region IEquatable<Money> Members

        public bool Equals(Money money)
        {
            if (money == null)
                return false;

            // Compares the parts, so 1 rouble 100 kopecks and 2 roubles 0 kopecks are unequal,
            // even though ToInt gives 200 for both.
            return rouble == money.rouble && kop == money.kop;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            return Equals(obj as Money);
        }

        public override int GetHashCode()
        {
            return rouble + 29 * kop;
        }

        #endregion
    }
}
