/*
 * Wraps a plain IList of objects of one type so Windows Forms data binding can show and edit it,
 * with the columns taken from a ClassDisplayStyle instead of the type's own properties. Each
 * change made through Add, Insert, Remove, RemoveAt, Clear, the indexer or AddRange goes to the
 * inner list and then raises ListChanged, and all but AddRange also set IsListChanged. Sorting
 * copies the items out, sorts them with a comparer picked by the property's type, writes them back
 * and raises a single Reset. Changes in the display style are passed on as the
 * PartialDisplayStyleChanged and FullDisplayStyleChanged events.
 */
namespace VelneLin
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;


    /// <summary>
    /// Источник данных, использует IBindingList, IList and ITypedList
    /// </summary>
    public class BODataSource : IBODataSource, ITypedList, IBindingList, IList
    {
        #region IBODataSource Members

        /// <summary>
        /// Whether the list reports sorting support through IBindingList
        /// </summary>
        public bool AllowSorting
        {
            get;
            set;
        }

        /// <summary>
        /// Set to true by every mutating member except AddRange, and by AddNew; this class never
        /// sets it back to false after the constructor.
        /// </summary>
        public bool IsListChanged
        {
            get;
            set;
        }

        #endregion


        Type objectType;
        IList list;
        ClassDisplayStyle displayStyle;
        
        ListSortDirection sortDirection;
        PropertyDescriptor sortProperty;
        /// <summary>
        /// Only ApplySort writes the sort fields, and RemoveSort throws, so once the list is sorted
        /// IsSorted stays true.
        /// </summary>
        bool isSorted;
        /// <summary>
        /// allowNew and allowRemove start false and allowEdit starts true, so ReadOnly is false at
        /// first but AddNew throws until ReadOnly is set to false.
        /// </summary>
        bool allowNew;
        bool allowRemove;
        bool allowEdit = true;

        public Type ObjectType
        {
            get { return objectType; }
        }

        public ClassDisplayStyle DisplayStyle
        {
            get
            {
                return displayStyle;
            }
            // Descriptors are rebuilt before the handler is attached, so the columns match the new
            // style by the time FullDisplayStyleChanged is raised.
            set
            {
                displayStyle = value;
                CreateStyleDescriptors();
                // Removing the handler first keeps it attached only once when the same style is
                // assigned again.
                displayStyle.DisplayStyleChanged -= OnPartialDisplayStyleChanged;
                displayStyle.DisplayStyleChanged += OnPartialDisplayStyleChanged;

                // When called from the constructor, no handler of this instance can be attached
                // yet, so this raises nothing there.
                OnFullDisplayStyleChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Частичное изменение стиля 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPartialDisplayStyleChanged(object sender, EventArgs e)
        {
            if (PartialDisplayStyleChanged != null)
                PartialDisplayStyleChanged(sender, e);
        }

        /// <summary>
        /// Полная переинициализация таблицы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFullDisplayStyleChanged(object sender, EventArgs e)
        {
            if (FullDisplayStyleChanged != null)
                FullDisplayStyleChanged(sender, e);
        }


        public BODataSource(Type objectType, IList list, ClassDisplayStyle displayStyle)
        {
            this.objectType = objectType;
            this.list = list;
            DisplayStyle = displayStyle;
            // The constructor's style gets both handlers, so one change to it raises both
            // PartialDisplayStyleChanged and FullDisplayStyleChanged.
            displayStyle.DisplayStyleChanged -= OnFullDisplayStyleChanged;
            displayStyle.DisplayStyleChanged += OnFullDisplayStyleChanged;
            // Sorting is reported as supported by default; setting AllowSorting to false turns off
            // SupportsSorting.
            AllowSorting = true;
            IsListChanged = false;
        }


        public BODataSource(Type objectType, IList list)
            : this(objectType, list, ClassDisplayStyle.DefaultStyle(objectType))
        {
        }

        /// <summary>
        /// Создает PropertyDescriptorы для всех стилей классов.
        /// </summary>
        private void CreateStyleDescriptors()
        {
            var properties = TypeDescriptor.GetProperties(objectType);

            // Each style entry gets a BOPropertyDescriptor built from its name, the type's
            // property collection and the entry itself; GetItemProperties later returns these.
            for (int i = 0; i < displayStyle.Count; i++)
            {
                displayStyle[i].PropertyDescriptor = new BOPropertyDescriptor(displayStyle[i].Name, properties, displayStyle[i]);
            }
        }

        /// <summary>
        /// Обработчик изменения значения
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnValueChanged(object sender, EventArgs e)
        {
            // Reports an ItemChanged at index 0 whichever item raised the change.
            if (ListChanged != null)
                ListChanged(sender, new ListChangedEventArgs(ListChangedType.ItemChanged, 0));
        }

        public bool AllowEdit
        {
            get
            {
                return allowEdit;
            }
            set
            {
                allowEdit = value;
            }
        }

        public bool AllowRemove
        {
            get
            {
                return allowRemove;
            }
            set
            {
                allowRemove = value;
            }
        }

        #region IBindingList members

        object IBindingList.AddNew()
        {
            if (!allowNew)
                throw new NotSupportedException();

            Type type = ObjectType;
            // The object type must have a public parameterless constructor.
            var constructor = type.GetConstructor(new Type[] { });

            object newObject = constructor.Invoke(new object[] { });
            // Add already raises ItemAdded with the index the inner list returns.
            Add(newObject);
            
            IsListChanged = true;
            return newObject;
        }

        void IBindingList.AddIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            // Copying to an array lets Array.Sort work on any IList; Array.Sort is not stable, so
            // items with equal keys may swap places.
            object[] objects = new object[list.Count];
            list.CopyTo(objects, 0);
            // short, int and long go to the integer comparer, DateTime and DateTime? to
            // DateTimeComparer, and any other type to ComparerByProperty. Example: int values 3,
            // 1, 2 sorted ascending come back as 1, 2, 3.
            if (property.PropertyType == typeof(short) || property.PropertyType == typeof(int) || property.PropertyType == typeof(long))
                Array.Sort(objects, new IntComparerByProperty(property, direction));
            else if (property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?))
                Array.Sort(objects, new DateTimeComparer(property, direction));
            else if (property.PropertyType == typeof(DateTime?))
                Array.Sort(objects, new NullableDateTimeComparer(property, direction));
            else
            Array.Sort(objects, new ComparerByProperty(property, direction));

            // Writes go through the inner list's indexer, not this class's, so no ItemChanged is
            // raised per item; the inner list must allow setting by index.
            for (int i = 0; i < objects.Length; i++)
                list[i] = objects[i];

            sortProperty = property;
            sortDirection = direction;
            isSorted = true;
            
            // One Reset event tells bound controls to reload all rows after the reorder.
            if (ListChanged != null)
                ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, property));
        }



        public bool ReadOnly
        {
            // True only when edit, new and remove are all off; the setter switches all three
            // together, so ReadOnly = false also enables AddNew and removal.
            get =>!allowEdit && !allowNew && !allowRemove;

            set { allowEdit = allowNew = allowRemove = !value; }
        }

        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        void IBindingList.RemoveSort()
        {
            throw new NotSupportedException();
        }

        bool IBindingList.AllowNew
        {
            get { return allowNew; }
        }

        bool IBindingList.AllowEdit
        {
            get { return allowEdit; }
        }

        bool IBindingList.AllowRemove
        {
            get { return allowRemove; }
        }

        public event ListChangedEventHandler ListChanged;

        bool IBindingList.SupportsChangeNotification
        {
            get { return true; }
        }

        bool IBindingList.SupportsSearching
        {
            get { return true; }
        }

        bool IBindingList.SupportsSorting
        {
            get { return AllowSorting; }
        }

        bool IBindingList.IsSorted
        {
            get { return isSorted; }
        }

        PropertyDescriptor IBindingList.SortProperty
        {
            get { return sortProperty; }
        }

        ListSortDirection IBindingList.SortDirection
        {
            get { return sortDirection; }
        }
        #endregion

        #region IList members

        /// <summary>
        /// The event carries the index returned by the inner list, which is where the item actually
        /// landed.
        /// </summary>
        public int Add(object value)
        {
            int result = list.Add(value);
            
            if (ListChanged != null)
                ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemAdded, result));
            IsListChanged = true;
            return result;
        }

        public bool Contains(object value)
        {
            return list.Contains(value);
        }

        public void Clear()
        {
            list.Clear();
            // Reset is used because every row is gone and no single index describes the change.
            if (ListChanged != null)
                ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, 0, 0));
            IsListChanged = true;
        }

        public int IndexOf(object value)
        {
            return list.IndexOf(value);
        }

        public void Insert(int index, object value)
        {
            list.Insert(index, value);
            if (ListChanged != null)
                ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemAdded, index));
            IsListChanged = true;
        }

        public void Remove(object value)
        {
            // The index is looked up before removal, since afterwards the item can no longer be
            // found; ItemDeleted is raised only if it was present, but IsListChanged is set in
            // both cases.
            int index = list.IndexOf(value);
            list.Remove(value);
            if (index >= 0 && ListChanged != null)
                ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
            IsListChanged = true;
        }

        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
            if (ListChanged != null)
                ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
            IsListChanged = true;
        }

        public bool IsReadOnly
        {
            get { return list.IsReadOnly; }
        }

        public bool IsFixedSize
        {
            get { return list.IsFixedSize; }
        }

        

        public object this[int index]
        {
            get
            {
                return list[index];
            }
            set
            {
                // Replacing an item is reported as ItemChanged at the same index, not as a delete
                // and an add.
                list[index] = value;
                if (ListChanged != null)
                    ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemChanged, index));
                IsListChanged = true;
            }
        }

        #endregion

        #region ICollection members

        void ICollection.CopyTo(Array array, int index)
        {
            list.CopyTo(array, index);
        }

        int ICollection.Count
        {
            get { return list.Count; }
        }

        object ICollection.SyncRoot
        {
            get { return list.SyncRoot; }
        }

        bool ICollection.IsSynchronized
        {
            get { return list.IsSynchronized; }
        }

        #endregion


        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }

        #endregion


        #region ITypedList Members

        /// <summary>
        /// listAccessors are ignored: the columns always come from the display style, so only
        /// properties it lists are bound.
        /// </summary>
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return displayStyle.GetPropertyDescriptorsArray();
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            // The type's short name, without namespace, is the list name.
            return objectType.Name;
        }

        public DataGridTableStyle GetDataGridStyle()
        {
            // Uses the same type name that GetListName reports.
            return displayStyle.GetDataGridStyle(objectType.Name);
        }
        public event EventHandler FullDisplayStyleChanged;
        public event EventHandler PartialDisplayStyleChanged;
        public event EventHandler FullDisplayStyleChanging;

        #endregion


        #region Additional methods
        /// <summary>
        /// Count of items in this source.
        /// </summary>
        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>
        /// Adds the objects in collection to this list
        /// </summary>
        /// <param name="collection"> object collection that implements IEnumerable</param>
        public void AddRange(System.Collections.IEnumerable collection)
        {
            // Unlike Add, this raises ItemAdded for each item but leaves IsListChanged as it is.
            int index;
            foreach (object obj in collection)
            {
                index = list.Add(obj);
                if(ListChanged!=null)
                    ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemAdded, index));
            }

        }
        #endregion

    }
}
