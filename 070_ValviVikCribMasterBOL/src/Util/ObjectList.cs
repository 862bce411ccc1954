/*
 * Wraps a fixed copy of business objects as a read-only list for lookups and data binding. The
 * abstract ObjectList answers every non-generic IList and ITypedList member from the Items list
 * its subclass supplies, and throws NotSupportedException for each change. ObjectList<T> copies
 * the given sequence into its own List<T> when it is built and adds the typed list interfaces.
 * Column descriptions come from the original sequence when it was itself an ITypedList, otherwise
 * from T's properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// A read-only list of business objects for a lookup (a drop-down, a pick list). The list
    /// itself is an ObjectList&lt;T&gt;, so callers that know the type cast it to IList&lt;T&gt;.
    /// </summary>
    public abstract class ObjectList : IList, ITypedList
    {
        /// <summary>
        /// The one backing list that every read in this class passes to; a subclass must return the
        /// same list each time for indexes to stay stable.
        /// </summary>
        protected abstract IList Items { get; }

        /// <summary>
        /// The list the objects were read into, when it describes their columns.
        /// </summary>
        protected abstract ITypedList Source { get; }

        /// <summary>
        /// The type of the objects.
        /// </summary>
        public abstract Type ItemType { get; }

        public int Count
        {
            get { return Items.Count; }
        }

        public object this[int index]
        {
            get { return Items[index]; }
            // Setting through the indexer always throws, as IsReadOnly reports.
            set { throw new NotSupportedException(); }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        bool IList.IsFixedSize
        {
            get { return true; }
        }

        object ICollection.SyncRoot
        {
            // Locking uses the wrapped list's own root, so both lists share one lock object.
            get { return Items.SyncRoot; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        public bool Contains(object value)
        {
            return Items.Contains(value);
        }

        public int IndexOf(object value)
        {
            return Items.IndexOf(value);
        }

        public void CopyTo(Array array, int index)
        {
            Items.CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        int IList.Add(object value)
        {
            throw new NotSupportedException();
        }

        void IList.Clear()
        {
            throw new NotSupportedException();
        }

        void IList.Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        void IList.Remove(object value)
        {
            throw new NotSupportedException();
        }

        void IList.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return ItemType.Name;
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // Prefers the source's descriptors, so any columns a typed source defines are kept.
            // When the objects came from a plain array, Source is null and the public properties
            // of ItemType are used instead.
            return Source != null ? Source.GetItemProperties(listAccessors) : TypeDescriptor.GetProperties(ItemType);
        }
    }

    /// <summary>
    /// The lookup list of objects of type T.
    /// </summary>
    public sealed class ObjectList<T> : ObjectList, IList<T>, IReadOnlyList<T>
    {
        private readonly List<T> _items;
        private readonly ITypedList _source;

        public ObjectList(IEnumerable<T> items)
        {
            // The sequence is enumerated once, here, so later changes to it are not seen. A null
            // sequence makes the List<T> constructor throw ArgumentNullException.
            _items = new List<T>(items);
            // Kept only to describe columns; it is null when the sequence given is not an
            // ITypedList.
            _source = items as ITypedList;
        }

        protected override ITypedList Source
        {
            get { return _source; }
        }

        protected override IList Items
        {
            get { return _items; }
        }

        public override Type ItemType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Hides the base object indexer, so callers holding ObjectList&lt;T&gt; get T with no
        /// cast.
        /// </summary>
        public new T this[int index]
        {
            get { return _items[index]; }
            set { throw new NotSupportedException(); }
        }

        T IReadOnlyList<T>.this[int index]
        {
            get { return _items[index]; }
        }

        public bool Contains(T item)
        {
            return _items.Contains(item);
        }

        public int IndexOf(T item)
        {
            return _items.IndexOf(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _items.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Hides the base enumerator, so foreach over an ObjectList&lt;T&gt; variable yields T.
        /// </summary>
        public new IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        /// <summary>
        /// Changing members are implemented explicitly, which keeps them off the class's public
        /// surface; each one throws.
        /// </summary>
        void ICollection<T>.Add(T item)
        {
            throw new NotSupportedException();
        }

        void ICollection<T>.Clear()
        {
            throw new NotSupportedException();
        }

        bool ICollection<T>.Remove(T item)
        {
            throw new NotSupportedException();
        }

        void IList<T>.Insert(int index, T item)
        {
            throw new NotSupportedException();
        }

        void IList<T>.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }
    }
}
