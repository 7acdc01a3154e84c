using System;
using System.Collections;
using System.ComponentModel;

namespace VelneLin
{
    /// <summary>
    /// Orders objects by a short, int or long property read through the property's own
    /// descriptor. Null values come first.
    /// </summary>
    class IntComparerByProperty : IComparer
    {
        readonly PropertyDescriptor propertyDescriptor;
        readonly ListSortDirection direction;

        public IntComparerByProperty(PropertyDescriptor propertyDescriptor, ListSortDirection direction)
        {
            this.propertyDescriptor = propertyDescriptor;
            this.direction = direction;
        }

        public int Compare(object x, object y)
        {
            object valueX = propertyDescriptor.GetValue(x);
            object valueY = propertyDescriptor.GetValue(y);
            long? longX = valueX == null ? (long?) null : Convert.ToInt64(valueX);
            long? longY = valueY == null ? (long?) null : Convert.ToInt64(valueY);
            int order = Nullable.Compare(longX, longY);
            return direction == ListSortDirection.Descending ? -order : order;
        }
    }

    /// <summary>
    /// Orders objects by a DateTime or DateTime? property. The value is read from the object
    /// itself, not through a BOPropertyDescriptor, which hands out the date as formatted text.
    /// Empty dates come first.
    /// </summary>
    class DateTimeComparer : IComparer
    {
        readonly PropertyDescriptor propertyDescriptor;
        readonly ListSortDirection direction;

        public DateTimeComparer(PropertyDescriptor propertyDescriptor, ListSortDirection direction)
        {
            this.propertyDescriptor = propertyDescriptor;
            this.direction = direction;
        }

        public int Compare(object x, object y)
        {
            int order = Nullable.Compare(GetDate(x), GetDate(y));
            return direction == ListSortDirection.Descending ? -order : order;
        }

        DateTime? GetDate(object component)
        {
            object value = component;
            foreach (string name in propertyDescriptor.Name.Split('.'))
            {
                if (value == null)
                    return null;
                value = TypeDescriptor.GetProperties(value)[name].GetValue(value);
            }
            return value as DateTime?;
        }
    }

    /// <summary>
    /// Orders objects by a DateTime? property; empty dates come first.
    /// </summary>
    class NullableDateTimeComparer : DateTimeComparer
    {
        public NullableDateTimeComparer(PropertyDescriptor propertyDescriptor, ListSortDirection direction)
            : base(propertyDescriptor, direction)
        {
        }
    }
}
