/*
 * Holds counts of three kinds of schools as doubles, with field-wise addition and value equality.
 * Total has no backing field and is recomputed from the three parts on every read, so it always
 * matches them, including after +.
 */
using System;

namespace Contracts.DTO.Reports.D4
{
    [Serializable]
    public class D4SchoolStat
    {
        public double Total
        {
            // For example, BeginnerSchools 2, BasicSchools 3 and FullSchools 5 give a Total of 10.
            get { return BeginnerSchools + BasicSchools + FullSchools; }
        }

        public double BeginnerSchools { get; set; }

        public double BasicSchools { get; set; }

        public double FullSchools { get; set; }

        public static D4SchoolStat operator +(D4SchoolStat first, D4SchoolStat second)
        {
            if (first == null) throw new ArgumentNullException("first");
            if (second == null) throw new ArgumentNullException("second");
            // Both operands must be non-null. The sum is a new object and neither input is
            // modified.
            return new D4SchoolStat
                       {
                           BeginnerSchools = first.BeginnerSchools + second.BeginnerSchools, 
                           BasicSchools = first.BasicSchools + second.BasicSchools, 
                           FullSchools = first.FullSchools + second.FullSchools
                       };
        }

        public bool Equals(D4SchoolStat obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Compares the three stored fields with exact double ==. Total is left out because it
            // is derived from them.
            return obj.BeginnerSchools == BeginnerSchools && obj.BasicSchools == BasicSchools && obj.FullSchools == FullSchools;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof (D4SchoolStat)) return false;
            return Equals((D4SchoolStat) obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiplications by 397 wrap around on overflow instead of
            // throwing, even in a build that checks arithmetic.
            unchecked
            {
                var result = BeginnerSchools.GetHashCode();
                result = (result*397) ^ BasicSchools.GetHashCode();
                result = (result*397) ^ FullSchools.GetHashCode();
                return result;
            }
        }
    }
}
