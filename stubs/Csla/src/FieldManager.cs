// Stand-in for the CSLA .NET framework (not served by any registry): registered properties
// (PropertyInfo<T>) and the per-object field store (FieldDataManager) with its undo snapshots.
using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Core;
using Csla.Core.FieldManager;

namespace Csla
{
    /// <summary>A property registered with the framework: name, friendly name, type and default.</summary>
    [Serializable]
    public class PropertyInfo<T> : IPropertyInfo, IComparable
    {
        private readonly string _name;
        private readonly string _friendlyName;
        private readonly T _defaultValue;

        public PropertyInfo(string name) : this(name, null) { }
        public PropertyInfo(string name, string friendlyName)
            : this(name, friendlyName, typeof(T) == typeof(string) ? (T)(object)string.Empty : default(T)) { }
        public PropertyInfo(string name, string friendlyName, T defaultValue)
        {
            _name = name;
            _friendlyName = friendlyName;
            _defaultValue = defaultValue;
        }

        public string Name { get { return _name; } }
        public virtual string FriendlyName { get { return string.IsNullOrEmpty(_friendlyName) ? _name : _friendlyName; } }
        public Type Type { get { return typeof(T); } }
        public virtual T DefaultValue { get { return _defaultValue; } }
        object IPropertyInfo.DefaultValue { get { return _defaultValue; } }
        public int Index { get; set; }

        protected virtual IFieldData NewFieldData(string name)
        {
            return new FieldData<T>(name);
        }
        IFieldData IPropertyInfo.NewFieldData(string name) { return NewFieldData(name); }

        public int CompareTo(object obj)
        {
            return string.Compare(_name, ((IPropertyInfo)obj).Name, StringComparison.Ordinal);
        }

        public override string ToString() { return _name; }
    }
}

namespace Csla.Core.FieldManager
{
    /// <summary>One stored value of a registered property.</summary>
    public interface IFieldData : Csla.Core.ITrackStatus
    {
        string Name { get; }
        object Value { get; set; }
        bool IsDirty { get; }
        void MarkClean();
    }

    public interface IFieldData<T> : IFieldData
    {
        new T Value { get; set; }
    }

    [Serializable]
    public class FieldData<T> : IFieldData<T>
    {
        private readonly string _name;
        private T _data;
        private bool _isDirty;

        public FieldData(string name) { _name = name; }

        public string Name { get { return _name; } }

        public virtual T Value
        {
            get { return _data; }
            set { _data = value; _isDirty = true; }
        }

        object IFieldData.Value
        {
            get { return Value; }
            set
            {
                if (value == null) Value = default(T);
                else Value = (T)value;
            }
        }

        public virtual bool IsDirty
        {
            get
            {
                if (_data is ITrackStatus child) return child.IsDirty;
                return _isDirty;
            }
        }

        public virtual void MarkClean() { _isDirty = false; }

        // The status of the field's value as a tracked object (a child); a plain value is valid, and not new or deleted.
        public virtual bool IsValid { get { return !(_data is Csla.Core.ITrackStatus child) || child.IsValid; } }
        public virtual bool IsSelfValid { get { return !(_data is Csla.Core.ITrackStatus child) || child.IsSelfValid; } }
        public virtual bool IsSelfDirty { get { return IsDirty; } }
        public virtual bool IsDeleted { get { return _data is Csla.Core.ITrackStatus child && child.IsDeleted; } }
        public virtual bool IsNew { get { return _data is Csla.Core.ITrackStatus child && child.IsNew; } }
    }

    /// <summary>Holds the property registrations of every type.</summary>
    internal static class PropertyInfoManager
    {
        private static readonly Dictionary<Type, List<IPropertyInfo>> _registered = new Dictionary<Type, List<IPropertyInfo>>();

        internal static void Register(Type objectType, IPropertyInfo info)
        {
            lock (_registered)
            {
                List<IPropertyInfo> list;
                if (!_registered.TryGetValue(objectType, out list))
                    _registered[objectType] = list = new List<IPropertyInfo>();
                if (list.Any(p => p.Name == info.Name))
                    throw new InvalidOperationException("Property " + info.Name + " is registered twice on " + objectType.FullName);
                list.Add(info);
            }
        }

        internal static List<IPropertyInfo> GetRegistered(Type objectType)
        {
            lock (_registered)
            {
                List<IPropertyInfo> list;
                return _registered.TryGetValue(objectType, out list) ? list : new List<IPropertyInfo>();
            }
        }
    }

    /// <summary>The values of the registered properties of one object.</summary>
    [Serializable]
    public class FieldDataManager : IUndoableObject
    {
        private readonly Type _businessObjectType;
        private readonly Dictionary<string, IFieldData> _fields = new Dictionary<string, IFieldData>();
        private readonly Stack<Dictionary<string, object>> _stateStack = new Stack<Dictionary<string, object>>();

        public FieldDataManager(Type businessObjectType)
        {
            _businessObjectType = businessObjectType;
        }

        /// <summary>Runs the static field initialisers of the type and its bases, so that
        /// its RegisterProperty calls have happened.</summary>
        public static void ForceStaticFieldInit(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                if (!t.ContainsGenericParameters)
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
        }

        /// <summary>All properties registered on the type and its base types, base first.</summary>
        public static List<IPropertyInfo> GetConsolidatedList(Type type)
        {
            ForceStaticFieldInit(type);
            var chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType) chain.Insert(0, t);
            var result = new List<IPropertyInfo>();
            foreach (var t in chain) result.AddRange(PropertyInfoManager.GetRegistered(t));
            return result;
        }

        public List<IPropertyInfo> GetRegisteredProperties()
        {
            return GetConsolidatedList(_businessObjectType);
        }

        public bool HasFields { get { return _fields.Count > 0; } }

        public bool FieldExists(IPropertyInfo propertyInfo)
        {
            return _fields.ContainsKey(propertyInfo.Name);
        }

        public IFieldData GetFieldData(IPropertyInfo propertyInfo)
        {
            IFieldData data;
            return _fields.TryGetValue(propertyInfo.Name, out data) ? data : null;
        }

        private IFieldData GetOrCreateFieldData(IPropertyInfo propertyInfo)
        {
            IFieldData data;
            if (!_fields.TryGetValue(propertyInfo.Name, out data))
            {
                data = propertyInfo.NewFieldData(propertyInfo.Name);
                _fields[propertyInfo.Name] = data;
            }
            return data;
        }

        public void SetFieldData(IPropertyInfo propertyInfo, object value)
        {
            GetOrCreateFieldData(propertyInfo).Value = value;
        }

        public void SetFieldData<P>(IPropertyInfo propertyInfo, P value)
        {
            var data = GetOrCreateFieldData(propertyInfo);
            if (data is IFieldData<P> typed) typed.Value = value;
            else data.Value = value;
        }

        public void LoadFieldData(IPropertyInfo propertyInfo, object value)
        {
            var data = GetOrCreateFieldData(propertyInfo);
            data.Value = value;
            data.MarkClean();
        }

        public void LoadFieldData<P>(IPropertyInfo propertyInfo, P value)
        {
            var data = GetOrCreateFieldData(propertyInfo);
            if (data is IFieldData<P> typed) typed.Value = value;
            else data.Value = value;
            data.MarkClean();
        }

        public void RemoveField(IPropertyInfo propertyInfo)
        {
            _fields.Remove(propertyInfo.Name);
        }

        public bool IsFieldDirty(IPropertyInfo propertyInfo)
        {
            var data = GetFieldData(propertyInfo);
            return data != null && data.IsDirty;
        }

        /// <summary>Fills the store on deserialization: a Dictionary fills itself only after the [OnDeserialized] handlers.</summary>
        internal void OnDeserialized() { _fields.OnDeserialization(this); }

        /// <summary>The field values that are child objects.</summary>
        public List<object> GetChildren()
        {
            return _fields.Values.Select(f => f.Value).Where(v => v is IEditableBusinessObject || v is IEditableCollection).ToList();
        }

        public bool IsDirty()
        {
            return _fields.Values.Any(f => f.IsDirty);
        }

        public bool IsValid()
        {
            return _fields.Values.Select(f => f.Value).OfType<ITrackStatus>().All(c => c.IsValid);
        }

        public void MarkClean()
        {
            foreach (var f in _fields.Values)
                if (!(f.Value is ITrackStatus)) f.MarkClean();
        }

        #region IUndoableObject

        public int EditLevel { get { return _stateStack.Count; } }

        public void CopyState(int parentEditLevel, bool parentBindingEdit)
        {
            var state = new Dictionary<string, object>();
            foreach (var f in _fields.Values)
            {
                if (f.Value is IUndoableObject child)
                {
                    child.CopyState(parentEditLevel, parentBindingEdit);
                    state[f.Name] = child;
                }
                else
                    state[f.Name] = new object[] { f.Value, f.IsDirty };
            }
            _stateStack.Push(state);
        }

        public void UndoChanges(int parentEditLevel, bool parentBindingEdit)
        {
            if (EditLevel == 0 || EditLevel - 1 < parentEditLevel) return;
            var state = _stateStack.Pop();
            foreach (var name in _fields.Keys.ToList())
                if (!state.ContainsKey(name)) _fields.Remove(name);
            foreach (var entry in state)
            {
                IFieldData data;
                _fields.TryGetValue(entry.Key, out data);
                if (entry.Value is IUndoableObject child)
                {
                    child.UndoChanges(parentEditLevel, parentBindingEdit);
                    if (data != null) data.Value = child;
                }
                else if (data != null)
                {
                    var saved = (object[])entry.Value;
                    data.Value = saved[0];
                    if (!(bool)saved[1]) data.MarkClean();
                }
            }
        }

        public void AcceptChanges(int parentEditLevel, bool parentBindingEdit)
        {
            if (EditLevel == 0 || EditLevel - 1 < parentEditLevel) return;
            _stateStack.Pop();
            foreach (var f in _fields.Values)
                if (f.Value is IUndoableObject child)
                    child.AcceptChanges(parentEditLevel, parentBindingEdit);
        }

        #endregion
    }
}
