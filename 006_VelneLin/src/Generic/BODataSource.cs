/*
 * Wraps an IList<T> as a Windows Forms binding list. Through ITypedList it reports columns from a
 * ClassDisplayStyle rather than from T's own properties, and through IBindingList it adds change
 * notification and sorting. Members that change the list change the wrapped list first, then raise
 * ListChanged, and most also set IsListChanged. When the list is a BindingList, its own events are
 * passed through and the wrapper's events are dropped, so each change is reported once. Assigning
 * DisplayStyle raises FullDisplayStyleChanging, rebuilds the property descriptors, subscribes for
 * partial changes, and raises FullDisplayStyleChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace VelneLin.Generic
{
    public class BODataSource<T> : IBODataSource, ITypedList, IBindingList, IList,
        ICollection, IEnumerable
    {
        /// <summary>
        /// Edit starts allowed and new/remove start disallowed, so ReadOnly is false but AddNew
        /// throws until ReadOnly is set to false.
        /// </summary>
        private bool allowEdit = true;
        private bool allowNew;
        private bool allowRemove;
        private ClassDisplayStyle displayStyle;
        private bool isSorted;
        /// <summary>
        /// The caller's list is kept, not copied. Direct changes to a plain IList&lt;T&gt; raise
        /// nothing here.
        /// </summary>
        private IList<T> list;
        /// <summary>
        /// Set only by the BindingList constructor.
        /// </summary>
        private readonly bool listTellsChanges;
        private ListSortDirection sortDirection;
        private PropertyDescriptor sortProperty;
        private EventHandler FullDisplayStyleChangedEvent;
        private EventHandler FullDisplayStyleChangingEvent;

        private EventHandler PartialDisplayStyleChangedEvent;
        public BODataSource(BindingList<T> list, ClassDisplayStyle displayStyle)
            : this((IList<T>) list, displayStyle)
        {
            // Changes made to the BindingList, straight or through this wrapper, reach this
            // wrapper's listeners from it.
            list.ListChanged += OnListChanged;
            // Events from the BindingList still reach listeners, with the BindingList itself as
            // sender.
            listTellsChanges = true;
        }

        public BODataSource(IList<T> list, ClassDisplayStyle displayStyle)
        {
            this.list = list;
            // Goes through the setter, so descriptors are built and the partial handler is
            // subscribed. No listeners exist yet for the events raised there.
            DisplayStyle = displayStyle;
            // Removing before adding keeps at most one subscription. Only the style given here
            // gets the full-change handler, so one of its field changes raises both Partial and
            // Full events. A style assigned later through DisplayStyle gets only the partial
            // handler.
            displayStyle.DisplayStyleChanged -= OnFullDisplayStyleChanged;
            displayStyle.DisplayStyleChanged += OnFullDisplayStyleChanged;
            AllowSorting = true;
            IsListChanged = false;
        }

        /// <summary>
        /// Fails with BOException when T has no public defaultDisplayStyle field.
        /// </summary>
        public BODataSource(IList<T> list)
            : this(list, ClassDisplayStyle.DefaultStyle(typeof (T)))
        {
        }

        #region IBODataSource Members

        //===========================================================
        public bool AllowSorting { get; set; }

        /// <summary>
        /// False after construction. Most mutating members set it; AddRange and ApplySort do not,
        /// and nothing here clears it.
        /// </summary>
        public bool IsListChanged { get; set; }

        public Type ObjectType
        {
            get { return typeof (T); }
        }
        public ClassDisplayStyle DisplayStyle
        {
            get { return displayStyle; }
            set
            {
                // Listeners are told before the style changes, then the descriptors are rebuilt,
                // then listeners are told after. A null value fails in CreateStyleDescriptors.
                OnFullDisplayStyleChanging(this, new EventArgs());
                displayStyle = value;
                CreateStyleDescriptors();
                // The unsubscribe applies to the new style, so an earlier style keeps its partial
                // subscription.
                displayStyle.DisplayStyleChanged -= OnPartialDisplayStyleChanged;
                displayStyle.DisplayStyleChanged += OnPartialDisplayStyleChanged;
                OnFullDisplayStyleChanged(this, new EventArgs());
            }
        }
        



        private void OnFullDisplayStyleChanging(object sender, EventArgs args)
        {
            if (FullDisplayStyleChangingEvent != null)
            {
                FullDisplayStyleChangingEvent(sender, args);
            }
        }
        private void OnPartialDisplayStyleChanged(object sender, EventArgs e)
        {
            if (PartialDisplayStyleChangedEvent != null)
            {
                PartialDisplayStyleChangedEvent(sender, e);
            }
        }

        private void OnFullDisplayStyleChanged(object sender, EventArgs e)
        {
            if (FullDisplayStyleChangedEvent != null)
            {
                FullDisplayStyleChangedEvent(sender, e);
            }
        }

        private void CreateStyleDescriptors()
        {
            // Each column gets a BOPropertyDescriptor built from its name and T's properties. The
            // descriptor is written onto the style's field, not kept in this wrapper.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
            for (int i = 0; i < displayStyle.Count; i++)
            {
                displayStyle[i].PropertyDescriptor = new BOPropertyDescriptor(displayStyle[i].Name, properties, displayStyle[i]);
            }
        }

        public DataGridTableStyle GetDataGridStyle()
        {
            // The mapping name equals GetListName, so the DataGrid matches this table style to the
            // list.
            return displayStyle.GetDataGridStyle(typeof(T).Name);
        }

        /// <summary>
        /// This event occurse, when full display style changed
        /// </summary>
        public event EventHandler FullDisplayStyleChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { FullDisplayStyleChangedEvent += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { FullDisplayStyleChangedEvent -= value; }
        }

        /// <summary>
        /// This event occurse, when full display style changing
        /// </summary>
        public event EventHandler FullDisplayStyleChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { FullDisplayStyleChangingEvent += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { FullDisplayStyleChangingEvent -= value; }
        }
        /// <summary>
        /// This event occurse, when some column description changed
        /// </summary>
        public event EventHandler PartialDisplayStyleChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { PartialDisplayStyleChangedEvent += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { PartialDisplayStyleChangedEvent -= value; }
        }
        void IBODataSource.AddRange(IEnumerable collection)
        {
            // Items are cast to T, so any other type throws InvalidCastException partway through
            // and leaves earlier items added.
            foreach (T item in collection)
            {
                list.Add(item);
                // IndexOf gives the first equal item. If [a] receives a second a, the event
                // reports index 0 although the new item sits at 1.
                int index = list.IndexOf(item);
                OnListChanged(this, new ListChangedEventArgs(ListChangedType.ItemAdded, index));
            }
        }
        public void AddRange(ICollection<T> collection)
        {
            ((IBODataSource)this).AddRange(collection);
        }

        #endregion

        //===========================================================

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        #endregion
        //===========================================================
        #region IList<T> Members

        public void Insert(int index, T value)
        {
            // Reports ItemAdded at the caller's index; an out-of-range index throws from the list
            // before any event.
            list.Insert(index, value);
            OnListChanged(this, new ListChangedEventArgs(ListChangedType.ItemAdded, index));
            IsListChanged = true;
        }

        public void Remove(T value)
        {
            // The index is read before removal so the event carries the position the item had. An
            // absent item raises no event but still sets IsListChanged.
            int index = IndexOf(value);
            list.Remove(value);
            if (index >= 0)
            {
                OnListChanged(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
            }
            IsListChanged = true;
        }

        public int Add(T value)
        {
            list.Add(value);
            // The same first-match rule as AddRange applies: for a duplicate, both the event and
            // the return value give the earlier position.
            int index = IndexOf(value);
            OnListChanged(this, new ListChangedEventArgs(ListChangedType.ItemAdded, index));
            IsListChanged = true;
            return index;
        }

        public int IndexOf(T value)
        {
            return list.IndexOf(value);
        }

        public T this[int index]
        {
            get { return list[index]; }
            set
            {
                // Reports ItemChanged at that index even when the new value is the same object.
                list[index] = value;
                OnListChanged(this, new ListChangedEventArgs(ListChangedType.ItemChanged, index));
                IsListChanged = true;
            }
        }

        #endregion

        //=============================================
        #region IBindingList Members

        public bool AllowEdit
        {
            get { return allowEdit; }
            set { allowEdit = value; }
        }


        public bool AllowRemove
        {
            get { return allowRemove; }
            set { allowRemove = value; }
        }

        object IBindingList.AddNew()
        {
            // Only the ReadOnly setter can turn allowNew on.
            if (!allowNew)
            {
                throw new NotSupportedException();
            }

            // Requires a public parameterless constructor on T; without one GetConstructor returns
            // null and Invoke fails.
            ConstructorInfo constructor = typeof(T).GetConstructor(new Type[0]);
            var newObject = (T)constructor.Invoke(new object[0]);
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
            // The list is sorted through a copy and written back item by item, so the underlying
            // list keeps its identity. A BindingList is kept from telling each item written back
            // and tells the sort once, as a reset.
            var newList = new T[list.Count];
            list.CopyTo(newList, 0);

            // Whole-number properties, DateTime and DateTime? each get their own comparer; every
            // other type uses ComparerByProperty. Array.Sort is not stable, so items with equal
            // keys may change their relative order.
            if (property.PropertyType == typeof(short) || property.PropertyType == typeof(int) || property.PropertyType == typeof(long))
                Array.Sort(newList, new IntComparerByProperty(property, direction));
            else
                if (property.PropertyType == typeof(DateTime))
                    Array.Sort(newList, new DateTimeComparer(property, direction));
                else
                    if (property.PropertyType == typeof(DateTime?))
                        Array.Sort(newList, new NullableDateTimeComparer(property, direction));
                    else
                        Array.Sort(newList, new ComparerByProperty(property, direction));

            var bindingList = list as BindingList<T>;
            if (bindingList != null) bindingList.RaiseListChangedEvents = false;
            for (int i = 0; i < newList.Length; i++)
            {
                list[i] = newList[i];
            }
            if (bindingList != null)
            {
                bindingList.RaiseListChangedEvents = true;
                bindingList.ResetBindings();
            }

            // Read back through IBindingList.IsSorted, SortProperty and SortDirection.
            isSorted = true;
            sortProperty = property;
            sortDirection = direction;

            // For a BindingList this Reset is dropped by OnListChanged, and ResetBindings above
            // supplies it instead.
            OnListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, property));
        }

        /// <summary>
        /// Distinct from IsReadOnly, which reflects the wrapped list. The getter is true only when
        /// edit, new and remove are all off; the setter switches all three together.
        /// </summary>
        public bool ReadOnly
        {
            get { return !allowEdit && !allowNew && !allowRemove; }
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

        private ListChangedEventHandler ListChangedEvent;

        /// <summary>
        /// This event occurse, when some properties have changed
        /// </summary>
        public event ListChangedEventHandler ListChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { ListChangedEvent += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { ListChangedEvent -= value; }
        }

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
        
        //===========================================================
        #region ICollection<T> Members

        public int Count
        {
            get { return list.Count; }
        }


        /// <summary>
        /// Both synchronization members throw, so callers cannot lock through SyncRoot.
        /// </summary>
        object ICollection.SyncRoot
        {
            get { throw new NotSupportedException(); }
        }

        bool ICollection.IsSynchronized
        {
            get { throw new NotSupportedException(); }
        }

        int IList.Add(object value)
        {
            // The non-generic IList members cast to T. A value of another type throws
            // InvalidCastException, and null throws when T is a value type.
            return Add((T) value);
        }

        bool IList.Contains(object value)
        {
            return Contains((T) value);
        }

        public bool Contains(T value)
        {
            return list.Contains(value);
        }

        public void Clear()
        {
            list.Clear();
            // Reported as a Reset with indexes 0 and 0, not as a series of deletions.
            OnListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, 0, 0));
            IsListChanged = true;
        }

        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
            // An invalid index throws from the list before the event is raised.
            OnListChanged(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
            IsListChanged = true;
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            set { this[index] = (T) value; }
        }


        public bool IsReadOnly
        {
            get { return list.IsReadOnly; }
        }


        public bool IsFixedSize
        {
            // Always false, even when the wrapped list is an array.
            get { return false; }
        }

        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // listAccessors is ignored; the columns are the display style's descriptors in its
            // order.
            return displayStyle.GetPropertyDescriptorsArray();
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof (T).Name;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        int IList.IndexOf(object value)
        {
            return IndexOf((T) value);
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, (T) value);
        }

        void IList.Remove(object value)
        {
            Remove((T) value);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            // Throws InvalidCastException unless the array is a T[].
            CopyTo((T[]) array, index);
        }

        public void CopyTo(T[] array, int index)
        {
            list.CopyTo(array, index);
        }

        #endregion

        //===========================================================
        protected void OnListChanged(object sender, ListChangedEventArgs e)
        {
            // A BindingList tells each change made to it, and the constructor passes that on, so
            // the wrapper's own word would tell the change twice.
            if (sender == this && listTellsChanges) return;
            // Events pass through unchanged, so the sender is either this wrapper or the wrapped
            // BindingList.
            if (ListChangedEvent != null)
            {
                ListChangedEvent(sender, e);
            }
        }
        //=========================================================
    }
}
