/*
 * Sorts mark types so that each one for which IsItog is true comes after all others, using the
 * enum's CompareTo within each group.
 */
using System.Collections.Generic;

namespace Contracts.DTO.Dictionaries
{
    public class StandardMarkTypeComparer : IComparer<StandardMarkType>
    {
        public int Compare(StandardMarkType x, StandardMarkType y)
        {
            if (x.IsItog() && !y.IsItog())
            {
                return 1;
            }
            if (!x.IsItog() && y.IsItog())
            {
                return -1;
            }
            return x.CompareTo(y);
        }
    }
}
