// Stand-in for the CSLA .NET framework (not served by any registry): the list bases -
// editable child lists with deleted-item tracking and undo (BusinessListBase), read-only lists,
// name/value lists, and lists that save each item on its own (EditableRootListBase).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Csla.Core;
using Csla.Server;

namespace Csla.Core
{
    /// <summary>BindingList with AddRange and a flag for lists that must not change.</summary>
    [Serializable]
    public class ExtendedBindingList<T> : BindingList<T>
    {
        public void AddRange(IEnumerable<T> range)
        {
            foreach (var item in range) Add(item);
        }
    }

    [Serializable]
    public abstract class ReadOnlyBindingList<C> : ExtendedBindingList<C>, IBusinessObject
    {
        private bool _isReadOnly = true;

        protected ReadOnlyBindingList()
        {
            AllowEdit = false;
            AllowNew = false;
            AllowRemove = false;
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            protected set { _isReadOnly = value; }
        }

        private void CheckWritable()
        {
            if (_isReadOnly) throw new NotSupportedException("Collection is read-only");
        }

        protected override void InsertItem(int index, C item) { CheckWritable(); base.InsertItem(index, item); }
        protected override void RemoveItem(int index) { CheckWritable(); base.RemoveItem(index); }
        protected override void SetItem(int index, C item) { CheckWritable(); base.SetItem(index, item); }
        protected override void ClearItems() { CheckWritable(); base.ClearItems(); }
        protected override object AddNewCore() { CheckWritable(); return base.AddNewCore(); }
    }
}

namespace Csla
{
    /// <summary>An editable list of child objects.</summary>
    [Serializable]
    public abstract class BusinessListBase<T, C> : ExtendedBindingList<C>, IEditableCollection, System.ICloneable, ISavable, IParent, IDataPortalTarget
        where T : BusinessListBase<T, C>
        where C : IEditableBusinessObject
    {
        private List<C> _deletedList;
        private bool _isChild;
        private int _editLevel;
        [NonSerialized] private IParent _parent;
        [NonSerialized] private EventHandler<SavedEventArgs> _saved;
        [NonSerialized] private bool _completelyRemoveChild;

        protected BusinessListBase()
        {
            AllowNew = true;
        }

        #region Deleted list

        protected List<C> DeletedList
        {
            get
            {
                if (_deletedList == null) _deletedList = new List<C>();
                return _deletedList;
            }
        }

        private void DeleteChild(C child)
        {
            child.DeleteChild();
            DeletedList.Add(child);
        }

        #endregion

        #region Insert and remove

        protected override void InsertItem(int index, C item)
        {
            item.SetParent(this);
            (item as Core.BusinessBase)?.SetEditLevelAdded(_editLevel);
            for (int level = item.EditLevel; level < _editLevel; level++) item.CopyState(level + 1, false);
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            C child = this[index];
            bool oldRaise = RaiseListChangedEvents;
            try
            {
                RaiseListChangedEvents = false;
                base.RemoveItem(index);
            }
            finally
            {
                RaiseListChangedEvents = oldRaise;
            }
            if (!_completelyRemoveChild)
            {
                // keep the child's state as it was when the list's current edit began
                while (child.EditLevel > _editLevel) child.AcceptChanges(child.EditLevel - 1, false);
                DeleteChild(child);
            }
            if (RaiseListChangedEvents) OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }

        protected override void SetItem(int index, C item)
        {
            C old = this[index];
            if (!ReferenceEquals(old, item))
            {
                // a root object the list holds (saved on its own) is replaced by its saved copy, not deleted
                if (!_completelyRemoveChild && !(old is Core.BusinessBase root && !root.IsChild)) DeleteChild(old);
                item.SetParent(this);
                (item as Core.BusinessBase)?.SetEditLevelAdded(_editLevel);
            }
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            while (Count > 0) RemoveItem(0);
            base.ClearItems();
        }

        protected override object AddNewCore()
        {
            var e = new AddingNewEventArgs();
            OnAddingNew(e);
            object item = e.NewObject ?? DataPortal.CreateChild<C>();
            Add((C)item);
            return item;
        }

        void IParent.RemoveChild(IEditableBusinessObject child)
        {
            if (child.IsNew)
            {
                _completelyRemoveChild = true;
                try { Remove((C)child); }
                finally { _completelyRemoveChild = false; }
            }
            else Remove((C)child);
        }

        void IParent.ApplyEditChild(IEditableBusinessObject child) { }
        void IEditableCollection.RemoveChild(IEditableBusinessObject child) { ((IParent)this).RemoveChild(child); }

        #endregion

        #region Status

        [Browsable(false)]
        public bool IsDirty
        {
            get
            {
                if (_deletedList != null && _deletedList.Count > 0) return true;
                return this.Any(c => c.IsDirty);
            }
        }

        [Browsable(false)]
        public virtual bool IsValid { get { return this.All(c => c.IsValid); } }

        [Browsable(false)]
        public virtual bool IsSavable { get { return IsDirty && IsValid; } }

        bool ITrackStatus.IsSelfDirty { get { return IsDirty; } }
        bool ITrackStatus.IsSelfValid { get { return IsValid; } }
        bool ITrackStatus.IsDeleted { get { return false; } }
        bool ITrackStatus.IsNew { get { return false; } }

        [Browsable(false)]
        public bool IsChild { get { return _isChild; } }

        protected void MarkAsChild() { _isChild = true; }

        [Browsable(false)]
        protected IParent Parent { get { return _parent; } }

        protected virtual void SetParent(IParent parent) { _parent = parent; }
        void IEditableCollection.SetParent(IParent parent) { SetParent(parent); }

        [OnDeserialized]
        private void OnDeserializedHandler(StreamingContext context)
        {
            foreach (var child in this) child.SetParent(this);
            if (_deletedList != null) foreach (var child in _deletedList) child.SetParent(this);
        }

        #endregion

        #region Edit levels

        [Browsable(false)]
        public int EditLevel { get { return _editLevel; } }

        void IUndoableObject.CopyState(int parentEditLevel, bool parentBindingEdit) { if (!parentBindingEdit) CopyState(parentEditLevel); }
        void IUndoableObject.UndoChanges(int parentEditLevel, bool parentBindingEdit) { if (!parentBindingEdit) UndoChanges(parentEditLevel); }
        void IUndoableObject.AcceptChanges(int parentEditLevel, bool parentBindingEdit) { if (!parentBindingEdit) AcceptChanges(parentEditLevel); }

        private void CopyState(int parentEditLevel)
        {
            _editLevel++;
            foreach (var child in this) child.CopyState(_editLevel, false);
            if (_deletedList != null) foreach (var child in _deletedList) child.CopyState(_editLevel, false);
        }

        private void UndoChanges(int parentEditLevel)
        {
            if (_editLevel == 0 || _editLevel - 1 < parentEditLevel) return;
            _editLevel--;
            bool oldRaise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                for (int i = Count - 1; i >= 0; i--)
                {
                    C child = this[i];
                    child.UndoChanges(_editLevel, false);
                    var bo = child as Core.BusinessBase;
                    if (bo != null && bo.EditLevelAdded > _editLevel)
                    {
                        _completelyRemoveChild = true;
                        try { RemoveAt(i); }
                        finally { _completelyRemoveChild = false; }
                    }
                }
                if (_deletedList != null)
                    for (int i = _deletedList.Count - 1; i >= 0; i--)
                    {
                        C child = _deletedList[i];
                        child.UndoChanges(_editLevel, false);
                        var bo = child as Core.BusinessBase;
                        if (bo != null && bo.EditLevelAdded > _editLevel)
                            _deletedList.RemoveAt(i);
                        else if (!child.IsDeleted)
                        {
                            _deletedList.RemoveAt(i);
                            base.InsertItem(Count, child);
                        }
                    }
            }
            finally
            {
                RaiseListChangedEvents = oldRaise;
            }
            ResetBindings();
        }

        private void AcceptChanges(int parentEditLevel)
        {
            if (_editLevel == 0 || _editLevel - 1 < parentEditLevel) return;
            _editLevel--;
            foreach (var child in this)
            {
                child.AcceptChanges(_editLevel, false);
                var bo = child as Core.BusinessBase;
                if (bo != null && bo.EditLevelAdded > _editLevel) bo.SetEditLevelAdded(_editLevel);
            }
            if (_deletedList != null)
                for (int i = _deletedList.Count - 1; i >= 0; i--)
                {
                    C child = _deletedList[i];
                    child.AcceptChanges(_editLevel, false);
                    var bo = child as Core.BusinessBase;
                    if (bo != null && bo.EditLevelAdded > _editLevel) bo.SetEditLevelAdded(_editLevel);
                    if (child.IsNew && bo != null && bo.EditLevelAdded == _editLevel && _editLevel == 0)
                        _deletedList.RemoveAt(i);
                }
        }

        public void BeginEdit()
        {
            if (IsChild) throw new NotSupportedException("BeginEdit is not valid on a child object");
            CopyState(_editLevel + 1);
        }

        public void CancelEdit()
        {
            if (IsChild) throw new NotSupportedException("CancelEdit is not valid on a child object");
            UndoChanges(_editLevel - 1);
        }

        public void ApplyEdit()
        {
            if (IsChild) throw new NotSupportedException("ApplyEdit is not valid on a child object");
            AcceptChanges(_editLevel - 1);
        }

        #endregion

        #region Save and clone

        public event EventHandler<SavedEventArgs> Saved
        {
            add { _saved = (EventHandler<SavedEventArgs>)Delegate.Combine(_saved, value); }
            remove { _saved = (EventHandler<SavedEventArgs>)Delegate.Remove(_saved, value); }
        }

        protected virtual void OnSaved(T newObject, Exception error, object userState)
        {
            _saved?.Invoke(this, new SavedEventArgs(newObject, error, userState));
        }

        public virtual T Save()
        {
            if (IsChild) throw new NotSupportedException("Can not directly save a child list");
            if (_editLevel > 0) throw new Validation.ValidationException("Object is still being edited and can not be saved");
            if (!IsValid) throw new Validation.ValidationException("Object is not valid and can not be saved");
            T result = IsDirty ? DataPortal.Update<T>((T)this) : (T)this;
            OnSaved(result, null, null);
            return result;
        }

        object ISavable.Save() { return Save(); }
        void ISavable.SaveComplete(object newObject) { OnSaved((T)newObject, null, null); }

        public T Clone() { return (T)GetClone(); }
        object System.ICloneable.Clone() { return GetClone(); }
        protected virtual object GetClone() { return ObjectCloner.Clone(this); }

        #endregion

        #region Data portal methods

        protected virtual void DataPortal_Create() { }
        protected virtual void DataPortal_Fetch(object criteria) { throw new NotSupportedException("Fetch is not implemented"); }
        protected virtual void Child_Create() { }
        protected virtual void DataPortal_Update() { throw new NotSupportedException("Update is not implemented"); }
        protected virtual void DataPortal_Delete(object criteria) { throw new NotSupportedException("Delete is not implemented"); }
        protected virtual void DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }
        protected virtual void Child_OnDataPortalInvoke(DataPortalEventArgs e) { }
        protected virtual void Child_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        protected virtual void Child_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }

        void IDataPortalTarget.MarkAsChild() { MarkAsChild(); }
        void IDataPortalTarget.MarkNew() { }
        void IDataPortalTarget.MarkOld() { }
        void IDataPortalTarget.DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { DataPortal_OnDataPortalInvoke(e); }
        void IDataPortalTarget.DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { DataPortal_OnDataPortalInvokeComplete(e); }
        void IDataPortalTarget.DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { DataPortal_OnDataPortalException(e, ex); }
        void IDataPortalTarget.Child_OnDataPortalInvoke(DataPortalEventArgs e) { Child_OnDataPortalInvoke(e); }
        void IDataPortalTarget.Child_OnDataPortalInvokeComplete(DataPortalEventArgs e) { Child_OnDataPortalInvokeComplete(e); }
        void IDataPortalTarget.Child_OnDataPortalException(DataPortalEventArgs e, Exception ex) { Child_OnDataPortalException(e, ex); }

        #endregion
    }

    /// <summary>A read-only list, filled by DataPortal_Fetch while IsReadOnly is lifted.</summary>
    [Serializable]
    public abstract class ReadOnlyListBase<T, C> : ReadOnlyBindingList<C>, System.ICloneable, IDataPortalTarget
        where T : ReadOnlyListBase<T, C>
    {
        protected ReadOnlyListBase() { }

        public T Clone() { return (T)GetClone(); }
        object System.ICloneable.Clone() { return GetClone(); }
        protected virtual object GetClone() { return ObjectCloner.Clone(this); }

        protected virtual void DataPortal_Fetch(object criteria) { throw new NotSupportedException("Fetch is not implemented"); }
        protected virtual void DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }

        void IDataPortalTarget.MarkAsChild() { }
        void IDataPortalTarget.MarkNew() { }
        void IDataPortalTarget.MarkOld() { }
        void IDataPortalTarget.DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { DataPortal_OnDataPortalInvoke(e); }
        void IDataPortalTarget.DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { DataPortal_OnDataPortalInvokeComplete(e); }
        void IDataPortalTarget.DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { DataPortal_OnDataPortalException(e, ex); }
        void IDataPortalTarget.Child_OnDataPortalInvoke(DataPortalEventArgs e) { }
        void IDataPortalTarget.Child_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        void IDataPortalTarget.Child_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }
    }

    /// <summary>A read-only list of key/value pairs.</summary>
    [Serializable]
    public abstract class NameValueListBase<K, V> : ReadOnlyBindingList<NameValueListBase<K, V>.NameValuePair>, System.ICloneable, IDataPortalTarget
    {
        [Serializable]
        public class NameValuePair
        {
            private readonly K _key;
            private readonly V _value;

            public NameValuePair(K key, V value)
            {
                _key = key;
                _value = value;
            }

            public K Key { get { return _key; } }
            public V Value { get { return _value; } }

            public override string ToString() { return Convert.ToString(_value); }
        }

        /// <summary>Criteria naming the list type to fetch.</summary>
        [Serializable]
        public class Criteria : CriteriaBase
        {
            public Criteria(Type collectionType) : base(collectionType) { }
        }

        protected NameValueListBase() { }

        public NameValuePair GetItemByKey(K key)
        {
            return this.FirstOrDefault(p => EqualityComparer<K>.Default.Equals(p.Key, key));
        }

        /// <summary>The value of the first pair with the key, or the default when none has it.</summary>
        public V Value(K key)
        {
            NameValuePair item = GetItemByKey(key);
            return item == null ? default(V) : item.Value;
        }

        public NameValueListBase<K, V> Clone() { return (NameValueListBase<K, V>)GetClone(); }
        object System.ICloneable.Clone() { return GetClone(); }
        protected virtual object GetClone() { return ObjectCloner.Clone(this); }

        protected virtual void DataPortal_Fetch(object criteria) { throw new NotSupportedException("Fetch is not implemented"); }
        protected virtual void DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }

        void IDataPortalTarget.MarkAsChild() { }
        void IDataPortalTarget.MarkNew() { }
        void IDataPortalTarget.MarkOld() { }
        void IDataPortalTarget.DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { DataPortal_OnDataPortalInvoke(e); }
        void IDataPortalTarget.DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { DataPortal_OnDataPortalInvokeComplete(e); }
        void IDataPortalTarget.DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { DataPortal_OnDataPortalException(e, ex); }
        void IDataPortalTarget.Child_OnDataPortalInvoke(DataPortalEventArgs e) { }
        void IDataPortalTarget.Child_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        void IDataPortalTarget.Child_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }
    }

    /// <summary>A list of root objects, each saved on its own when its edit ends or it is removed.</summary>
    [Serializable]
    public abstract class EditableRootListBase<T> : ExtendedBindingList<T>, IParent, System.ICloneable, IDataPortalTarget
        where T : IEditableBusinessObject, ISavable
    {
        [NonSerialized] private bool _activelySaving;

        protected EditableRootListBase()
        {
            AllowNew = true;
        }

        public T SaveItem(T item) { return SaveItem(IndexOf(item)); }

        /// <summary>Saves the item at index and puts the saved copy in its place.</summary>
        public virtual T SaveItem(int index)
        {
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            _activelySaving = true;
            T item = this[index];
            int editLevel = item.EditLevel;
            try
            {
                // commit pending edits, save, then open the same number of edits on the result
                for (int level = editLevel; level > 0; level--) item.AcceptChanges(level - 1, false);
                // a deleted item's saved copy stays in its place too; RemoveItem takes it out
                T result = (T)item.Save();
                if (!ReferenceEquals(result, item))
                {
                    result.SetParent(this);
                    base.SetItem(index, result);
                }
                for (int level = 1; level <= editLevel; level++) result.CopyState(level, false);
                return result;
            }
            finally
            {
                _activelySaving = false;
                RaiseListChangedEvents = raise;
                if (raise) ResetBindings();
            }
        }

        protected override void InsertItem(int index, T item)
        {
            item.SetParent(this);
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            if (!_activelySaving && !item.IsNew)
            {
                while (item.EditLevel > 0) item.UndoChanges(item.EditLevel - 1, false);
                if (item is Core.BusinessBase bo) bo.Delete();
                SaveItem(index);
            }
            item.SetParent(null);
            base.RemoveItem(index);
        }

        protected override object AddNewCore()
        {
            var e = new AddingNewEventArgs();
            OnAddingNew(e);
            object item = e.NewObject ?? DataPortal.Create<T>();
            Add((T)item);
            return item;
        }

        void IParent.RemoveChild(IEditableBusinessObject child)
        {
            if (child.IsNew) Remove((T)child);
        }

        void IParent.ApplyEditChild(IEditableBusinessObject child)
        {
            if (!_activelySaving && child.EditLevel == 0 && child.IsDirty)
                SaveItem((T)child);
        }

        public EditableRootListBase<T> Clone() { return (EditableRootListBase<T>)GetClone(); }
        object System.ICloneable.Clone() { return GetClone(); }
        protected virtual object GetClone() { return ObjectCloner.Clone(this); }

        [OnDeserialized]
        private void OnDeserializedHandler(StreamingContext context)
        {
            foreach (var child in this) child.SetParent(this);
        }

        protected virtual void DataPortal_Fetch(object criteria) { throw new NotSupportedException("Fetch is not implemented"); }
        protected virtual void DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }

        void IDataPortalTarget.MarkAsChild() { }
        void IDataPortalTarget.MarkNew() { }
        void IDataPortalTarget.MarkOld() { }
        void IDataPortalTarget.DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { DataPortal_OnDataPortalInvoke(e); }
        void IDataPortalTarget.DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { DataPortal_OnDataPortalInvokeComplete(e); }
        void IDataPortalTarget.DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { DataPortal_OnDataPortalException(e, ex); }
        void IDataPortalTarget.Child_OnDataPortalInvoke(DataPortalEventArgs e) { }
        void IDataPortalTarget.Child_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        void IDataPortalTarget.Child_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }
    }
}
