// Stand-in for the CSLA .NET framework (not served by any registry): the editable business
// object - status (IsNew/IsDirty/IsDeleted/IsValid/IsSavable), registered properties, rules,
// child objects, binding edits and Save through the in-process data portal.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Csla.Core.FieldManager;
using Csla.Server;
using Csla.Validation;

namespace Csla.Core
{
    [Serializable]
    public abstract class BusinessBase : UndoableBase, IEditableBusinessObject, IEditableObject, System.ICloneable,
        ISavable, IParent, IDataPortalTarget, IManageProperties, INotifyPropertyChanged, INotifyPropertyChanging, IDataErrorInfo,
        Security.IAuthorizeReadWrite
    {
        private bool _isNew = true;
        private bool _isDeleted;
        private bool _isDirty = true;
        [NotUndoable] private bool _isChild;
        [NotUndoable] private bool _disableIEditableObject;
        [NotUndoable] private int _editLevelAdded;
        [NotUndoable] private bool _saveClicked;
        [NotUndoable] [NonSerialized] private IParent _parent;
        private ValidationRules _validationRules;
        private FieldDataManager _fieldManager;

        [NonSerialized] private PropertyChangedEventHandler _propertyChanged;
        [NonSerialized] private PropertyChangingEventHandler _propertyChanging;
        [NonSerialized] private EventHandler<SavedEventArgs> _saved;
        [NonSerialized] private EventHandler<ChildChangedEventArgs> _childChanged;

        protected BusinessBase()
        {
            InitializeBusinessRules();
        }

        private void InitializeBusinessRules()
        {
            if (_validationRules == null) _validationRules = new ValidationRules(this);
            else _validationRules.SetTarget(this);
            _validationRules.InitializeTypeRules(AddBusinessRules);
        }

        /// <summary>Registers the rules of the type; runs once per type.</summary>
        protected virtual void AddBusinessRules() { }

        #region Status

        [Browsable(false)]
        public bool IsNew { get { return _isNew; } }

        [Browsable(false)]
        public bool IsDeleted { get { return _isDeleted; } }

        [Browsable(false)]
        public virtual bool IsDirty { get { return IsSelfDirty || (_fieldManager != null && _fieldManager.IsDirty()); } }

        [Browsable(false)]
        public virtual bool IsSelfDirty { get { return _isDirty; } }

        [Browsable(false)]
        public virtual bool IsValid { get { return IsSelfValid && (_fieldManager == null || _fieldManager.IsValid()); } }

        [Browsable(false)]
        public virtual bool IsSelfValid { get { return ValidationRules.IsValid; } }

        [Browsable(false)]
        public virtual bool IsSavable { get { return IsDirty && IsValid; } }

        [Browsable(false)]
        public bool IsChild { get { return _isChild; } }

        /// <summary>Set by a screen while a save that the user asked for runs.</summary>
        [Browsable(false)]
        public bool SaveClicked
        {
            get { return _saveClicked; }
            set { _saveClicked = value; }
        }

        [Browsable(false)]
        public virtual bool IsBusy { get { return false; } }

        protected virtual void MarkNew()
        {
            _isNew = true;
            _isDeleted = false;
            MarkDirty();
        }

        protected virtual void MarkOld()
        {
            _isNew = false;
            MarkClean();
        }

        protected void MarkDeleted()
        {
            _isDeleted = true;
            MarkDirty();
        }

        protected void MarkDirty() { MarkDirty(false); }

        protected void MarkDirty(bool suppressEvent)
        {
            _isDirty = true;
            if (!suppressEvent) OnUnknownPropertyChanged();
        }

        protected void MarkClean()
        {
            _isDirty = false;
            if (_fieldManager != null) _fieldManager.MarkClean();
            OnUnknownPropertyChanged();
        }

        protected void MarkAsChild() { _isChild = true; }

        public virtual void Delete()
        {
            if (IsChild) throw new NotSupportedException("Can not directly mark a child object for deletion - use its parent collection");
            MarkDeleted();
        }

        internal void DeleteChild()
        {
            if (!IsChild) throw new NotSupportedException("Invalid for root objects - use Delete instead");
            BindingEdit = false;
            MarkDeleted();
        }

        void IEditableBusinessObject.DeleteChild() { DeleteChild(); }

        #endregion

        #region Parent and children

        [Browsable(false)]
        protected IParent Parent { get { return _parent; } }

        protected virtual void SetParent(IParent parent) { _parent = parent; }

        void IEditableBusinessObject.SetParent(IParent parent) { SetParent(parent); }

        protected internal int EditLevelAdded
        {
            get { return _editLevelAdded; }
            set { _editLevelAdded = value; }
        }

        internal void SetEditLevelAdded(int level) { _editLevelAdded = level; }

        void IParent.RemoveChild(IEditableBusinessObject child)
        {
            if (_fieldManager == null) return;
            foreach (var p in _fieldManager.GetRegisteredProperties())
            {
                var data = _fieldManager.GetFieldData(p);
                if (data != null && ReferenceEquals(data.Value, child))
                {
                    _fieldManager.RemoveField(p);
                    break;
                }
            }
        }

        void IParent.ApplyEditChild(IEditableBusinessObject child) { }

        private void AttachChild(object value)
        {
            if (value is IEditableBusinessObject bo) bo.SetParent(this);
            else if (value is IEditableCollection list) list.SetParent(this);
            else return;
            if (value is INotifyPropertyChanged npc)
            {
                npc.PropertyChanged -= Child_PropertyChanged;
                npc.PropertyChanged += Child_PropertyChanged;
            }
            if (value is IBindingList bl)
            {
                bl.ListChanged -= Child_ListChanged;
                bl.ListChanged += Child_ListChanged;
            }
        }

        private void Child_PropertyChanged(object sender, PropertyChangedEventArgs e) { OnChildChanged(sender, e, null); }
        private void Child_ListChanged(object sender, ListChangedEventArgs e) { OnChildChanged(sender, null, e); }

        protected virtual void OnChildChanged(object source, PropertyChangedEventArgs propertyArgs, ListChangedEventArgs listArgs)
        {
            _childChanged?.Invoke(this, new ChildChangedEventArgs(source, propertyArgs, listArgs));
        }

        public event EventHandler<ChildChangedEventArgs> ChildChanged
        {
            add { _childChanged = (EventHandler<ChildChangedEventArgs>)Delegate.Combine(_childChanged, value); }
            remove { _childChanged = (EventHandler<ChildChangedEventArgs>)Delegate.Remove(_childChanged, value); }
        }

        [OnDeserialized]
        private void OnDeserializedHandler(StreamingContext context)
        {
            InitializeBusinessRules();
            if (_fieldManager != null)
            {
                _fieldManager.OnDeserialized();
                foreach (var child in _fieldManager.GetChildren()) AttachChild(child);
            }
            OnDeserialized(context);
        }

        /// <summary>Called after the object was deserialized.</summary>
        protected virtual void OnDeserialized(StreamingContext context) { }

        #endregion

        #region Rules

        [Browsable(false)]
        protected ValidationRules ValidationRules
        {
            get
            {
                if (_validationRules == null) _validationRules = new ValidationRules(this);
                return _validationRules;
            }
        }

        [Browsable(false)]
        public virtual BrokenRulesCollection BrokenRulesCollection { get { return ValidationRules.GetBrokenRules(); } }

        string IDataErrorInfo.Error
        {
            get { return IsSelfValid ? string.Empty : BrokenRulesCollection.ToString(RuleSeverity.Error); }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                var rule = BrokenRulesCollection.GetFirstMessage(columnName, RuleSeverity.Error);
                return rule == null ? string.Empty : rule.Description;
            }
        }

        public virtual bool CanReadProperty(string propertyName) { return true; }

        public bool CanReadProperty(string propertyName, bool throwOnFalse)
        {
            bool result = CanReadProperty(propertyName);
            if (throwOnFalse && !result) throw new System.Security.SecurityException("Property get not allowed: " + propertyName);
            return result;
        }

        /// <summary>CanReadProperty for the property whose getter calls it.</summary>
        public bool CanReadProperty(bool throwOnFalse, [CallerMemberName] string propertyName = null)
        {
            return CanReadProperty(propertyName, throwOnFalse);
        }

        public virtual bool CanWriteProperty(string propertyName) { return true; }

        public bool CanWriteProperty(string propertyName, bool throwOnFalse)
        {
            bool result = CanWriteProperty(propertyName);
            if (throwOnFalse && !result) throw new System.Security.SecurityException("Property set not allowed: " + propertyName);
            return result;
        }

        /// <summary>CanWriteProperty for the property whose setter calls it.</summary>
        public bool CanWriteProperty(bool throwOnFalse, [CallerMemberName] string propertyName = null)
        {
            return CanWriteProperty(propertyName, throwOnFalse);
        }

        #endregion

        #region Property change notification

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(_propertyChanged, value); }
            remove { _propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(_propertyChanged, value); }
        }

        public event PropertyChangingEventHandler PropertyChanging
        {
            add { _propertyChanging = (PropertyChangingEventHandler)Delegate.Combine(_propertyChanging, value); }
            remove { _propertyChanging = (PropertyChangingEventHandler)Delegate.Remove(_propertyChanging, value); }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(IPropertyInfo propertyInfo) { OnPropertyChanged(propertyInfo.Name); }

        protected virtual void OnPropertyChanging(string propertyName)
        {
            _propertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanging(IPropertyInfo propertyInfo) { OnPropertyChanging(propertyInfo.Name); }

        protected internal virtual void OnUnknownPropertyChanged() { OnPropertyChanged(string.Empty); }

        /// <summary>Marks the object dirty, checks the rules of the property and tells the bindings;
        /// without a name, the property whose setter calls it.</summary>
        protected virtual void PropertyHasChanged([CallerMemberName] string propertyName = null)
        {
            MarkDirty(true);
            ValidationRules.CheckRules(propertyName);
            OnPropertyChanged(propertyName);
        }

        protected virtual void PropertyHasChanged(IPropertyInfo property) { PropertyHasChanged(property.Name); }

        #endregion

        #region Registered properties

        protected static PropertyInfo<P> RegisterProperty<P>(Type objectType, PropertyInfo<P> info)
        {
            PropertyInfoManager.Register(objectType, info);
            return info;
        }

        /// <summary>All properties registered on the type and its base types.</summary>
        protected static List<IPropertyInfo> GetPropertyListCache(Type objectType)
        {
            return FieldDataManager.GetConsolidatedList(objectType);
        }

        [Browsable(false)]
        public FieldDataManager FieldManager
        {
            get
            {
                if (_fieldManager == null) _fieldManager = new FieldDataManager(GetType());
                return _fieldManager;
            }
        }

        protected P GetProperty<P>(PropertyInfo<P> propertyInfo)
        {
            return GetProperty<P>(propertyInfo, Security.NoAccessBehavior.SuppressException);
        }

        protected P GetProperty<P>(PropertyInfo<P> propertyInfo, Security.NoAccessBehavior noAccess)
        {
            if (!CanReadProperty(propertyInfo.Name, noAccess == Security.NoAccessBehavior.ThrowException))
                return propertyInfo.DefaultValue;
            return ReadProperty<P>(propertyInfo);
        }

        protected P GetProperty<P>(string propertyName, P field, P defaultValue)
        {
            return CanReadProperty(propertyName, false) ? field : defaultValue;
        }

        protected P GetProperty<P>(PropertyInfo<P> propertyInfo, P field)
        {
            return GetProperty<P>(propertyInfo.Name, field, propertyInfo.DefaultValue);
        }

        protected object GetProperty(IPropertyInfo propertyInfo)
        {
            if (!CanReadProperty(propertyInfo.Name, false)) return propertyInfo.DefaultValue;
            return ReadProperty(propertyInfo);
        }

        protected P ReadProperty<P>(PropertyInfo<P> propertyInfo)
        {
            var data = FieldManager.GetFieldData(propertyInfo);
            if (data == null)
            {
                // As CSLA does: a property never loaded or set gets its field, holding the default.
                FieldManager.LoadFieldData<P>(propertyInfo, propertyInfo.DefaultValue);
                return propertyInfo.DefaultValue;
            }
            if (data is IFieldData<P> typed) return typed.Value;
            return (P)data.Value;
        }

        protected object ReadProperty(IPropertyInfo propertyInfo)
        {
            var data = FieldManager.GetFieldData(propertyInfo);
            if (data == null) FieldManager.LoadFieldData(propertyInfo, propertyInfo.DefaultValue);
            return data == null ? propertyInfo.DefaultValue : data.Value;
        }

        private static bool ValuesDiffer<P>(P oldValue, P newValue)
        {
            if (oldValue == null) return newValue != null;
            return !oldValue.Equals(newValue);
        }

        protected void SetProperty<P>(PropertyInfo<P> propertyInfo, P newValue)
        {
            SetProperty<P>(propertyInfo, newValue, Security.NoAccessBehavior.ThrowException);
        }

        protected void SetProperty<P>(PropertyInfo<P> propertyInfo, P newValue, Security.NoAccessBehavior noAccess)
        {
            if (!CanWriteProperty(propertyInfo.Name, noAccess == Security.NoAccessBehavior.ThrowException)) return;
            if (newValue == null && typeof(P) == typeof(string)) newValue = (P)(object)string.Empty;
            P oldValue = ReadProperty<P>(propertyInfo);
            if (ValuesDiffer(oldValue, newValue))
            {
                OnPropertyChanging(propertyInfo.Name);
                FieldManager.SetFieldData<P>(propertyInfo, newValue);
                AttachChild(newValue);
                PropertyHasChanged(propertyInfo.Name);
            }
        }

        protected void SetProperty<P>(PropertyInfo<P> propertyInfo, ref P field, P newValue)
        {
            SetProperty<P>(propertyInfo.Name, ref field, newValue, Security.NoAccessBehavior.ThrowException);
        }

        protected void SetProperty<P>(string propertyName, ref P field, P newValue, Security.NoAccessBehavior noAccess)
        {
            if (!CanWriteProperty(propertyName, noAccess == Security.NoAccessBehavior.ThrowException)) return;
            if (newValue == null && typeof(P) == typeof(string)) newValue = (P)(object)string.Empty;
            if (ValuesDiffer(field, newValue))
            {
                OnPropertyChanging(propertyName);
                field = newValue;
                AttachChild(newValue);
                PropertyHasChanged(propertyName);
            }
        }

        protected void SetProperty(IPropertyInfo propertyInfo, object newValue)
        {
            if (!CanWriteProperty(propertyInfo.Name, true)) return;
            if (newValue != null && propertyInfo.Type != typeof(object) && !propertyInfo.Type.IsInstanceOfType(newValue))
                newValue = Utilities.CoerceValue(propertyInfo.Type, newValue.GetType(), null, newValue);
            object oldValue = ReadProperty(propertyInfo);
            if (ValuesDiffer(oldValue, newValue))
            {
                OnPropertyChanging(propertyInfo.Name);
                FieldManager.SetFieldData(propertyInfo, newValue);
                AttachChild(newValue);
                PropertyHasChanged(propertyInfo.Name);
            }
        }

        protected void LoadProperty<P>(PropertyInfo<P> propertyInfo, P newValue)
        {
            FieldManager.LoadFieldData<P>(propertyInfo, newValue);
            AttachChild(newValue);
        }

        /// <summary>Sets a value without rules, authorization or dirty marking (data loads).</summary>
        public void LoadProperty(IPropertyInfo propertyInfo, object newValue)
        {
            if (newValue != null && propertyInfo.Type != typeof(object) && !propertyInfo.Type.IsInstanceOfType(newValue))
                newValue = Utilities.CoerceValue(propertyInfo.Type, newValue.GetType(), null, newValue);
            FieldManager.LoadFieldData(propertyInfo, newValue);
            AttachChild(newValue);
        }

        List<IPropertyInfo> IManageProperties.GetManagedProperties() { return FieldManager.GetRegisteredProperties(); }
        object IManageProperties.ReadProperty(IPropertyInfo propertyInfo) { return ReadProperty(propertyInfo); }
        void IManageProperties.LoadProperty(IPropertyInfo propertyInfo, object newValue) { LoadProperty(propertyInfo, newValue); }

        #endregion

        #region Edit levels

        [Browsable(false)]
        protected bool DisableIEditableObject
        {
            get { return _disableIEditableObject; }
            set { _disableIEditableObject = value; }
        }

        public void BeginEdit()
        {
            CopyState(EditLevel + 1);
        }

        public void CancelEdit()
        {
            UndoChanges(EditLevel - 1);
        }

        public void ApplyEdit()
        {
            if (EditLevel > 0) AcceptChanges(EditLevel - 1);
            BindingEdit = false;
            _parent?.ApplyEditChild(this);
        }

        protected override void UndoChangesComplete()
        {
            BindingEdit = false;
            OnUnknownPropertyChanged();
            base.UndoChangesComplete();
        }

        protected override void AcceptChangesComplete()
        {
            BindingEdit = false;
            base.AcceptChangesComplete();
        }

        void IEditableObject.BeginEdit()
        {
            if (!_disableIEditableObject && !BindingEdit)
            {
                BindingEdit = true;
                CopyState(EditLevel + 1);
            }
        }

        void IEditableObject.CancelEdit()
        {
            if (!_disableIEditableObject && BindingEdit)
            {
                UndoChanges(EditLevel - 1);
                if (IsNew && IsChild && EditLevel <= EditLevelAdded)
                    _parent?.RemoveChild(this);
            }
        }

        void IEditableObject.EndEdit()
        {
            if (!_disableIEditableObject && BindingEdit)
                ApplyEdit();
        }

        #endregion

        #region Save and clone

        public event EventHandler<SavedEventArgs> Saved
        {
            add { _saved = (EventHandler<SavedEventArgs>)Delegate.Combine(_saved, value); }
            remove { _saved = (EventHandler<SavedEventArgs>)Delegate.Remove(_saved, value); }
        }

        protected virtual void OnSaved(object newObject, Exception error, object userState)
        {
            _saved?.Invoke(this, new SavedEventArgs(newObject, error, userState));
        }

        void ISavable.SaveComplete(object newObject) { OnSaved(newObject, null, null); }

        object ISavable.Save() { return SaveObject(); }

        internal abstract object SaveObject();

        object System.ICloneable.Clone() { return GetClone(); }

        protected virtual object GetClone() { return ObjectCloner.Clone(this); }

        protected virtual object GetIdValue() { return null; }

        public override string ToString()
        {
            object id = GetIdValue();
            return id == null ? base.ToString() : id.ToString();
        }

        #endregion

        #region Data portal methods

        protected virtual void DataPortal_Create() { ValidationRules.CheckRules(); }
        protected virtual void DataPortal_Fetch(object criteria) { throw new NotSupportedException("Fetch is not implemented"); }
        protected virtual void DataPortal_Insert() { throw new NotSupportedException("Insert is not implemented"); }
        protected virtual void DataPortal_Update() { throw new NotSupportedException("Update is not implemented"); }
        protected virtual void DataPortal_DeleteSelf() { throw new NotSupportedException("Delete is not implemented"); }
        protected virtual void DataPortal_Delete(object criteria) { throw new NotSupportedException("Delete is not implemented"); }
        protected virtual void DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }
        protected virtual void Child_Create() { ValidationRules.CheckRules(); }
        protected virtual void Child_OnDataPortalInvoke(DataPortalEventArgs e) { }
        protected virtual void Child_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        protected virtual void Child_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }

        void IDataPortalTarget.MarkAsChild() { MarkAsChild(); }
        void IDataPortalTarget.MarkNew() { MarkNew(); }
        void IDataPortalTarget.MarkOld() { MarkOld(); }
        void IDataPortalTarget.DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { DataPortal_OnDataPortalInvoke(e); }
        void IDataPortalTarget.DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { DataPortal_OnDataPortalInvokeComplete(e); }
        void IDataPortalTarget.DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { DataPortal_OnDataPortalException(e, ex); }
        void IDataPortalTarget.Child_OnDataPortalInvoke(DataPortalEventArgs e) { Child_OnDataPortalInvoke(e); }
        void IDataPortalTarget.Child_OnDataPortalInvokeComplete(DataPortalEventArgs e) { Child_OnDataPortalInvokeComplete(e); }
        void IDataPortalTarget.Child_OnDataPortalException(DataPortalEventArgs e, Exception ex) { Child_OnDataPortalException(e, ex); }

        #endregion
    }
}

namespace Csla
{
    /// <summary>The editable business object base of type T.</summary>
    [Serializable]
    public abstract class BusinessBase<T> : Core.BusinessBase, Core.ISavable where T : BusinessBase<T>
    {
        protected static PropertyInfo<P> RegisterProperty<P>(PropertyInfo<P> info)
        {
            return RegisterProperty<P>(typeof(T), info);
        }

        /// <summary>Registers a property named by a lambda such as c => c.Code.</summary>
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> propertyLambdaExpression)
        {
            Expression body = propertyLambdaExpression.Body;
            if (body is UnaryExpression convert) body = convert.Operand;
            var member = body as MemberExpression;
            if (member == null) throw new ArgumentException("The expression must name a property of " + typeof(T).Name, "propertyLambdaExpression");
            return RegisterProperty<P>(new PropertyInfo<P>(member.Member.Name));
        }

        /// <summary>Registers a property whose type is known only at run time.</summary>
        protected static Core.IPropertyInfo RegisterProperty(Core.IPropertyInfo info)
        {
            PropertyInfoManager.Register(typeof(T), info);
            return info;
        }

        public T Clone() { return (T)GetClone(); }

        /// <summary>Saves the object through the data portal and returns the saved copy.</summary>
        public virtual T Save()
        {
            if (IsChild) throw new NotSupportedException("Can not directly save a child object");
            if (EditLevel > 0) throw new Validation.ValidationException("Object is still being edited and can not be saved");
            if (!IsValid && !IsDeleted) throw new Validation.ValidationException("Object is not valid and can not be saved");
            T result;
            if (IsDirty) result = DataPortal.Update<T>((T)this);
            else result = (T)this;
            OnSaved(result, null, null);
            return result;
        }

        /// <summary>Saves the object; with forceUpdate a new object is saved as an update of an existing one.</summary>
        public T Save(bool forceUpdate)
        {
            if (forceUpdate && IsNew)
            {
                MarkOld();
                MarkDirty(true);
            }
            return Save();
        }

        internal override object SaveObject() { return Save(); }
    }
}
