using System;
using Csla.Core;
using System.Collections.Generic;

namespace Csla.WORMapper.Util
{
    /// <summary>
    /// Wraps a child object and persists management of the object if cached.
    /// </summary>
    /// <typeparam name="T"></typeparam>
#pragma warning disable 0618
    [Serializable()]
    [Obsolete("Register a DependencyPropertyInfo for object T instead")]
    public class SingleObjectCache<T> : IUndoableObject where T : WORMapperBusinessBase<T>
    {
        /// <summary>
        /// Holds a child business object together with its primary key. The key can be kept even
        /// when the object itself is null.
        /// </summary>
        private T _object;
        private object _objectKey;

        /// <summary>
        /// Create an object wrapper for caching.
        /// </summary>
        public SingleObjectCache()
        { }

        /// <summary>
        /// Create an object wrapper for caching.
        /// </summary>
        public SingleObjectCache(T objectRef)
        {
            // Goes through the property so the key is captured from the object.
            ObjectReference = objectRef;
        }

        /// <summary>
        /// Cast child object to underlying type.
        /// </summary>
        public static explicit operator T(SingleObjectCache<T> value)
        {
            if (value != null)
            { return value.ObjectReference; }
            // Casting a null wrapper gives null instead of throwing.
            return default(T);
        }

        /// <summary>
        /// Get the reference to the contained object.
        /// </summary>
        public T ObjectReference
        {
            get { return _object; }
            set
            {
                // Setting null keeps the previous key, unlike SetObjectReference, which clears it.
                _object = value;
                if (_object != null)
                { _objectKey = _object.GetPrimaryKeyValue(); }
            }
        }

        /// <summary>
        /// Get the key value of the contained object.
        /// </summary>
        /// <remarks>
        /// This is required for serialization(Remoting) and accessing the data without 
        /// having the child collection loaded.
        /// </remarks>
        public object ObjectKey
        {
            get { return _objectKey; }
        }
        /// <summary>
        /// Retrieve the child object based on key.
        /// </summary>
        /// <param name="currentKey"></param>
        /// <returns></returns>
        public T GetObject(object currentKey)
        {
            return GetObject(null, currentKey);
        }

        /// <summary>
        /// Retrieve the child object based on key, and give it an opportunity to be a local-transaction.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="currentKey"></param>
        /// <returns></returns>
        public T GetObject(ISyncEditLevel parent, object currentKey)
        {
            // A null key clears both the cached object and the key.
            if (currentKey == null)
            {
                _objectKey = null;
                _object = null;
                return null;
            }
            else if (Equals(currentKey, _objectKey))
            { return _object; }
            else if (_object != null && _object.IsNew)
            {
                // A new, unsaved object is kept even if the key differs, so it is not replaced by
                // a fetch.
                return _object;
            }
            else
            {
                // When the fetch finds nothing, the requested key is kept so that the same key
                // later returns the cached null without fetching again.
                T objData = (T)WORMapperBusinessBase<T>.Get(currentKey);
                SetObjectReference(parent, objData);
                if (objData == null)
                { _objectKey = currentKey; }
                return objData;
            }
        }

        /// <summary>
        /// Determine if this object is owned by the parent.
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        protected bool IsManagedBy(ISyncEditLevel parent)
        {
            // Ownership is decided by type alone: any managed property of this wrapper's type
            // counts as a match.
            foreach (IPropertyInfo propInfo in parent.ManagedPropertyTable.Values)
            {
                if (propInfo.Type == this.GetType())
                { return true; }
            }
            return false;
        }

        /// <summary>
        /// Set the managed reference.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="child"></param>
        public void SetObjectReference(ISyncEditLevel parent, T child)
        {
            if (child == null)
            { _objectKey = null; }
            else
            { _objectKey = child.GetPrimaryKeyValue(); }

            // The prior child is captured before _object is overwritten, so that it can be removed
            // from the parent's active list.
            T priorChild = _object;
            if (parent != null)
            {
                if (IsManagedBy(parent))
                {
                    if (child != null) //Never update the parent to manage a cached child wrapped in this object.
                    {
                        parent.SyncEditLevel(child);
                        if (parent is IParent)
                        {
                            ((IEditableBusinessObject)child).SetParent((IParent)parent);
                        }
                    }
                }
                else //each object has its own transaction, let it control itself.
                {
                    // When the parent does not manage this wrapper, the parent tracks the children
                    // directly. The old child must leave the list before the new one joins, or
                    // both would be tracked.
                    if (priorChild != null && parent.ActiveChildList.Contains(priorChild))
                    { parent.ActiveChildList.Remove(priorChild); }
                    if (child != null)
                    {
                        // Edit levels are aligned before the child is added, so the child's undo
                        // stack matches the parent.
                        parent.SyncEditLevel(child);
                        parent.ActiveChildList.Add(child);

                        if (parent is IParent)
                        {
                            ((IEditableBusinessObject)child).SetParent((IParent)parent);
                        }
                    }
                }
            }
            _object = child;
        }
        #region IUndoableObject Members

        int IUndoableObject.EditLevel
        {
            // An empty wrapper reports edit level 0.
            get { return (_object != null) ? ((IUndoableObject)_object).EditLevel : 0; }
        }

        void IUndoableObject.CopyState(int parentEditLevel, bool parentBindingEdit)
        {
            if (_object != null)
            { ((IUndoableObject)_object).CopyState(parentEditLevel, parentBindingEdit); }
        }

        void IUndoableObject.UndoChanges(int parentEditLevel, bool parentBindingEdit)
        {
            if (_object != null)
            {
                ((IUndoableObject)_object).UndoChanges(parentEditLevel, parentBindingEdit);
                // Undo can restore a different primary key, so the key is read again.
                _objectKey = _object.GetPrimaryKeyValue();
            }
        }

        void IUndoableObject.AcceptChanges(int parentEditLevel, bool parentBindingEdit)
        {
            if (_object != null)
            { ((IUndoableObject)_object).AcceptChanges(parentEditLevel, parentBindingEdit); }
        }

        #endregion
    }
#pragma warning restore 0618
}
