// Stand-in for the CSLA .NET framework (not served by any registry): n-level undo for business
// objects - snapshots of the object's own fields (those not marked [NotUndoable] or
// [NonSerialized]) taken by CopyState and restored by UndoChanges, cascading into child objects.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Csla.Core
{
    /// <summary>A framework part of an object that saves and restores its own state for undo.</summary>
    internal interface IUndoableState
    {
        object Snapshot();
        void Restore(object state);
    }

    [Serializable]
    public abstract class UndoableBase : IUndoableObject
    {
        [NotUndoable] private Stack<Dictionary<string, object>> _stateStack = new Stack<Dictionary<string, object>>();
        [NotUndoable] private bool _bindingEdit;

        protected UndoableBase() { }

        [Browsable(false)]
        public int EditLevel { get { return _stateStack.Count; } }

        [Browsable(false)]
        protected internal bool BindingEdit
        {
            get { return _bindingEdit; }
            set { _bindingEdit = value; }
        }

        protected virtual void CopyStateComplete() { }
        protected virtual void UndoChangesComplete() { }
        protected virtual void AcceptChangesComplete() { }

        private static IEnumerable<FieldInfo> UndoableFields(Type type)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(UndoableBase); t = t.BaseType)
            {
                foreach (var f in t.GetFields(flags))
                {
                    if (f.IsNotSerialized) continue;
                    if (Attribute.IsDefined(f, typeof(NotUndoableAttribute))) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    yield return f;
                }
            }
        }

        private static bool IsImmutable(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
                || t == typeof(Guid) || t == typeof(TimeSpan) || t == typeof(DateTimeOffset) || t.IsSubclassOf(typeof(Type));
        }

        [Serializable]
        private sealed class CopiedValue
        {
            internal CopiedValue(object value) { Value = value; }
            internal object Value { get; private set; }
        }

        private static string Key(FieldInfo f) { return f.DeclaringType.FullName + "!" + f.Name; }

        /// <summary>
        /// This stub ignores parentEditLevel and always pushes a snapshot, whereas CSLA throws an
        /// UndoException when the edit levels do not match.
        /// </summary>
        protected internal void CopyState(int parentEditLevel)
        {
            var state = new Dictionary<string, object>();
            foreach (var f in UndoableFields(GetType()))
            {
                var value = f.GetValue(this);
                if (value is IUndoableObject child)
                    child.CopyState(EditLevel + 1, BindingEdit);
                else if (value is IUndoableState own)
                    value = new object[] { own, own.Snapshot() };
                else if (value != null && !IsImmutable(value.GetType()) && value.GetType().IsSerializable)
                    value = new CopiedValue(ObjectCloner.Clone(value));
                state[Key(f)] = value;
            }
            _stateStack.Push(state);
            CopyStateComplete();
        }

        protected internal void UndoChanges(int parentEditLevel)
        {
            // Here a mismatched parentEditLevel silently skips the restore, while CSLA throws an
            // UndoException; UndoChangesComplete still runs in both cases.
            if (EditLevel - 1 >= parentEditLevel && EditLevel > 0)
            {
                var state = _stateStack.Pop();
                foreach (var f in UndoableFields(GetType()))
                {
                    object value;
                    if (!state.TryGetValue(Key(f), out value)) continue;
                    if (value is IUndoableObject child)
                        child.UndoChanges(EditLevel, BindingEdit);
                    else if (value is object[] pair && pair.Length == 2 && pair[0] is IUndoableState own)
                    {
                        own.Restore(pair[1]);
                        value = own;
                    }
                    else if (value is CopiedValue copied)
                        value = copied.Value;
                    f.SetValue(this, value);
                }
            }
            UndoChangesComplete();
        }

        protected internal void AcceptChanges(int parentEditLevel)
        {
            // As in UndoChanges, a mismatched level is skipped without error here, where CSLA
            // throws an UndoException instead.
            if (EditLevel - 1 >= parentEditLevel && EditLevel > 0)
            {
                _stateStack.Pop();
                foreach (var f in UndoableFields(GetType()))
                    if (f.GetValue(this) is IUndoableObject child)
                        child.AcceptChanges(EditLevel, BindingEdit);
            }
            AcceptChangesComplete();
        }

        void IUndoableObject.CopyState(int parentEditLevel, bool parentBindingEdit)
        {
            if (!parentBindingEdit) CopyState(parentEditLevel);
        }

        void IUndoableObject.UndoChanges(int parentEditLevel, bool parentBindingEdit)
        {
            if (!parentBindingEdit) UndoChanges(parentEditLevel);
        }

        void IUndoableObject.AcceptChanges(int parentEditLevel, bool parentBindingEdit)
        {
            if (!parentBindingEdit) AcceptChanges(parentEditLevel);
        }
    }
}
