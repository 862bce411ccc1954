// Stand-in for the CSLA .NET framework (not served by any registry): read-only objects, command
// objects and criteria - registered properties without editing, DataPortal_Execute commands.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Csla.Core;
using Csla.Core.FieldManager;
using Csla.Server;

namespace Csla
{
    [Serializable]
    public abstract class ReadOnlyBase<T> : System.ICloneable, IDataPortalTarget, IManageProperties where T : ReadOnlyBase<T>
    {
        private FieldDataManager _fieldManager;

        protected ReadOnlyBase() { }

        protected static PropertyInfo<P> RegisterProperty<P>(Type objectType, PropertyInfo<P> info)
        {
            PropertyInfoManager.Register(objectType, info);
            return info;
        }

        protected static PropertyInfo<P> RegisterProperty<P>(PropertyInfo<P> info)
        {
            PropertyInfoManager.Register(typeof(T), info);
            return info;
        }

        [Browsable(false)]
        protected FieldDataManager FieldManager
        {
            get
            {
                if (_fieldManager == null) _fieldManager = new FieldDataManager(GetType());
                return _fieldManager;
            }
        }

        /// <summary>
        /// Every property is readable in this stub, unlike CSLA, whose version checks the object's
        /// authorization rules; as a result, GetProperty here never falls back to the default value
        /// for lack of permission.
        /// </summary>
        public virtual bool CanReadProperty(string propertyName) { return true; }

        protected P GetProperty<P>(PropertyInfo<P> propertyInfo)
        {
            return CanReadProperty(propertyInfo.Name) ? ReadProperty<P>(propertyInfo) : propertyInfo.DefaultValue;
        }

        protected P GetProperty<P>(PropertyInfo<P> propertyInfo, P field)
        {
            return CanReadProperty(propertyInfo.Name) ? field : propertyInfo.DefaultValue;
        }

        protected object GetProperty(IPropertyInfo propertyInfo)
        {
            return CanReadProperty(propertyInfo.Name) ? ReadProperty(propertyInfo) : propertyInfo.DefaultValue;
        }

        protected P ReadProperty<P>(PropertyInfo<P> propertyInfo)
        {
            var data = FieldManager.GetFieldData(propertyInfo);
            if (data == null) return propertyInfo.DefaultValue;
            if (data is IFieldData<P> typed) return typed.Value;
            return (P)data.Value;
        }

        protected object ReadProperty(IPropertyInfo propertyInfo)
        {
            var data = FieldManager.GetFieldData(propertyInfo);
            return data == null ? propertyInfo.DefaultValue : data.Value;
        }

        protected void LoadProperty<P>(PropertyInfo<P> propertyInfo, P newValue)
        {
            FieldManager.LoadFieldData<P>(propertyInfo, newValue);
        }

        protected void LoadProperty(IPropertyInfo propertyInfo, object newValue)
        {
            if (newValue != null && propertyInfo.Type != typeof(object) && !propertyInfo.Type.IsInstanceOfType(newValue))
                newValue = Utilities.CoerceValue(propertyInfo.Type, newValue.GetType(), null, newValue);
            FieldManager.LoadFieldData(propertyInfo, newValue);
        }

        List<IPropertyInfo> IManageProperties.GetManagedProperties() { return FieldManager.GetRegisteredProperties(); }
        object IManageProperties.ReadProperty(IPropertyInfo propertyInfo) { return ReadProperty(propertyInfo); }
        void IManageProperties.LoadProperty(IPropertyInfo propertyInfo, object newValue) { LoadProperty(propertyInfo, newValue); }

        public T Clone() { return (T)GetClone(); }
        object System.ICloneable.Clone() { return GetClone(); }
        protected virtual object GetClone() { return ObjectCloner.Clone(this); }

        protected virtual object GetIdValue() { return null; }

        public override string ToString()
        {
            object id = GetIdValue();
            return id == null ? base.ToString() : id.ToString();
        }

        protected virtual void DataPortal_Fetch(object criteria) { throw new NotSupportedException("Fetch is not implemented"); }
        protected virtual void DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }
        protected virtual void Child_OnDataPortalInvoke(DataPortalEventArgs e) { }
        protected virtual void Child_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        protected virtual void Child_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }

        void IDataPortalTarget.MarkAsChild() { }
        void IDataPortalTarget.MarkNew() { }
        void IDataPortalTarget.MarkOld() { }
        void IDataPortalTarget.DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { DataPortal_OnDataPortalInvoke(e); }
        void IDataPortalTarget.DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { DataPortal_OnDataPortalInvokeComplete(e); }
        void IDataPortalTarget.DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { DataPortal_OnDataPortalException(e, ex); }
        void IDataPortalTarget.Child_OnDataPortalInvoke(DataPortalEventArgs e) { Child_OnDataPortalInvoke(e); }
        void IDataPortalTarget.Child_OnDataPortalInvokeComplete(DataPortalEventArgs e) { Child_OnDataPortalInvokeComplete(e); }
        void IDataPortalTarget.Child_OnDataPortalException(DataPortalEventArgs e, Exception ex) { Child_OnDataPortalException(e, ex); }
    }

    /// <summary>A command run through the data portal: DataPortal_Execute does the work.</summary>
    [Serializable]
    public abstract class CommandBase : IDataPortalTarget
    {
        protected CommandBase() { }

        protected virtual void DataPortal_Execute() { throw new NotSupportedException("Execute is not implemented"); }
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

    /// <summary>Criteria that name the type of object they fetch.</summary>
    [Serializable]
    public abstract class CriteriaBase
    {
        private Type _objectType;

        protected CriteriaBase() { }
        protected CriteriaBase(Type type) { _objectType = type; }

        public Type ObjectType
        {
            get { return _objectType; }
            protected set { _objectType = value; }
        }
    }
}
