// Stand-in for the CSLA .NET framework (not served by any registry): a filtered view over a list -
// shows the source items that the filter provider accepts, and passes edits to the source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Csla
{
    /// <summary>Decides whether an item passes a filter.</summary>
    public delegate bool FilterProvider(object item, object filter);

    public class FilteredBindingList<T> : IList<T>, IList, IBindingList, ICancelAddNew, IRaiseItemChangedEvents
    {
        private readonly IList<T> _list;
        private readonly List<int> _filterIndex = new List<int>();
        private FilterProvider _provider;
        private PropertyDescriptor _filterBy;
        private object _filter;
        private bool _filtered;

        public FilteredBindingList(IList<T> list) : this(list, null) { }

        public FilteredBindingList(IList<T> list, FilterProvider filterProvider)
        {
            _list = list;
            _provider = filterProvider;
            if (_list is IBindingList bl) bl.ListChanged += SourceChanged;
        }

        public IList<T> SourceList { get { return _list; } }

        public FilterProvider FilterProvider
        {
            get { return _provider; }
            set { _provider = value; }
        }

        public bool IsFiltered { get { return _filtered; } }

        private static bool DefaultFilter(object item, object filter)
        {
            if (item == null || filter == null) return item == null && filter == null;
            return item.ToString().IndexOf(filter.ToString(), StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private bool Accepts(T item)
        {
            object value = _filterBy == null ? (object)item : _filterBy.GetValue(item);
            return (_provider ?? DefaultFilter)(value, _filter);
        }

        private void Refilter()
        {
            _filterIndex.Clear();
            if (_filtered)
                for (int i = 0; i < _list.Count; i++)
                    if (Accepts(_list[i])) _filterIndex.Add(i);
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        public void ApplyFilter(string propertyName, object filter)
        {
            _filterBy = string.IsNullOrEmpty(propertyName) ? null : TypeDescriptor.GetProperties(typeof(T))[propertyName];
            _filter = filter;
            _filtered = true;
            Refilter();
        }

        public void ApplyFilter(PropertyDescriptor property, object filter)
        {
            _filterBy = property;
            _filter = filter;
            _filtered = true;
            Refilter();
        }

        public void RemoveFilter()
        {
            _filtered = false;
            _filterBy = null;
            _filter = null;
            Refilter();
        }

        private int SourceIndex(int index) { return _filtered ? _filterIndex[index] : index; }

        private void SourceChanged(object sender, ListChangedEventArgs e)
        {
            if (!_filtered)
            {
                OnListChanged(e);
                return;
            }
            // While filtered, any change to the source rebuilds the whole index and raises a
            // single Reset event. CSLA's FilteredBindingList instead handles added, changed and
            // deleted items one at a time and raises matching events at their filtered positions.
            Refilter();
        }

        public event ListChangedEventHandler ListChanged;

        protected virtual void OnListChanged(ListChangedEventArgs e) { ListChanged?.Invoke(this, e); }

        #region IList<T>

        public T this[int index]
        {
            get { return _list[SourceIndex(index)]; }
            set { _list[SourceIndex(index)] = value; }
        }

        public int Count { get { return _filtered ? _filterIndex.Count : _list.Count; } }
        public bool IsReadOnly { get { return _list.IsReadOnly; } }

        public int IndexOf(T item)
        {
            int source = _list.IndexOf(item);
            return _filtered ? _filterIndex.IndexOf(source) : source;
        }

        public void Insert(int index, T item) { _list.Insert(SourceIndex(index), item); }
        public void RemoveAt(int index) { _list.RemoveAt(SourceIndex(index)); }
        public void Add(T item) { _list.Add(item); }
        public void Clear()
        {
            for (int i = Count - 1; i >= 0; i--) RemoveAt(i);
        }
        public bool Contains(T item) { return IndexOf(item) >= 0; }
        public void CopyTo(T[] array, int arrayIndex)
        {
            for (int i = 0; i < Count; i++) array[arrayIndex + i] = this[i];
        }
        public bool Remove(T item)
        {
            int i = IndexOf(item);
            if (i < 0) return false;
            RemoveAt(i);
            return true;
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        #endregion

        #region IList / IBindingList

        object IList.this[int index]
        {
            get { return this[index]; }
            set { this[index] = (T)value; }
        }

        int IList.Add(object value)
        {
            Add((T)value);
            return IndexOf((T)value);
        }

        bool IList.Contains(object value) { return value is T t && Contains(t); }
        int IList.IndexOf(object value) { return value is T t ? IndexOf(t) : -1; }
        void IList.Insert(int index, object value) { Insert(index, (T)value); }
        void IList.Remove(object value) { if (value is T t) Remove(t); }
        bool IList.IsFixedSize { get { return false; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        void ICollection.CopyTo(Array array, int index)
        {
            for (int i = 0; i < Count; i++) array.SetValue(this[i], index + i);
        }

        private IBindingList Source { get { return _list as IBindingList; } }

        public object AddNew()
        {
            if (Source == null) throw new NotSupportedException("The source list can not add new items");
            object item = Source.AddNew();
            if (_filtered)
            {
                _filterIndex.Add(_list.IndexOf((T)item));
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, _filterIndex.Count - 1));
            }
            return item;
        }

        public bool AllowEdit { get { return Source != null && Source.AllowEdit; } }
        public bool AllowNew { get { return Source != null && Source.AllowNew; } }
        public bool AllowRemove { get { return Source != null && Source.AllowRemove; } }
        public bool SupportsChangeNotification { get { return true; } }
        public bool SupportsSearching { get { return Source != null && Source.SupportsSearching; } }
        /// <summary>
        /// Sorting is always reported as unsupported here, and ApplySort below always throws.
        /// CSLA's FilteredBindingList passes sorting through to a source list that is an
        /// IBindingList.
        /// </summary>
        public bool SupportsSorting { get { return false; } }
        public bool IsSorted { get { return false; } }
        public PropertyDescriptor SortProperty { get { return null; } }
        public ListSortDirection SortDirection { get { return ListSortDirection.Ascending; } }
        public void AddIndex(PropertyDescriptor property) { }
        public void RemoveIndex(PropertyDescriptor property) { }
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
        public void RemoveSort() { }

        public int Find(PropertyDescriptor property, object key)
        {
            for (int i = 0; i < Count; i++)
                if (Equals(property.GetValue(this[i]), key)) return i;
            return -1;
        }

        void ICancelAddNew.CancelNew(int itemIndex)
        {
            if (_list is ICancelAddNew c && itemIndex >= 0 && itemIndex < Count) c.CancelNew(SourceIndex(itemIndex));
        }

        void ICancelAddNew.EndNew(int itemIndex)
        {
            if (_list is ICancelAddNew c && itemIndex >= 0 && itemIndex < Count) c.EndNew(SourceIndex(itemIndex));
        }

        bool IRaiseItemChangedEvents.RaisesItemChangedEvents { get { return true; } }

        #endregion
    }
}
