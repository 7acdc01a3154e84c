using System.Collections;
using System.ComponentModel;
using System;

namespace VelneLin
{
    /// <summary>
    /// Comparer that works by property
    /// </summary>
    class ComparerByProperty : IComparer
    {
        readonly PropertyDescriptor propertyDescriptor;
        readonly ListSortDirection direction;

        public ComparerByProperty(PropertyDescriptor propertyDescriptor, ListSortDirection direction)
        {
            this.propertyDescriptor = propertyDescriptor;
            this.direction = direction;
        }

        #region IComparer members
        /// <summary>
        /// Nulls become 0; values of the same comparable type are compared directly, other values
        /// as culture-sensitive strings. Descending only negates the result.
        /// </summary>
        public int Compare(object x, object y)
        {
            object objectX = propertyDescriptor.GetValue(x);
            object objectY = propertyDescriptor.GetValue(y);
            if (objectX == null)
            {
                objectX = 0;
            }
            if (objectY == null)
            {
                objectY = 0;
            }

            int order;
            if (objectX is IComparable && objectX.GetType() == objectY.GetType())
                order = ((IComparable)objectX).CompareTo(objectY);
            else
                order = objectX.ToString().CompareTo(objectY.ToString());
            
            if (direction == ListSortDirection.Descending)
                order = -order;
            return order;
        }
        #endregion
    }
}
