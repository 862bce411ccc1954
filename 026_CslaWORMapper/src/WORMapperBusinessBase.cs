using System;
using System.Data;
using System.Linq.Expressions;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using System.Collections.Generic;

using Csla;
using Csla.Core;
using Csla.Core.FieldManager;
using Csla.Validation;
using ValviVik.CribMaster.Util;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;
using Csla.WORMapper.Internals;
using QueryHelper = Csla.WORMapper.Internals.QueryHelper;
using Csla.WORMapper.Util;
using Csla.WORMapper.Validation;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Csla.WORMapper {
	/// <summary>
	/// Base class for business objects mapped to database tables
	/// </summary>
	[Serializable]
	public abstract class WORMapperBusinessBase <T> : BusinessBase<T>, ITransactionable, ISimpleTransaction, Csla.Core.ITrackStatus, IChild, IChildForeignKey, IPrimaryKey, ISyncEditLevel, ITransactionDelete, IMergable, DevExpress.XtraEditors.DXErrorProvider.IDXDataErrorInfo, IRecheckRules, IBusinessBase, IForeignKeyRules, IBusinessObject, Csla.Core.IEditableBusinessObject, Csla.Core.IBusinessObject, Csla.Core.ISupportUndo, Csla.Core.IUndoableObject
		where T: WORMapperBusinessBase<T> {
		#region Types

		[Serializable]
		public class Criteria {
			#region Member Variables

			private string _property;
			private object _value;

			#endregion

			public Criteria(string prop, object val) {
				_property = prop;
				_value = val;
			}

			public override string ToString() {
				return (_value != null) ? _value.ToString() : "(empty)";
			}

			#region Properties

			public string Property {
				get { return _property; }
				set { _property = value; }
			}

			public object Value {
				get { return _value; }
				set { _value = value; }
			}

			#endregion
		}

		/// <summary>
		/// Special structure used by the object factory method Create to create a new object with a provided non-default key or to generate the key
		/// </summary>
		[Serializable]
		public sealed class CreateCriteria {
			public CreateCriteria(KeyGenerateType type) {
				GenerateType	= type;
			}
			/// <summary>
			/// Only used when KeyGenerateType = Provided
			/// </summary>
			public CreateCriteria(object keyValue) {
				GenerateType	= KeyGenerateType.provided;
				KeyValue		= keyValue;
			}
			public object	KeyValue			{ get; internal set; }
			public KeyGenerateType			GenerateType		{ get; internal set; }
		}

		#endregion	// Types

		#region Member Variables

		[NonSerialized]
		[NotUndoable]
		private KeyGenerateType _keyGenerateType;
		private int _version;
		private List<ISimpleTransaction> _activeChildList;
		private static volatile Dictionary<string, IPropertyInfo> _propertyTable;
		private static string[] _primaryKeys;
		protected static string _databaseKey;
		protected bool _valueHasChanged;
		protected HybridDictionary _valueCache;
		private static ReferentialIntegrityRulesManager _referentialIntegrityRulesManager;

		#endregion	// Member Variables
		
		#region Dependency Property
		protected void SetDependencyProperty<P, K>(DependencyPropertyInfo<P, K> propertyInfo, P newValue, PropertyInfo<K> keyValuePropertyInfo)
				where P : WORMapperBusinessBase<P> {

			K keyValue;
			SetDependencyProperty(propertyInfo, newValue, out keyValue);

            SetProperty<K>(keyValuePropertyInfo, keyValue);
        }

		protected void SetDependencyPropertyEx<P, K>(DependencyPropertyInfo<P, K> propertyInfo, P newValue)
				where P : WORMapperBusinessBase<P> {
			K keyValue = default(K);
			SetDependencyProperty(propertyInfo, newValue, out keyValue);
		}

		protected void SetDependencyProperty<P, K>(DependencyPropertyInfo<P, K> propertyInfo, P newValue, out K keyValue)
				where P : WORMapperBusinessBase<P> {
			keyValue = LoadDependencyPropertyKey(propertyInfo, newValue);
			
			SetProperty<P>(propertyInfo, newValue);
		}

		protected void LoadDependencyProperty<P, K>(DependencyPropertyInfo<P, K> propertyInfo, P newValue)
				where P : WORMapperBusinessBase<P> {
			K keyValue;
			LoadDependencyProperty(propertyInfo, newValue, out keyValue);
		}

		protected void LoadDependencyProperty<P, K>(DependencyPropertyInfo<P, K> propertyInfo, P newValue, out K keyValue)
				where P : WORMapperBusinessBase<P> {
			keyValue = LoadDependencyPropertyKey(propertyInfo, newValue);
			
			LoadProperty<P>(propertyInfo, newValue);
		}

		private K LoadDependencyPropertyKey<P, K>(DependencyPropertyInfo<P, K> propertyInfo, P newValue)
				where P : WORMapperBusinessBase<P> {

			if(!FieldManager.FieldExists(propertyInfo))
				ReadProperty(propertyInfo);
			DependencyPropertyData<P, K> data	= (DependencyPropertyData<P, K>) FieldManager.GetFieldData(propertyInfo);

			K keyValue	= (newValue != null) ? (K) newValue.GetPrimaryKeyValue() : default(K);

			data.KeyValue	= keyValue;
			
			return keyValue;
		}

		protected P GetDependencyProperty<P, K>(DependencyPropertyInfo<P, K> propertyInfo, K keyValue)
				where P : WORMapperBusinessBase<P> {
			return GetDependencyProperty(propertyInfo, keyValue, key => WORMapperBusinessBase<P>.Get(key));
		}

		protected P GetDependencyProperty<P, K>(DependencyPropertyInfo<P, K> propertyInfo, K keyValue, Func<K, P> FetchValue )
				where P : WORMapperBusinessBase<P> {

			DependencyPropertyData<P, K> data	= FieldManager.GetFieldData(propertyInfo) as DependencyPropertyData<P, K>;

			if((keyValue == null) || ( keyValue.Equals(default(K))) )
			{
				if ((data != null) && (data.Value != null))
				{
					LoadProperty(propertyInfo, (P) null);
					data.KeyValue = default(K);
				}
				return ( default(P) );
			}

			if(data != null)
			{
				if(object.Equals(data.KeyValue, keyValue) || 
					( (data.Value != null) && (data.Value.IsNew)))
					return GetProperty(propertyInfo);
			}

			P value	= FetchValue(keyValue);

			LoadProperty(propertyInfo, value);

			data	= (DependencyPropertyData<P, K>) FieldManager.GetFieldData(propertyInfo);
			data.KeyValue	= keyValue;

			return value;
		}


		protected void SetDependencyProperty<P, K>(DependencyPropertyInfo<P, K> propertyInfo, ref P field, P newValue, PropertyInfo<K> keyValuePropertyInfo)
				where P : WORMapperBusinessBase<P> {

			K keyValue;
			SetDependencyProperty(propertyInfo, ref field, newValue, out keyValue);

            SetProperty<K>(keyValuePropertyInfo, keyValue);
		}
		protected void SetDependencyProperty<P, K>(DependencyPropertyInfo<P, K> propertyInfo, ref P field, P newValue, out K keyValue)
				where P : WORMapperBusinessBase<P> {

			SetProperty(propertyInfo, ref field, newValue);

			DependencyPropertyData<P, K> data	= (DependencyPropertyData<P, K>) FieldManager.GetFieldData(propertyInfo);

			keyValue	= (newValue != null) ? (K) newValue.GetPrimaryKeyValue() : default(K);

			data.KeyValue	= keyValue;
		}
		#endregion	// Dependency Property

        #region Static Field Access

        /// <summary>
        /// Return the value of a single field from the object knowing the key value
        /// </summary>
        public static V GetField<V>(string fieldName, object keyValue) {
			return SQLCommandScalar<T, V>.Execute(fieldName, keyValue);
        }
        public static V GetField<V>(TransactionContext trans, string fieldName, object keyValue) {
            return (V)QueryHelper.CreateForSelect(typeof(T), trans.ObjectSpace, fieldName, new string[] { PrimaryKey }, new object[] { keyValue })
                .Select(trans);
        }
        /// <summary>
        /// Return the value of a single field from the object based on the resolved data mapping rule
        /// </summary>
        public static V GetField<V>(string fieldName, string filterField, object filterValue) {
            return SQLCommandScalar<T, V>.Execute(fieldName, filterField, filterValue);
        }
        /// <summary>
        /// Update a column in the database for a given record key based on the resolved data mapping rule
        /// </summary>
        public static void SetField(TransactionContext trans, string fieldName, object keyValue, object fieldValue) {
            QueryHelper.CreateForUpdate(typeof(T), trans.ObjectSpace, fieldName, new string[] { PrimaryKey }, new object[] { keyValue }, fieldValue)
                        .Execute(trans);
        }
        /// <summary>
        /// Executes a SQL query to retrieve the value of a column for a given row
        /// </summary>
        public static V GetField<V>(string fieldName, string[] filterFields, params object[] filterValues) {
            return SQLCommandScalar<T, V>.Execute(fieldName, filterFields, filterValues);
        }
        #endregion	// Static Field Access

        #region Static fields

        protected internal static EntityMap EntityMap {
            get {
                NotAllowedOnClient();
                return DataHelper.Global.GetEntityMap(typeof(T), DefaultObjectSpace);
            }
        }

        public static string PrimaryKey {
            get {
                return (PrimaryKeys != null && PrimaryKeys.Length > 0) ? PrimaryKeys[0] : null;
            }
        }
        /// <summary>
        /// Returns the primary key field for the type(s).
        /// </summary>
        public static string[] PrimaryKeys {
            get {
                if (_primaryKeys == null)
                    _primaryKeys = Command<string[], PrimaryKeyCommand>.Execute();
                return _primaryKeys;
            }
        }
        /// <summary>
        /// returns the primary key field for the object
        /// </summary>
        public string GetPrimaryKey() {
            return PrimaryKey;
        }
        /// <summary>
        /// return the resolved memory field for the primary key
        /// </summary>
        /// <returns></returns>
        public string GetPrimaryKeyProperty() {
            return ResolveProperty(PrimaryKey);
        }

        /// <summary>
        /// return the object space for the object
        /// </summary>
        protected internal static ObjectSpace DefaultObjectSpace {
            get {
                return Cfg.GetObjectSpace(DatabaseKey);
            }
        }
        /// <summary>
        /// find the property on the business object that maps to the given database column name
        /// </summary>
        public static string ResolveProperty(string columnName) {
            return ColumnInfoCollection.ResolveProperty(typeof(T), columnName);
        }

        #endregion	// Static fields

        public static bool IsEqualOrHasSameKey(T obj1, T obj2) {
            if (obj1 == null && obj2 == null)
                return true;

            if ((obj1 == null) || (obj2 == null))
                return false;

            if (obj1 == obj2)
                return true;

            return obj1.GetPrimaryKeyValue().Equals(obj2.GetPrimaryKeyValue());
        }

        #region Synchronization
        List<ISimpleTransaction> ISyncEditLevel.ActiveChildList {
            get { return ActiveChildList; }
        }

        /// <summary>
        /// related child collections loaded by this object
        /// </summary>
        [Browsable(false)]
        protected List<ISimpleTransaction> ActiveChildList {
            get {
                if (_activeChildList == null)
                    _activeChildList = new List<ISimpleTransaction>();
                return _activeChildList;
            }
        }

        /// <summary>
        /// return true if any of the related child collections is modified
        /// </summary>
        [Browsable(false)]
        public bool ActiveChildIsDirty {
            get {
                if (_activeChildList != null) {
                    foreach (ISimpleTransaction child in _activeChildList) {
                        if (child.IsDirty)
                            return true;
                    }
                }
                return false;
            }
        }

        void ISyncEditLevel.SyncEditLevel(IUndoableObject child) {
            SyncEditLevel(this, child);
        }

        Csla.Core.FieldManager.FieldDataManager ISyncEditLevel.FieldManager {
            get { return FieldManager; }
        }

        /// <summary>
        /// share the edit level of the parent object with the child object
        /// </summary>
        public static void SyncEditLevel(WORMapperBusinessBase<T> parent, IUndoableObject child) {
            if (parent == null || parent.EditLevel == 0 || child == null)
                return;

            CslaHelper.ResetChildEditLevel(child, parent.EditLevel, parent.BindingEdit);
        }
        /// <summary>
        /// indicates whether this object is loading from the database
        /// </summary>
        [Browsable(false)]
        protected bool IsLoading {
            get { return false; }
        }

        [Browsable(false)]
        protected virtual bool IsDirtyLookup {
            get { return false; }
        }
        #endregion	// Synchronization

        #region Property change and UI display events
        /// <summary>
        /// A static method returning all the field and mapping declarations of the object
        /// </summary>
        public static DataColumnInfoCollection ColumnInfoCollection {
            get {
                return DatabaseHelper.GetColumnInfoCollection(DatabaseKey, typeof(T));
            }
        }
        /// <summary>
        /// initialize member variables to the default values of a newly created record
        /// </summary>
        public void ClearRecord() {
            DataColumnInfoCollection dct = ColumnInfoCollection;
            T defaultValues = Create();

            foreach (DataColumnInfo di in dct.Columns) {
                if (!string.IsNullOrEmpty(di.MappedPropertyName) && string.IsNullOrEmpty(di.ForeignTableName) && !di.IsCustom) {
                    ReflectHelper.SetPropertyValue(this, di.MappedPropertyName, ReflectHelper.GetPropertyValue(defaultValues, di.MappedPropertyName));
                }
            }
        }
        #endregion	// Property change and UI display events

        #region ISimpleTransaction Members

        /// <summary>
        /// save the object in the given transaction context
        /// </summary>
        /// <param name="transaction"></param>
        public virtual void Update(TransactionContext transaction) {
            Update(transaction, true);
        }
        
        /// <summary>
        /// certain change operations involving a reference can trigger optional/skip renaming all the referential integrity chained fields
        /// </summary>
        /// <param name="bRenameReferences"></param>
        public virtual void Update(TransactionContext transaction, bool bRenameReferences) {
            // Validation runs before anything is tracked or written, so an invalid object leaves
            // the transaction untouched.
            CslaHelper.CheckIsValid(this);

            ObjectSpace ctx = transaction.ObjectSpace;

            // key modification handling
            bool bRenameRowKey = false;
            EntityKey entityKeyOriginal = null, entityKeyChanged = null;

            // Only base dirtiness counts here; an object whose sole changes are in its active
            // child lists skips its own row and goes straight to saving the children below.
            if (base.IsDirty) {
                bool bReloadAfterSave = IsDirtyLookup;
                T objOriginal;

                if (!IsNew) {
                    // The clone carries the values first cached in ValueCache, so it stands for
                    // the row as it is in the database. The mapper tracks this clone as Unchanged,
                    // which lets it write only the columns that differ.
                    objOriginal = ReconstructOriginal();
                    // Both keys are built from in-memory values. If they differ, the primary key
                    // was edited, and the row is still found by its old key until Rename runs
                    // after the children are saved.
                    entityKeyChanged = new EntityKey(ctx.Context, this, true);
                    entityKeyOriginal = new EntityKey(ctx.Context, objOriginal, true);

                    if (!entityKeyChanged.Equals(entityKeyOriginal)) {
                        bRenameRowKey = true;
                    }

                    // Tracking must start before CopyChangedFields so the mapper sees the copied
                    // values as changes against the Unchanged snapshot.
                    ctx.StartTracking(objOriginal, InitialState.Unchanged);
                    OnSave(transaction);

                    // The changed values are copied onto the original-state clone, so that clone
                    // is the instance that gets persisted, not this one.
                    CopyChangedFields(objOriginal);

                    // On a key change the persisted clone is given back the old key. The UPDATE
                    // then finds the existing row, and the new key is written later by Rename.
                    if (bRenameRowKey)
                        CopyKeyFields(entityKeyOriginal.Value, (IObjectHelper)objOriginal);
                }
                else {	// new object
                    // A new object has no saved state, so it is tracked and persisted directly as
                    // an insert.
                    objOriginal = (T)this;
                    ctx.StartTracking(this, InitialState.Inserted);
                    OnSave(transaction);
                }

                // save any audit table rule entries
                if ((this is IAuditableTable) && AuditRules.RulesExistFor(GetType()) && !AutoLocalContext<bool>.GetCurrent("AuditDisabled")) {
                    IAuditableTable table = (IAuditableTable)this;
                    table.SaveAuditData(transaction, AuditRules.GetRules(GetType(), false /* bRegenerateRules */));

                    // set unchanged audit fields
                    if (! IsNew)
                        table.CopyAuditFields((IAuditableTable) objOriginal);
                }

				// The write happens here, after OnSave and after the audit fields are set, so
				// changes made by either are included.
				transaction.Transaction.PersistChanges(objOriginal);

				ctx.EndTracking(objOriginal);

				// This runs while IsNew is still true, before MarkOld, because
				// UpdateChildForeignKeys only acts on new parents. The key it hands to the
				// children may be one the insert just assigned.
				UpdateChildForeignKeys();

				// IsDirtyLookup is read before the save. When it is true the row is read back so
				// values produced by the database replace the in-memory ones.
				if (bReloadAfterSave)
					Refresh().CopyFields((T)this);
				else if (! IsNew)
					objOriginal.CopyFields((T)this);

                OnSelfSaved(transaction);
                // MarkOld clears the value cache, so every later IsDirtyField check sees the saved
                // values as the baseline.
                MarkOld();
            }

            // save the dirty active children
            if (_activeChildList != null) {
                foreach (ISimpleTransaction child in _activeChildList) {
                    // A dirty child is saved only when OnSaveChild returns true for it. A deleted
                    // child is removed from the database rather than updated.
                    if (child.IsDirty && OnSaveChild(child)) {
                        if (child.IsDeleted) {
                            ((ITransactionDelete)child).Delete(transaction);
                        }
                        else
                            child.Update(transaction);
                    }
                }
            }
            // enumerate the related object collection directly from the FieldManager
            if (this.FieldManager.HasFields) {
                foreach (ISimpleTransaction child in this.FieldManager.GetChildren()) {
                    if (child.IsDirty && OnSaveChild(child)) {
                        if (child.IsDeleted) {
                            ((ITransactionDelete)child).Delete(transaction);
                            ((IParent)this).RemoveChild((IEditableBusinessObject)child);
                        }
                        else
                            child.Update(transaction);
                    }
                }
            }
            // The row is renamed only after all children are saved. Children still point at the
            // old key, which RenameReferences then moves to the new key.
            if (bRenameRowKey) {
                Rename(transaction, entityKeyChanged.Value);

                // When bRenameReferences is false, only this table's row gets the new key;
                // referencing rows keep the old value.
                if (bRenameReferences) {
                    RenameReferences(transaction, entityKeyOriginal.Value);
                    OnRenamed(transaction, entityKeyOriginal.Value, entityKeyChanged.Value);
                }
                // After a successful rename the informational key-change notice no longer applies.
                BrokenRulesAnalyzer.RemoveBrokenRule(BrokenRulesCollection, "KeyChangeNotification");
            }
            // OnSaved runs even when nothing was dirty, because every save path calls Update.
            OnSaved(transaction);
        }

        /// <summary>
        /// Called when an object is new to assign the parent objects as a related child
        /// </summary>
        protected void UpdateChildForeignKeys() {
            if (IsNew && _activeChildList != null) {
                foreach (ISimpleTransaction child in _activeChildList) {
                    if (child is ITransactionable && !child.IsDeleted)
                        SetChildForeignKey(child);
                }
            }
            if (IsNew && this.FieldManager.HasFields) {
                foreach (object child in this.FieldManager.GetChildren()) {
                    if (child is ITransactionable && !((ISimpleTransaction)child).IsDeleted)
                        SetChildForeignKey((ISimpleTransaction)child);
                }
            }
        }

        /// <summary>
        /// called after the primary key of the record has been renamed
        /// </summary>
        protected virtual void OnRenamed(TransactionContext transaction, object oldKey, object newKey) {
        }

        /// <summary>
        /// Every rule whose foreign type is the child's type is applied, so a child that refers to
        /// this type through several columns gets all of them set.
        /// </summary>
        public virtual void SetChildForeignKey(ISimpleTransaction child) {
            ITransactionable t = (ITransactionable)child;
            List<ReferentialIntegrityRule> rules = GetRulesForChildType(t.ObjectType);

            t.SetForeignKey(rules, GetPrimaryKeyValue());
        }
        #endregion // ISimpleTransaction Members

        #region Parent Validation

        /// <summary>
        /// called on a child object when self is inserted in a parent collection
        /// </summary>
        public virtual void OnNewParent(IParent parent) {
            // if this is being adopted by a parent that is being saved, it assumes that the isdirty flag must be set
            MarkDirty();
        }
        /// <summary>
        /// when an object validation fails for an identified foreign key column and the key value,
        /// offer any special checks or behavior extensions before rejecting the key value
        /// </summary>
        protected virtual bool OnCheckForeignKey(ReferentialIntegrityRule rule, object key) {
            if (IsNew || AutoLocalContext<bool>.GetCurrent("ADOPTCHILDREN")) {
                // The owner check applies only when the object sits in a list or under a keyed
                // parent, that is, when it is being adopted as a child.
                if ((Parent is System.Collections.IList || Parent is IPrimaryKey)) {
                    BusinessBase baseObject = GetBaseObject();

                    if (baseObject != null) {
                        // A new parent's row does not exist yet, so a key that matches the owning
                        // object is accepted without a database lookup.
                        if (baseObject.GetType() == rule.PrimaryType && baseObject is IPrimaryKey && object.Equals(key, ((IPrimaryKey)baseObject).GetPrimaryKeyValue()))
                            return true;
                        if (baseObject is IValidateChildForeignKey)
                            return ((IValidateChildForeignKey)baseObject).OnCheckForeignKey(this, rule, key);
                    }
                }
            }
            // Returning false makes ForeignKeyExists go on and check the database.
            return false;
        }
        /// <summary>
        /// when an object validation fails for an identified foreign key column and the key value,
        /// offer any special checks or behavior extensions before rejecting the key value
        /// </summary>
        protected virtual bool OnMissingForeignKey(ReferentialIntegrityRule rule, object key) {
            return false;
        }
        #endregion	// Parent Validation

        #region ICrossTableObject Members

        /// <summary>
        /// the business object type
        /// </summary>
        [Browsable(false)]
        public Type ObjectType {
            get { return typeof (T); }
        }
        #endregion

        #region Specific DataPortal calls
        /// <summary>
        /// save the object in its own transaction when it has been modified
        /// </summary>
        private void DoInsertOrUpdate() {
            // Only a dirty object opens a transaction; saving a clean object does not reach the
            // database.
            if (IsDirty)
                TransactionContext.ExecuteInTransaction(DatabaseKey, new TransactionContext.Action(Update));
        }

        [Serializable]
        private class DeleteCommand : CommandWithArg<int, DeleteCommand, string> {
            private object[] _parameters;
            protected override void DataPortal_Execute() {
                // The transaction context is taken on the data portal side from the type's
                // database key, not from the caller.
                TransactionContext ctx = TransactionContext.GetTransactionContext(DatabaseKey);
                _result = Delete(ctx, _arg, _parameters);
            }
            public new static int Execute(string filter, params object[] parameters) {
                DeleteCommand cmd = new DeleteCommand();
                cmd._databaseKey = DatabaseKey;
                cmd._arg = filter;
                cmd._parameters = parameters;

                return DataPortal.Execute<DeleteCommand>(cmd)._result;
            }
        }
        /// <summary>
        /// retrieves the first object matching the query criteria
        /// </summary>
        [Serializable]
        protected class RetrieveFirstCommand : CommandWithArg<T, RetrieveFirstCommand, ObjectQueryCriteria> {
            protected override void DataPortal_Execute() {
                // Parameters are filled from the criteria, so the query is run with parameters and
                // not with values pasted into the SQL.
                Parameter[] parameters;
                // get the parameterized version of the query
                ObjectQuery oq = _arg.GetParameterizedObjectQuery(out parameters);
                using (ObjectReader reader = TransactionContext.GetTransactionContext(DatabaseKey).GetObjectReader(oq, parameters)) {
                    // When no row matches, the result is null and no exception is thrown.
                    if (reader.HasObjects && reader.Read()) {
                        _result = (T)reader.Current();
                        // Init marks the fetched object old, so its loaded values are not treated
                        // as unsaved changes.
                        _result.Init();
                    }
                    else
                        _result = null;
                }
            }
            public override string ToString() {
                return _arg.ToString();
            }
        }

        [Serializable]
        class PrimaryKeyCommand : Command<string[], PrimaryKeyCommand> {
            #region Constructors
            public PrimaryKeyCommand()
                : base(DatabaseKey) {
            }
            #endregion

            #region Overrides
            protected override void DataPortal_Execute() {
                ObjectSpace objectSpace = DefaultObjectSpace;
                EntityMap map = DataHelper.Global.GetEntityMap(typeof(T), objectSpace);
                // This runs once per type and the result is cached by PrimaryKeys, so a schema
                // change needs a process restart.
                _result = DataHelper.Global.GetPrimaryKey(map);
            }

            public override string ToString() {
                return typeof(T).Name;
            }
            #endregion
        }

        /// <summary>
        /// checks whether a record with the given key value exists
        /// </summary>
        [Serializable]
        public class ExistsCommand : CommandWithArg<bool, ExistsCommand, object> {
            private string _fieldName;
            private Type _entityType = typeof(T);

            public string FieldName {
                get { return _fieldName; }
                set { _fieldName = value; }
            }

            public Type EntityType {
                get { return _entityType; }
                set { _entityType = value; }
            }

            public string Condition { get; set; }

            public bool ExecuteForType(Type entityType, object entityKey) {
                return ExecuteForType(entityType, DefaultDatabaseKey, entityKey);
            }

            public bool ExecuteForType(Type entityType, string databaseKey, object entityKey) {
                _arg = entityKey;
                _entityType = entityType;
                _databaseKey = databaseKey;
                return DataPortal.Execute<ExistsCommand>(this)._result;
            }

            protected override void DataPortal_Execute() {
                ObjectSpace objectSpace = Cfg.GetObjectSpace(_databaseKey);
                Commands commands = objectSpace.Context.Mappings.Commands(_entityType);
                string keyField;

                // With no explicit field, the key column is named for the target type. With custom
                // lookups the column is qualified by the table name, and for other entity types it
                // is always qualified.
                if (string.IsNullOrEmpty(_fieldName)) {
                    if (!commands.HasCustomLookups)
                        keyField = (_entityType == typeof(T)) ? PrimaryKey : _entityType.Name + "." + ValviVik.CribMaster.Util.DataHelper.GetPrimaryKey(_entityType);
                    else
                        keyField = (_entityType == typeof(T)) ? _entityType.Name + "." + PrimaryKey : _entityType.Name + "." + ValviVik.CribMaster.Util.DataHelper.GetPrimaryKey(_entityType);
                }
                else
                    keyField = _fieldName;

                // The key value is passed as a parameter ({0}), not written into the SQL text.
                string filter = keyField + " = {0}";
                if (!string.IsNullOrEmpty(Condition))
                    SQLHelper.AppendWhereSQL(ref filter, "AND", Condition);

                QueryHelper query = QueryHelper.CreateForParameterizedSQL(_entityType, objectSpace, filter, new object[] { _arg });
                Parameter[] parameters = query.Parameters;
                int count = Convert.ToInt32(TransactionContext.GetTransactionContext(_databaseKey).ExecuteScalar(commands.RecordCount(query.WhereClause), parameters));
                // Any count above zero counts as existing, so duplicate rows still give true.
                _result = count > 0;
            }

            public override string ToString() {
                return _entityType.Name + ":" + (_arg == null ? "(none)" : _arg.ToString());
            }
        }

        /// <summary>
        /// counts the records matching the query criteria
        /// </summary>
        [Serializable]
        private class CountCommand : CommandWithArg<int, CountCommand, ObjectQueryCriteria> {
            protected override void DataPortal_Execute() {
                Commands commands = DefaultObjectSpace.Context.Mappings.Commands(typeof(T));
                // Types with no mapping commands cannot be counted; WxException.Throw reports
                // this.
                if (commands == null)
                    WxException.Throw("COUNT not allowed for unmapped type '{0}'", typeof(T).Name);

                QueryHelper query = QueryHelper.CreateForParameterizedSQL(typeof(T), DefaultObjectSpace, _arg.WhereClause, _arg.Parameters);
                Parameter[] parameters = query.Parameters;
                _result = Convert.ToInt32(TransactionContext.GetTransactionContext(DatabaseKey).ExecuteScalar(commands.RecordCount(query.WhereClause), parameters));
            }

            public override string ToString() {
                return typeof(T).Name + ":" + SQLFilterBuilder.GetNativeSQLString(_arg.WhereClause, (IList)_arg.Parameters);
            }
        }
        #endregion
        #region ObjectFinder Wrapper

        /// <summary>
        /// find a single object given its well defined key
        /// </summary>
        /// <param name="objectKey">key value to locate row</param>
        /// <returns>new object instance</returns>
        public static T Get(object objectKey) {
            // A null or empty-string key gives null with no data portal call.
            if ((objectKey == null) || (objectKey is string && ((string)objectKey).Length == 0))
                return null;

            T retval = DataPortal.Fetch<T>(new Criteria("", objectKey));

            // Fetch sets _version to -1 when no row matches, so a missing key comes back as null
            // and not as an empty object.
            return (retval._version >= 0) ? retval : null;
        }

        /// <summary>
        /// execute a query on the database. may also include a sort clause in the format...
        /// CompanyName DESC, CompanyNumber
        /// </summary>
        /// <param name="whereClause">filter portion of the SQL expression</param>
        /// <returns>queried data</returns>
        public static T GetFirst(string whereClause) {
            return GetFirst(whereClause, string.Empty);

        }
        /// <summary>
        /// execute a query on the database. may also include a sort clause in the format...
        /// CompanyName DESC, CompanyNumber
        /// </summary>
        /// <param name="whereClause">filter portion of the SQL expression</param>
        /// <param name="sortClause">sort clause</param>
        /// <returns>queried data</returns>
        public static T GetFirst(string whereClause, string sortClause) {
            return GetFirst(whereClause, sortClause, null);
        }
        /// <summary>
        /// Execute a whereClause on the object with optional sort and parameters
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="sortClause"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static T GetFirst(string whereClause, string sortClause, params object[] parameters) {
            // The criteria ask for a page size of 1 and page 1, so at most one row is read.
            var criteria = new WORMapperBusinessListBase<T>.Criteria(whereClause, sortClause, 1, 1, true);
            criteria.Parameters = parameters;
            return CommandWithArg<T, RetrieveFirstCommand, ObjectQueryCriteria>.Execute(DefaultDatabaseKey, criteria);
        }

        public static T Refresh(T obj) {
            // The fresh copy is loaded from the database and copied into obj, so references held
            // by other code see the reloaded values.
            obj.Refresh().CopyFields(obj);
            // The cache is cleared after the copy, because the copied values must not be taken as
            // edits against the old cached values.
            obj.ClearConcurrencyCache();
            if (obj.BrokenRulesCollection.Count > 0) obj.RecheckRules();
            obj.OnUnknownPropertyChanged();
            return obj;
        }

        /// <summary>
        /// reload the contents of the record from the database into this instance of the object
        /// if the primary key has been modified in a dirty state, load the original row again
        /// </summary>
        public T Refresh() {
            object dirtyValue;
            // If the key was edited and not yet saved, the row is reloaded by its cached old key,
            // since the new key does not exist in the database yet.
            if (IsNew || !IsDirtyField(GetPrimaryKeyMember(), out dirtyValue) || EntityKey.IsNull(dirtyValue, false))
                dirtyValue = GetPrimaryKeyValue();
            return Get(dirtyValue);
        }
        #endregion	// ObjectFinder Wrapper

        #region DataPortal Direct Delete Calls
        /// <summary>
        /// delete existing record in the database
        /// </summary>
        /// <param name="value">key value to row to delete</param>
        public static void Delete(TransactionContext context, object value) {
            // PrimaryKeys[0] is used as the column, so a composite key gets a filter on its first
            // column only.
            Delete(context, PrimaryKey + "={0}", new object[] { value });
        }

        /// <summary>
        /// delete existing record in the database
        /// </summary>
        /// <param name="value">key value to row to delete</param>
        public static void Delete(TransactionContext context, string value) {
            Delete(context, PrimaryKey + "={0}", new object[] { value });
        }

        /// <summary>
        /// execute an arbitrary access database query to delete one or more rows for the table
        /// </summary>
        /// <param name="context">open database transaction context we are using to delete the row(s)</param>
        /// <param name="filter">query criteria to selectively delete a subset of the table</param>
        /// <param name="values">any parameterized values</param>
        /// <returns>the number of records deleted from the database</returns>
        public static int Delete(TransactionContext context, string filter, params object[] values) {
            QueryHelper query = QueryHelper.CreateForParameterizedSQL(typeof(T), context.ObjectSpace, filter, values);

            // The return value is the number of rows deleted by the filter; a filter that matches
            // nothing returns 0.
            return context.ExecuteDelete(typeof(T), query.WhereClause, query.Parameters);
        }

        /// <summary>
        /// this is not a logical delete: do not call this method unless you really want to remove the record from the database
        /// </summary>
        public static void DeleteByKey(object value) {
            DataPortal.Delete<T>(new Criteria("", value));
        }
        /// <summary>
        /// execute a query on the database to delete multiple rows as a stand-alone command
        /// </summary>
        public static int DeleteAllDirect(string whereClause) {
            // An empty filter is refused because it would delete every row in the table.
            if (string.IsNullOrEmpty(whereClause))
                throw new ArgumentNullException();

            return DeleteCommand.Execute(whereClause);
        }

        /// <summary>
        /// execute a query on the database to delete multiple rows as a stand-alone command
        /// </summary>
        public static int DeleteAllDirect(string whereClause, params object[] parameters) {
            if (string.IsNullOrEmpty(whereClause))
                throw new ArgumentNullException();

            return DeleteCommand.Execute(whereClause, parameters);
        }
        #endregion // DataPortal Direct Call

        #region Editable object retrieval
        #region List Query
        /// <summary>
        /// Execute a query on the database to retrieve all rows
        /// </summary>
        /// <returns>newly created object collection filled with data</returns>
        public static WORMapperBusinessListBase<T> GetAll() {
            return GetAll(string.Empty);
        }

        /// <summary>
        /// execute an arbitrary query on the database. may include a sort clause in the format...
        /// CompanyName DESC, CompanyNumber
        /// </summary>
        /// <param name="sortClause">optional sort specification</param>
        /// <returns>newly created object collection filled with data</returns>
        public static WORMapperBusinessListBase<T> GetAll(string sortClause) {
            return WORMapperBusinessListBase<T>.Get(new WORMapperBusinessListBase<T>.Criteria(null, sortClause));
        }

        /// <summary>
        /// execute an arbitrary query on the database. may include a sort clause in the format...
        /// CompanyName DESC, CompanyNumber
        /// </summary>
        /// <param name="whereClause">filter for the rows to be queried</param>
        /// <returns>newly created object collection filled with data</returns>
        public static WORMapperBusinessListBase<T> GetList(string whereClause) {
            return GetList(whereClause, string.Empty);
        }

        /// <summary>
        /// execute an arbitrary query on the database. may include a sort clause in the format...
        /// CompanyName DESC, CompanyNumber
        /// </summary>
        /// <param name="whereClause">filter for the rows to be queried</param>
        /// <param name="sortClause">optional sort specification</param>
        /// <returns>newly created object collection filled with data</returns>
        public static WORMapperBusinessListBase<T> GetList(string whereClause, string sortClause) {
            return WORMapperBusinessListBase<T>.Get(new WORMapperBusinessListBase<T>.Criteria(whereClause, sortClause));
        }

        /// <summary>
        /// execute a parameterized query on the database. may also include a sort clause in the format...
        /// CompanyName DESC, CompanyNumber
        /// </summary>
        /// <param name="whereClause">filter for the rows to be queried</param>
        /// <param name="sortClause">optional sort specification</param>
        /// <param name="parameters">optional values for placeholders in the SQL statement</param>
        /// <returns>newly created object collection filled with data</returns>
        public static WORMapperBusinessListBase<T> GetList(string whereClause, string sortClause, params object[] parameters) {
            return WORMapperBusinessListBase<T>.Get(new WORMapperBusinessListBase<T>.Criteria(whereClause, sortClause) { Parameters = parameters });
        }
        #endregion	// List Query

        #endregion	// Editable object retrieval

        #region ReadOnly object retrieval
        /// <summary>
        /// Execute an arbitrary query on the database to fill a readonly collection with new data instances
        /// </summary>
        /// <param name="whereClause">filter for the rows to be queried</param>
        public static WORMapperReadOnlyListBase<T> GetReadOnlyList(string whereClause) {
            return GetReadOnlyList(whereClause, string.Empty);
        }
        /// <summary>
        /// execute an arbitrary query on the database. may include a sort clause in the format...
        /// CompanyName DESC, CompanyNumber
        /// </summary>
        /// <param name="whereClause">filter for the rows to be queried</param>
        /// <param name="sortClause">optional sort specification</param>
        /// <returns>newly created read only collection filled with data</returns>
        public static WORMapperReadOnlyListBase<T> GetReadOnlyList(string whereClause, string sortClause) {
            return GetReadOnlyList(whereClause, sortClause, null);
        }
        /// <summary>
        /// execute a parameterized query on the database. may also include a sort clause in the format...
        /// CompanyName DESC, CompanyNumber
        /// </summary>
        /// <param name="whereClause">filter for the rows to be queried</param>
        /// <param name="sortClause">optional sort specification</param>
        /// <param name="parameters">optional values for placeholders in the SQL statement</param>
        /// <returns>newly created read only collection filled with data</returns>
        public static WORMapperReadOnlyListBase<T> GetReadOnlyList(string whereClause, string sortClause, params object[] parameters) {
            // A page size of -1 passes the request through without paging.
            return GetReadOnlyList(whereClause, sortClause, -1, 1, parameters);
        }

		public static FullyHydratedReadonlyListBase<T> GetFullyHydratedReadOnlyList(string whereClause, string sortClause, List<Type> childTypes, params object[] parameters) {
            return GetFullyHydratedReadOnlyList(whereClause, sortClause, childTypes, -1, 1, parameters);
        }

        public static FullyHydratedReadonlyListBase<T> GetFullyHydratedReadOnlyList(string whereClause, string sortClause, List<Type> childTypes, int pageSize, int pageIndex, params object[] parameters) {
            return FullyHydratedReadonlyListBase<T>.Get(new WORMapperReadOnlyListBase<T>.Criteria(whereClause, sortClause, pageSize, pageIndex, true) { Parameters = parameters, ChildTypesToPopulate = childTypes });
        }

        /// <summary>
        /// execute a parameterized query on the database. may also include a sort clause in the format...
        /// CompanyName DESC, CompanyNumber
        /// </summary>
        /// <param name="whereClause">filter for the rows to be queried</param>
        /// <param name="sortClause">optional sort specification</param>
        /// <param name="parameters">optional values for placeholders in the SQL statement</param>
        /// <returns>newly created read only collection filled with data</returns>
        public static WORMapperReadOnlyListBase<T> GetReadOnlyList(string whereClause, string sortClause, int pageSize, int pageIndex, params object[] parameters) {
            return WORMapperReadOnlyListBase<T>.Get(new WORMapperReadOnlyListBase<T>.Criteria(whereClause, sortClause, pageSize, pageIndex, true) { Parameters = parameters });
        }

        /// <summary>
        /// Create a collection of related objects using the default filter match method
        /// </summary>
        /// <param name="valueList">collection of key values to match the primary key against</param>
        /// <returns>a new collection of child objects</returns>
        public static WORMapperReadOnlyListBase<T> GetReadOnlyList(IEnumerable valueList) {
            return GetReadOnlyList(valueList, PrimaryKey);
        }
        /// <summary>
        /// Create a collection of related objects using the default filter match method
        /// </summary>
        /// <param name="valueList">collection of key values to match the primary key against</param>
        /// <returns>a new collection of child objects</returns>
        public static WORMapperReadOnlyListBase<T> GetReadOnlyList(IEnumerable valueList, string filterField) {
            return WORMapperReadOnlyListBase<T>.Get(valueList, filterField);
        }
        #endregion	// ReadOnly object retrieval

        #region EditableList object retrieval
        /// <summary>
        /// Execute a query on the database to retrieve a collection of data
        /// </summary>
        /// <param name="whereClause">filter for the rows to be queried</param>
        /// <returns>newly created object as a root object instance</returns>
        public static WORMapperEditableRootList<T> GetEditableRootList(string whereClause) {
            return GetEditableRootList(whereClause, string.Empty);
        }

        /// <summary>
        /// execute a query on the database. may also include a sort clause in the format...
        /// CompanyName DESC, CompanyNumber
        /// </summary>
        /// <param name="whereClause">filter for the rows to be queried</param>
        /// <param name="sortClause">optional sort specification</param>
        /// <returns>newly created object as a root object instance</returns>
        public static WORMapperEditableRootList<T> GetEditableRootList(string whereClause, string sortClause) {
            return WORMapperEditableRootList<T>.Get(new WORMapperEditableRootList<T>.Criteria(whereClause, sortClause));
        }

        /// <summary>
        /// execute a parameterized query on the database. may also include a sort clause in the format...
        /// CompanyName DESC, CompanyNumber
        /// </summary>
        /// <param name="whereClause">filter for the rows to be queried</param>
        /// <param name="sortClause">optional sort specification</param>
        /// <param name="parameters">optional values for placeholders in the SQL statement</param>
        /// <returns>newly created object collection filled with data</returns>
        public static WORMapperEditableRootList<T> GetEditableRootList(string whereClause, string sortClause, params object[] parameters) {
            return WORMapperEditableRootList<T>.Get(new WORMapperEditableRootList<T>.Criteria(whereClause, sortClause) { Parameters = parameters });
        }

        /// <summary>
        /// execute a parameterized query on the database. may also include a sort clause in the format...
        /// CompanyName DESC, CompanyNumber
        /// </summary>
        /// <param name="whereClause">filter for the rows to be queried</param>
        /// <param name="sortClause">optional sort specification</param>
        /// <param name="parameters">optional values for placeholders in the SQL statement</param>
        /// <returns>newly created object collection filled with data</returns>
        public static WORMapperEditableRootList<T> GetEditableRootList(string whereClause, string sortClause, int pageSize, int pageIndex, params object[] parameters) {
            return WORMapperEditableRootList<T>.Get(new WORMapperEditableRootList<T>.Criteria(whereClause, sortClause, pageSize, pageIndex) { Parameters = parameters });
        }

        public static WORMapperEditableRootList<T> GetEditableRootList(Wilson.ORMapper.ObjectQuery query) {
            return WORMapperEditableRootList<T>.Get(query);
        }
        #endregion	// EditableList object retrieval

        #region Related Data Access

        /// <summary>
        /// RetrieveAll child data of a specific type based on the relationship
        /// </summary>
        public WORMapperBusinessListBase<X> GetAll<X>() where X : WORMapperBusinessBase<X> {
            return GetAll<X>(string.Empty);
        }
        /// <summary>
        /// RetrieveAll child data of a specific type based on the relationship
        /// </summary>
        public WORMapperBusinessListBase<X> GetAll<X>(string sortClause) where X : WORMapperBusinessBase<X> {
            return GetList<X>(string.Empty, sortClause);
        }
        /// <summary>
        /// GetList child data of a specific type based on the relationship
        /// </summary>
        public WORMapperBusinessListBase<X> GetList<X>(string whereClause) where X : WORMapperBusinessBase<X> {
            return GetList<X>(whereClause, string.Empty);
        }
        /// <summary>
        /// GetList child data of a specific type based on the relationship
        /// </summary>
        public WORMapperBusinessListBase<X> GetList<X>(string whereClause, string sortClause, params object[] parameters) where X : WORMapperBusinessBase<X> {
            WORMapperBusinessListBase<X> list;

            // A new parent has no saved rows to refer to, so an empty list is created and no query
            // is run.
            if (IsNew) {
                list = WORMapperBusinessListBase<X>.Create();
            }
            else {
                var criteria = new WORMapperBusinessListBase<X>.Criteria(whereClause, sortClause);
                criteria.Parameters = parameters;
                list = WORMapperBusinessListBase<X>.Get(criteria);
            }

            // Every call adds another list to ActiveChildList, so calling it twice leaves two
            // lists and both get saved and checked for dirtiness.
            ActiveChildList.Add((ISimpleTransaction)list);
            SyncEditLevel(this, list);

            return list;
        }

        public WORMapperBusinessListBase<X> GetRelatedList<X>()
                where X : WORMapperBusinessBase<X> {
            _ = ReferentialIntegrityRules;   // this type's rules, built once
            List<ReferentialIntegrityRule> rules = RefIntRulesManager.GetRulesForForeignTable(typeof(X));

            // This uses the first rule registered for X. If there are no rules, indexing the list
            // throws.
            return GetRelatedList<X>(rules[0]);
        }

        public WORMapperBusinessListBase<X> GetRelatedList<X>(string foreignColumnName)
            where X : WORMapperBusinessBase<X> {
            return GetRelatedList<X>(foreignColumnName, null);
        }

        public WORMapperBusinessListBase<X> GetRelatedList<X>(string foreignColumnName, string sortExpression)
            where X : WORMapperBusinessBase<X> {
            _ = ReferentialIntegrityRules;   // this type's rules, built once
            ReferentialIntegrityRule rule = RefIntRulesManager.GetRuleForForeignTable(typeof(X), foreignColumnName);

            if (rule == null)
                throw new ArgumentException(string.Format("Could not locate referential integrity rule for column '{0}' in related type '{1}'", foreignColumnName, typeof(X).Name));

            return GetRelatedList<X>(rule, sortExpression);
        }

        internal WORMapperBusinessListBase<X> GetRelatedList<X>(ReferentialIntegrityRule rule)
				where X : WORMapperBusinessBase<X> {
            return GetRelatedList<X>(rule, null);
        }

        internal WORMapperBusinessListBase<X> GetRelatedList<X>(ReferentialIntegrityRule rule, string sortExpression)
                where X : WORMapperBusinessBase<X> {
            // The list is added to ActiveChildList so the parent's Update saves it and its IsDirty
            // includes it.
            WORMapperBusinessListBase<X> list = FetchRelatedList<X>(rule, sortExpression);

            ((IEditableCollection)list).SetParent(this);
			ActiveChildList.Add((ISimpleTransaction)list);
            SyncEditLevel(this, list);
            return list;
        }

        internal WORMapperBusinessListBase<X> FetchRelatedList<X>(ReferentialIntegrityRule rule, string sortExpression)
                where X : WORMapperBusinessBase<X> {
            WORMapperBusinessListBase<X> list;

            if (IsNew) {
                list = WORMapperBusinessListBase<X>.Create();
            }
            else {
                string memberName = WORMapperBusinessBase<X>.ResolveProperty(rule.FirstForeignColumnName);
                var criteria = new WORMapperBusinessListBase<X>.Criteria(rule.GetChildListClause(memberName), sortExpression);
                // The filter is on this object's current key value, which is where an unsaved key
                // edit would show.
                criteria.Parameters = new object[] { GetPrimaryKeyValue() };


                // When the referencing column is a string type, the key is compared as its text
                // form.
                if ((rule.Flags & IntegrityRule.DRT_REFISCHAR) == IntegrityRule.DRT_REFISCHAR) {
                    criteria.Parameters[0] = criteria.Parameters[0].ToString();
                }

                // A registered provider may change the criteria before the query runs.
                if (Util.FilterProvider.ChildListFilterProvider != null)
                    Util.FilterProvider.ChildListFilterProvider.RaiseOnFilterEvent(this, this, rule, criteria);

                list = WORMapperBusinessListBase<X>.Get(criteria);
            }
            return list;
        }

        public WORMapperBusinessListBase<X> GetRelatedChildList<X>(PropertyInfo<WORMapperBusinessListBase<X>> property)
                where X : WORMapperBusinessBase<X> {
            WORMapperBusinessListBase<X> list = GetCurrentRelatedChildList<X>(property);
            // Only the first call queries; after that the list stored in the field manager is
            // returned, even if it is out of date.
            if (list == null) {
                // use the first rule associated with the reference type
                _ = ReferentialIntegrityRules;   // this type's rules, built once
                List<ReferentialIntegrityRule> rules = RefIntRulesManager.GetRulesForForeignTable(typeof(X));
                list = GetRelatedChildList(property, rules[0]);
            }
            return list;
        }

        public WORMapperBusinessListBase<X> GetRelatedChildList<X>(PropertyInfo<WORMapperBusinessListBase<X>> property, string foreignColumnName)
                where X : WORMapperBusinessBase<X> {
            return GetRelatedChildList<X>(property, foreignColumnName, null);
        }
        public WORMapperBusinessListBase<X> GetRelatedChildList<X>(PropertyInfo<WORMapperBusinessListBase<X>> property, string foreignColumnName, string sortExpression)
                where X : WORMapperBusinessBase<X> {
            WORMapperBusinessListBase<X> list = GetCurrentRelatedChildList<X>(property);

            if (list == null) {
                ReferentialIntegrityRule rule;
                _ = ReferentialIntegrityRules;   // this type's rules, built once
                if (!string.IsNullOrEmpty(foreignColumnName))
                    rule = RefIntRulesManager.GetRuleForForeignTable(typeof(X), foreignColumnName);
                else
                    rule = RefIntRulesManager.GetRulesForForeignTable(typeof(X))[0];

                if (rule == null)
                    throw new ArgumentException(
                        string.Format("Could not locate referential integrity rule for column '{0}' in related type '{1}'", foreignColumnName, typeof(X).Name));

                list = GetRelatedChildList<X>(property, rule, sortExpression);
            }
            return list;
        }
        internal WORMapperBusinessListBase<X> GetRelatedChildList<X>(PropertyInfo<WORMapperBusinessListBase<X>> property, ReferentialIntegrityRule rule)
            where X : WORMapperBusinessBase<X> {
            return GetRelatedChildList<X>(property, rule, null);
        }
        internal WORMapperBusinessListBase<X> GetRelatedChildList<X>(PropertyInfo<WORMapperBusinessListBase<X>> property, ReferentialIntegrityRule rule, string sortExpression)
                where X : WORMapperBusinessBase<X> {
            WORMapperBusinessListBase<X> list = GetCurrentRelatedChildList<X>(property);
            if (list == null) {
                list = FetchRelatedList<X>(rule, sortExpression);
                // LoadProperty stores the list without marking the object dirty or raising change
                // events.
                LoadProperty(property, list);
            }
            return list;
        }

        internal WORMapperBusinessListBase<X> GetCurrentRelatedChildList<X>(PropertyInfo<WORMapperBusinessListBase<X>> property) where X : WORMapperBusinessBase<X> {
            WORMapperBusinessListBase<X> list = null;

            // Checking FieldExists first keeps GetProperty from creating the field with a default
            // value.
            if (FieldManager.FieldExists(property))
                list = GetProperty(property);

            return list;
        }
        #endregion	// Related Data Access

        #region Child Property Enumeration
        #region ISyncEditLevel Members
        Dictionary<string, IPropertyInfo> ISyncEditLevel.ManagedPropertyTable {
            get { return ManagedPropertyTable; }
        }
        #endregion

        internal Dictionary<string, IPropertyInfo> ManagedPropertyTable {
            get {
                if (_propertyTable == null) {
                    // Double-checked locking around a volatile field builds the table once per
                    // closed generic type. The table is static, so it is built from the first
                    // instance's registered properties.
                    lock (_syncLock) {
                        if (_propertyTable == null) {
                            _propertyTable = new Dictionary<string, IPropertyInfo>();

                            LoadManagedPropertyTable();
                        }

                    }
                }
                return _propertyTable;
            }
        }
        
        /// <summary>
        /// Walk through the managed properties on the object and store the user friendly name
        /// </summary>
        private void LoadManagedPropertyTable() {
            _propertyTable.Clear();

            foreach (IPropertyInfo info in FieldManager.GetRegisteredProperties()) {
                _propertyTable.Add(info.Name, info);
            }
        }

        public void ClearChildProperty(string propertyName) {
            IPropertyInfo info;
            if (ManagedPropertyTable.TryGetValue(propertyName, out info))
                ClearChildProperty(info);
        }

        protected void ClearChildProperty(IPropertyInfo info) {
            if (FieldManager.FieldExists(info))
                LoadProperty(info, null);	// discards the cached related data
        }

        public object ReloadChildProperty(string propertyName) {
            ClearChildProperty(propertyName);
            return GetPropertyValue(propertyName);
        }

        #endregion	// Child Property Enumeration

        #region Server Property/Value Change Events

        /// <summary>
        /// called before the public property of the object is assigned a new value in memory, to save the old value for a later update
        /// </summary>
        protected override void OnPropertyChanging(string propertyName) {
            base.OnPropertyChanging(propertyName);

            IPropertyInfo info;
            if (ManagedPropertyTable.TryGetValue(propertyName, out info)) {
                // Old values are cached only for saved records; a new record has no database state
                // to go back to.
                if (!IsNew) {
                    object oldValue = ReadProperty(info);

                    CacheValue(propertyName, oldValue);
                }
                _valueHasChanged = true;
            }
        }

        /// <summary>
        /// called before the public property of the object is assigned a new value in memory, to save the old value for a later update
        /// </summary>
        protected virtual void OnPropertyChanging(string propertyName, object oldValue, string memberfieldName) {
            CanWriteProperty(propertyName, true);

            if (!string.IsNullOrEmpty(propertyName)) {
                if (!IsNew) {
                    CacheValue(memberfieldName, oldValue);
                }
                _valueHasChanged = true;
            }
        }

        /// <summary>
        /// keep a copy of the existing value for later use calling ReconstructOriginal or CopyChangedFields
		/// if the value has been already cached, ignore the passed in oldValue
        /// </summary>
        protected void CacheValue(string propertyName, object oldValue) {
            // only the first cached value is the legitimate saved value
            if (!ValueCache.Contains(propertyName)) {
                // Business object values (such as dependency references) are not cached, because
                // restoring them is not a field-level change.
                if (oldValue == null || oldValue.GetType().IsValueType || !typeof(BusinessBase).IsAssignableFrom(oldValue.GetType()))
                    ValueCache.Add(propertyName, oldValue);
            }
        }
        #endregion	// Server Property/Value Change Events

        #region ValueCache - child and non-child values

        protected void ClearConcurrencyCache() {
            if (_valueCache != null) _valueCache.Clear();
            _valueCache = null;
            _valueHasChanged = false;
        }

        protected HybridDictionary ValueCache {
            get {
                if (_valueCache == null)
                    _valueCache = new HybridDictionary();
                return _valueCache;
            }
        }
        #endregion	// ValueCache - child and non-child values

        #region Change Detection
        /// <summary>
        /// create a clone based on the distributed value cache to get it back into its original state
        /// </summary>
        /// <returns>a clone with all the currently changed values reversed to their cached value</returns>
        protected T ReconstructOriginal() {
            T original = (T)Clone();
            IObjectHelper o = (IObjectHelper)original;

            // set the changed object back to its original cached values
            if (_valueCache != null && _valueCache.Count > 0) {
                foreach (object key in _valueCache.Keys) {
                    string propertyName = (string)key;
                    // Only names starting with an underscore (member fields) or mapped entity
                    // members are restored; other cached names are left out.
                    if (propertyName[0] == '_' || EntityMap.ContainsMember(propertyName))
                        o[propertyName] = _valueCache[key];
                }
            }
            return original;
        }
        /// <summary>
        /// copy only the changed value or original value fields from this instance into the target object
        /// </summary>
        protected void CopyChangedFields(T target) {
            if (_valueCache != null && _valueCache.Count > 0) {
                IObjectHelper thisObj = (IObjectHelper)this, targetObj = (IObjectHelper)target;
                foreach (string propertyOrMemberName in _valueCache.Keys) {
                    if (propertyOrMemberName[0] == '_' || EntityMap.ContainsMember(propertyOrMemberName))
                        targetObj[propertyOrMemberName] = thisObj[propertyOrMemberName];
                }
            }
        }

        protected bool IsDirtyField(string fieldMember) {
            object dummy;
            return IsDirtyField(fieldMember, out dummy);
        }
        /// <summary>
        /// return true if the managed member/property/field has been modified from its original saved state
        /// </summary>
        protected bool IsDirtyField(string fieldMember, out object original) {
            bool bHasChanged = false;
            original = null;

            if (_valueCache != null && _valueCache.Contains(fieldMember)) {
                object cached = _valueCache[fieldMember];
                object current;

				// A leading underscore marks a member field, which is read directly and not
				// through a registered property.
				if (fieldMember[0] == '_')
					current = ((IObjectHelper)this)[fieldMember];
				else {
					// Get the current value with the internal loaded property value and member value
					IPropertyInfo info;
					if (ManagedPropertyTable.TryGetValue(fieldMember, out info))
						current = ReadProperty(info);
					else
						current = ((IObjectHelper)this)[fieldMember];
				}

				// The values are compared with object.Equals, so changing A to B and back to A is
				// not dirty.
				if (!object.Equals(cached, current)) {
					original = cached;
					bHasChanged = true;
				}
			}

			return bHasChanged;
		}
		/// <summary>
		/// return true if any system mapped data property evaluates as changed
		/// </summary>
        public bool IsDirtyProperty(bool bIncludeChildren) {
            // _valueHasChanged is set by any property change and is cleared only by
            // ClearConcurrencyCache or MarkOld, so an undone edit still counts.
            bool bIsDirty = _valueHasChanged;

            if (!bIsDirty && bIncludeChildren) {
                // if we have any related active children that are of type IDirty and one of those is modified, we are modified
                if (_activeChildList != null) {
					foreach (ISimpleTransaction child in _activeChildList) {
						if (child is IDirtyObject && ((IDirtyObject) child).IsDirtyProperty(true)) {
							bIsDirty = true;
							break;
						}
					}
                }
                // enumerate the related object collection directly from the FieldManager
                if (!bIsDirty && this.FieldManager.HasFields) {
					foreach (object loaded in this.FieldManager.GetChildren()) {
                        if (loaded is IDirtyObject && ((IDirtyObject)loaded).IsDirtyProperty(true)) {
                            bIsDirty = true;
                            break;
                        }
                    }
                }
            }
            return bIsDirty;
        }

		public bool IsDirtyProperty(IPropertyInfo property) {
            IFieldData fieldData = this.FieldManager.GetFieldData(property);
            return ((fieldData != null) && ((ITrackStatus)fieldData).IsDirty);
		}

        /// <summary>
        /// return true if the managed member/property/field has been modified from its original saved state
        /// </summary>
        public bool IsDirtyProperty(string property) {
            object dummy;
            return IsDirtyProperty(property, out dummy);
        }
        /// <summary>
        /// return true if the managed member/property/field has been modified from its original saved state
        /// </summary>
        public bool IsDirtyProperty(string property, out object originalValue) {
            bool bHasChanged = false;

            if (_valueCache != null) {
                // A property name is first mapped to its member field name, because the cache can
                // be keyed by either one.
                DataColumnInfo di = DatabaseHelper.GetColumnInfoCollection(DatabaseKey, GetType()).FindMappedProperty(property);

                if (di != null && !string.IsNullOrEmpty(di.MappedFieldName))
                    bHasChanged = IsDirtyField(di.MappedFieldName, out originalValue);
                else
                    bHasChanged = IsDirtyField(property, out originalValue);
            }
            else {
                // With no cache there are no recorded edits, so there is no original value.
                originalValue = null;
            }

            return bHasChanged;
        }
        #endregion	// Change Detection

        #region Object Array Initialization and Copy
        /// <summary>
        /// copy the mapped system fields from this instance to the target instance
        /// assumes this is the same type as the target
        /// </summary>
        protected void CopyFields(T target) {
            CopyFields(target, (IEnumerable<string>)DatabaseHelper.GetMappedFieldList(typeof(T)));
        }

        /// <summary>
        /// copy only the listed fields from this instance to the target instance
        /// assumes this is the same type as the target
        /// </summary>
        protected void CopyFields(T target, IEnumerable<string> fieldList) {
            IObjectHelper thisObj = (IObjectHelper)this, targetObj = (IObjectHelper)target;

            foreach (string memberName in fieldList) {
                targetObj[memberName] = thisObj[memberName];
            }
        }
        /// <summary>
        /// Copy the unique object key fields from a single value or array of values from one object instance to another
        /// </summary>
        protected static void CopyKeyFields(object key, IObjectHelper to) {
            // A single-column key is written straight to the first key member. An array key is
            // written in KeyFields order, so its length must be at least KeyFields.Length.
            if (!key.GetType().IsArray)
                to[((AttributeMap)EntityMap.KeyFields[0]).Member] = key;
            else {
                for (int i = 0; i < EntityMap.KeyFields.Length; i++)
                    to[((AttributeMap)EntityMap.KeyFields[i]).Member] = ((object[])key)[i];
            }
        }
        #endregion	// Object Array Initialization and Copy

        #region Merge
        /// <summary>
        /// merge the two objects as a single transaction commit across distributable databases
        /// </summary>
        public T Merge(T source) {
            return MergeCommand.Execute(source, (T)this);
        }

        /// <summary>
        /// create a new transaction to perform the merge operation; subclass commands run in the same transaction
        /// </summary>
        protected virtual void MergeReferences(T source) {
            // The "MERGETRANSACTION" flag lets code running during the merge tell that it is
            // inside one.
            using(new AutoLocalContext<bool>(true, "MERGETRANSACTION"))
                TransactionContext.ExecuteInTransaction(WORMapperBusinessBase<T>.DatabaseKey, delegate(TransactionContext trans) {
                // call the subclass to handle any specialized merge references to other tables
                // this includes other references on the same type of record - self-references
                OnMergeReferences(trans, source);

                // go through the referential integrity rules and merge them together
                // since primary/foreign key mapping rules handle in-table references, it will already be handled in the above code
                MergeRuleReferences(trans, source);

                // after all updates, delete the source record clean - it is no longer needed
                source.MarkDeleted();
                // References are not deleted here, because they now point at the destination.
                source.DeleteObject(trans, false /* bDeleteReferences */);
                // MarkNew and then MarkClean leave the source not deleted, not dirty and new, so
                // saving it again does nothing.
                source.MarkNew();
                source.MarkClean();
                });
        }

		/// <summary>
		/// merge all referential integrity rules from the source record to the destination record (this)
		/// override this method if direct, overlapped object merging is required
		/// </summary>
		protected virtual void MergeRuleReferences(TransactionContext trans, T source) {
			EntityKey keyDest = new EntityKey(trans.ObjectSpace.Context, this, true);
			EntityKey keySource = new EntityKey(trans.ObjectSpace.Context, source, true);

			foreach(ReferentialIntegrityRule r in ReferentialIntegrityRules){
				r.MergeReferences(keySource.Value, keyDest.Value, trans);
			}
		}

        /// <summary>
        /// Override to provide specific merge operation support
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="source"></param>
        protected virtual void OnMergeReferences(TransactionContext trans, T source) {
        }
        /// <summary>
        /// Called by the UI Merge menu option to merge the source to destination - this object - returning the destination object
        /// </summary>
        public object TryMerge(object source) {
            T sourceObject = source as T;

            // This covers both null and a different runtime type.
            if (sourceObject == null)
                throw new Exception("Source and destination objects are different types");

            // Equals compares id values, so this also stops merging two instances of the same
            // record.
            if (Equals(sourceObject))
                throw new Exception("Source and destination are equal.  Please select a different object");

            T destinationObject = default(T);
            try {
                destinationObject = Merge(sourceObject);
            }
            catch {
                throw;
            }
            return destinationObject;
        }

        /// <summary>
        /// merges the source object into the destination object on the data portal
        /// </summary>
        [Serializable]
        protected class MergeCommand : CommandBase {
            protected T _source;
            protected T _destination;

            public MergeCommand(T source, T destination) {
                if (source.Equals(destination))
                    throw new Exception("Unable to merge: source and destination objects cannot be equal");

                _source = source;
                _destination = destination;
            }

            public static T Execute(T source, T destination) {
                return DataPortal.Execute<MergeCommand>(new MergeCommand(source, destination))._destination;
            }

            protected override void DataPortal_Execute() {
                // The work runs on the data portal side; _destination goes back to the caller
                // after serialization.
                _destination.MergeReferences(_source);
            }
        }
        #endregion	// Merge

        #region Delete Referential Integrity checks

        [Serializable]
        private class CanDeleteCommand : CommandWithArg<bool, CanDeleteCommand, object> {
            protected override void DataPortal_Execute() {
                TransactionContext ctx = TransactionContext.GetTransactionContext(DatabaseKey);
                _result = CanDeleteKey(ctx, _arg);
            }
        }

        /// <summary>
        /// check on the data portal whether the record with the given key can be deleted
        /// </summary>
        public static bool CanDeleteKey(object keyValue) {
            return CommandWithArg<bool, CanDeleteCommand, object>.Execute(keyValue);
        }

        /// <summary>
        /// check each rule used against this type to see if it is a readonly reference
        /// if so, is there any referencing records indicating that it cannot be deleted
        /// </summary>
        /// <returns>true if the record is not referred to by any other rows</returns>
        public static bool CanDeleteKey(TransactionContext context, object keyValue) {
            NotAllowedOnClient();

            bool bCanDelete = true;

            foreach (ReferentialIntegrityRule r in RefIntRulesManager.RulesList) {
                // Only rules flagged DRT_REQUIRED block a delete. The loop stops at the first rule
                // that has any referencing rows.
                if ((r.Flags & IntegrityRule.DRT_REQUIRED) != 0 && r.GetReferenceCount(keyValue, context) > 0) {
                    bCanDelete = false;
                    break;
                }
            }
            return bCanDelete;
        }
        #endregion	// Delete Referential Integrity checks

        #region Reference List Change Detection

        /// <summary>
        /// Return an object containing any related foreign key tables
        /// </summary>
        /// <returns></returns>
        public virtual ForeignKeyReferenceList GetReferenceList() {
            return DataPortal.Fetch<ForeignKeyReferenceList>(new ForeignKeyReferenceList.Criteria(typeof (T), GetPrimaryKeyValue()));
        }
        #endregion	// Reference List Change Detection

        #region Primary/Foreign Key Methods

        /// <summary>
        /// return the saved primary key value if it has been modified, otherwise the current value
        /// </summary>
        public virtual object GetOriginalPrimaryKeyValue() {
            object original;
            if (IsDirtyField(GetPrimaryKeyMember(), out original))
                return original;
            return GetPrimaryKeyValue();
        }

        /// <summary>
        /// override to return the primary key value of the object
        /// </summary>
        public virtual object GetPrimaryKeyValue() {
            return null;
        }

        /// <summary>
        /// override to return the member holding the primary key value
        /// </summary>
        protected virtual string GetPrimaryKeyMember() {
            return string.Empty;
        }

        public object GetPropertyValue(string property) {
            // The exact name first, so a class with two names differing only in case (ID, Id)
            // still resolves.
            System.Reflection.PropertyInfo exact = GetType().GetProperty(property);
            return exact != null ? exact.GetValue(this, null) : ReflectHelper.GetPropertyValue(this, property);
        }

        protected override object GetIdValue() {
            object keyValue = GetPrimaryKeyValue();
            object original;

            // For a saved string key that was edited, the id is "new/old" (for example "B1/A1").
            // This keeps the object's identity separate from both plain keys until it is saved.
            if (!IsNew && keyValue != null && keyValue.GetType() == typeof(string) && IsDirtyField(GetPrimaryKeyMember(), out original) && !string.IsNullOrEmpty(original.ToString()))
                return keyValue.ToString() + "/" + original.ToString();

            // An object with no key yet falls back to GetUniqueId, which throws unless a subclass
            // overrides it.
            if (keyValue == null)
                keyValue = GetUniqueId();

            return keyValue;
        }

        /// <summary>
        ///	rename the primary key field in the main table, override if you have additional tables that you are controlling outside the 
        /// automatic integrity rules
        /// </summary>
        protected void Rename(TransactionContext trans, object newKeyValue) {
            // The UPDATE moves the row to the new key, then the in-memory key fields are set to
            // the new value.
            QueryHelper.CreateForRename(this, trans.ObjectSpace, newKeyValue).Execute(trans);
            CopyKeyFields(newKeyValue, (IObjectHelper)this);
        }
        /// <summary>
        /// Execute through each foreign key rule and set any property on a child object we understand how to fix
        /// </summary>
        public void SetForeignKey(List<ReferentialIntegrityRule> rules, object key) {
            // A clean child is not touched; children that were not edited keep their key values.
            if (IsDirty) {
                foreach (ReferentialIntegrityRule rule in rules)
                    SetForeignKey(rule, key);
            }
        }

        protected virtual void SetForeignKey(ReferentialIntegrityRule rule, object key) {
            // DRT_NOINITFOREIGNKEY rules never set the foreign key. The property is found by
            // column name, ignoring case.
            if ((rule.Flags & IntegrityRule.DRT_NOINITFOREIGNKEY) == 0) {
                System.Reflection.PropertyInfo p;
                try {
                    p = rule.ForeignType.GetProperty(rule.ForeignColumnName,
                        BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
                }
                catch (AmbiguousMatchException) {
                    // Two properties differ only in case: the retry asks for the exact-case name.
                    p = rule.ForeignType.GetProperty(rule.ForeignColumnName, BindingFlags.Public | BindingFlags.Instance);
                }
                if (p != null) {
                    // Rules flagged DRT_REFISCHAR, and text columns, store the key as its text
                    // form. A null key is set as null.
                    if (key != null && ((rule.Flags & IntegrityRule.DRT_REFISCHAR) != 0 || p.PropertyType == typeof(string))) {
                        p.SetValue(this, key.ToString(), null);
                    }
                    else
                        p.SetValue(this, key, null);
                }
            }
        }



        /// <summary>
        /// primary key was changed and the transaction is completing the save of the parent object: 
        /// you should save any changes to detail tables where foreign key=new value before this transaction is completed
        /// </summary>
        public virtual void RenameReferences(TransactionContext transaction, object previousKeyValue) {
            var newKeyValue = new EntityKey(transaction.ObjectSpace.Context, this, true);
            foreach (ReferentialIntegrityRule rule in ReferentialIntegrityRules) {
                var context = transaction;

                // only rename references in the same schema, enlisting other databases in the transaction
                if (rule.InSameSchema) {
                    string key = Cfg.GetDatabaseKey(rule.ForeignType);
                    if (!string.Equals(key, transaction.DatabaseKey)) {
                        context = TransactionContext.Enlist(key, transaction);
                    }

                    rule.RenameReferences(previousKeyValue, newKeyValue.Value, context);
                }
            }
        }


        /// <summary>
        /// if the child object type references this object, return the referential integrity rule for validation
        /// and setting properties to new primary key value
        /// </summary>
        public List<ReferentialIntegrityRule> GetRulesForChildType(Type childType) {
            List<ReferentialIntegrityRule> list = new List<ReferentialIntegrityRule>();

            foreach (ReferentialIntegrityRule r in ReferentialIntegrityRules) {
                if (r.ForeignType == childType)
                    list.Add(r);
            }

            return list;
        }

        /// <summary>
        /// the referential integrity rules registered for this type
        /// </summary>
        [Browsable(false)]
        public List<ReferentialIntegrityRule> ReferentialIntegrityRules {
            get {
                // build the rules for this class once
                if (!Csla.WORMapper.Util.ReferentialIntegrityRules.RulesExistFor(GetType()))
                    AddReferentialIntegrityRules();

                return RefIntRulesManager.RulesList;
            }
        }

        /// <summary>
        /// the manager holding the referential integrity rules for this type
        /// </summary>
        [Browsable(false)]
        protected static ReferentialIntegrityRulesManager RefIntRulesManager {
            get {
                if (_referentialIntegrityRulesManager == null)
                    _referentialIntegrityRulesManager = Csla.WORMapper.Util.ReferentialIntegrityRules.GetManager(typeof(T), true);
                return _referentialIntegrityRulesManager;
            }
            set {
                _referentialIntegrityRulesManager = value;
            }
        }

        protected static ReferentialIntegrityRule AddRefIntRule(Type ForeignTable, string PropertyName, IntegrityRule Flags) {
            return RefIntRulesManager.AddRule(typeof(T), ForeignTable, PropertyName, Flags);
        }

        protected static ReferentialIntegrityRule IMPLEMENT_RELATEDTABLEEX(string ForeignTable, string PropertyName, IntegrityRule Flags) {
            // With DRT_OFFSETTABLE, the last character of this type's name is appended to the
            // table name (for example "Bin" for type "Item2" gives "Bin2").
            if ((Flags & IntegrityRule.DRT_OFFSETTABLE) != 0)
                ForeignTable += typeof(T).Name.Substring(typeof(T).Name.Length - 1);

            Type foreignType = DataHelper.Global.GetEntityType(ForeignTable);
            if (foreignType == null)
                throw new ArgumentException(string.Format("Invalid table '{0}' specified in referential integrity rule", ForeignTable));

            return AddRefIntRule(foreignType, PropertyName, Flags);
        }

        /// <summary>
        /// override to register the referential integrity rules of the type
        /// </summary>
        protected virtual void AddReferentialIntegrityRules() {
        }

        #endregion	// Primary/Foreign Key Methods

        #region Rule Checking

		#region Ininitialization
		protected static object _syncLock = new object();
        /// <summary>
        /// Method to add business and validation rules - called by the DataPortal
        /// </summary>
        protected override void AddBusinessRules() {
            Cfg.Logger.DebugFormat("ENTER - {0}.AddBusinessRules()", typeof(T).Name);
            // add referential integrity rules to validate before save
            _referentialIntegrityRulesManager = null;

            base.AddBusinessRules();
            // Types marked ForceLocal get only the base rules: no length, key or foreign-key
            // rules.
            if (typeof(T).IsDefined(typeof(ForceLocalAttribute), true))
                return;

            ColumnInfoCollection.AddFieldLengthValidationRules(ValidationRules, GetType());
            AddKeyValidationRules();
            _childRules = Csla.WORMapper.Util.ReferentialIntegrityRules.GetForeignKeyRules(GetType());
            foreach (ReferentialIntegrityRule r in _childRules) {
                // DRT_NORULE rules and rules with a Condition get no foreign-key existence check.
                if ((r.Flags & IntegrityRule.DRT_NORULE) != IntegrityRule.DRT_NORULE) {
                    string keyMemberName = ResolveProperty(r.FirstForeignColumnName);

                    if (string.IsNullOrEmpty(r.Condition)) {
                        if (!string.IsNullOrEmpty(keyMemberName)) {
                            ValidationRules.AddRule<T, ForeignKeyRuleArgs>(ForeignKeyExists, new ForeignKeyRuleArgs(keyMemberName, r));
                        }
                        else
                            throw new InvalidOperationException("Cannot resolve property for foreign key value " + r.FirstForeignColumnName);
                    }
                }
            }
            Cfg.Logger.DebugFormat("EXIT - {0}.AddBusinessRules()", typeof(T).Name);
        }
        private static List<ReferentialIntegrityRule> _childRules = null;
        protected void CheckForeignKeyCase() {
            if (_childRules != null) {
                foreach (ReferentialIntegrityRule r in _childRules) {
                    string keyMemberName = ResolveProperty(r.FirstForeignColumnName);
                    object value = GetPropertyValue(keyMemberName);

                    // we need to update due to the import process briefly adding the value incorrect for mapping records
                    if (IsDirtyProperty(keyMemberName) || (IsNew && (value is string && !string.IsNullOrEmpty((string)value))))
                        r.CheckForeignKeyCase(this, keyMemberName);
                }
            }
        }
        /// <summary>
        /// This is a virtual method placeholder to support custom business rules for an object
        /// correctly identifies our primary key and some other basic integrity constraints and offers to let the derivative object add rules
        /// </summary>
        protected virtual void AddKeyValidationRules() {
            // Types with no primary key get no uniqueness, character-set or key-change rules.
            if (!string.IsNullOrEmpty(PrimaryKey)) {
                string keyMemberName = ResolveProperty(PrimaryKey);
                if (!string.IsNullOrEmpty(keyMemberName))
                    ValidationRules.AddRule<T>(UniqueName, keyMemberName);
                else
                    throw new InvalidOperationException("Cannot resolve property for primary key value " + PrimaryKey);

                DataColumnInfo info = ColumnInfoCollection[PrimaryKey];
                
                // The bar-code character-set check and the rename notice apply only to string
                // keys. The character-set break is a Warning.
                if (info != null && info.IsString) {
                    ValidationRules.AddRule<T, RuleArgs>(MatchesKeyCharacterSet, new RuleArgs(keyMemberName, RuleSeverity.Warning));
                    ValidationRules.AddRule<T>(KeyChangeNotification, keyMemberName);
                }
            }
        }

        #endregion	// Ininitialization

        #region Validation Rules
        /// <summary>
        /// primary key validation rule
        /// </summary>
        public static bool UniqueName(T target, RuleArgs e) {
            string typeName = typeof(T).Name;
            object original = null;

            // Existing records whose key did not change are not checked, which avoids one database
            // round trip per validation.
            if (target.IsNew || target.IsDirtyProperty(e.PropertyName, out original)) {
                // we're only concerned about the real key field
                if (ColumnInfoCollection.KeyGenerateType == KeyType.Auto) {
                    DataColumnInfo info = ColumnInfoCollection.FindMappedProperty(e.PropertyName);

                    if (info != null && string.Equals(info.ColumnName, PrimaryKey, StringComparison.OrdinalIgnoreCase)) 
						return true;
                }
                
                object currentPropertyValue = target.GetPropertyValue(e.PropertyName);

                // no key to double-check
                if (currentPropertyValue == null)
                    return true;

                // a change in letter case only is not checked
                if (original != null && !string.IsNullOrEmpty(currentPropertyValue.ToString()) && !Object.Equals(currentPropertyValue,original) && string.Equals(currentPropertyValue.ToString(), original.ToString(), StringComparison.CurrentCultureIgnoreCase) && DatabaseHelper.GetProvider(DatabaseKey).Provider != Provider.MySql) {
                    return true;
                }
					
				// write a command to determine if the key is already in use
                ExistsCommand cmd = new ExistsCommand();
				cmd.FieldName = typeName + "." + ColumnInfoCollection.GetColumnName(e.PropertyName);
				if (target.UniqueNameExists(cmd, currentPropertyValue)) {
					e.Description = string.Format("Record of type {0} with {1} key/value '{2}' already exists. Value must be unique.", 
						typeof(T).Name, cmd.FieldName, currentPropertyValue);
					return false;
				}
            }
            return true;
        }
		// for object-code filtering support only
		protected virtual bool UniqueNameExists(ExistsCommand command, object propertyValue) {
			return command.ExecuteForType(typeof(T), propertyValue);
		}
        /// <summary>
        /// when a key value is modified after the record has been saved, notify the user this will cause referential integrity chains to be executed
        /// </summary>
        protected static bool KeyChangeNotification(T target, RuleArgs e) {
            if (!target.IsNew && target.IsDirtyProperty(e.PropertyName)) {
                string columnName = ColumnInfoCollection.GetColumnName(e.PropertyName);
                e.Description = string.Format("Field '{0}' is a primary record key. Changing this value will cause all related references to be renamed.", columnName);
                // This is an Information-level break, so it gives a notice but does not block the
                // save.
                e.Severity = RuleSeverity.Information;

                return false;
            }
            return true;
        }
        /// <summary>
        /// Validate against a string character set
        /// </summary>
        protected static bool MatchesKeyCharacterSet(T target, RuleArgs e) {
            var memberValue = (string) target.GetPropertyValue(e.PropertyName);
            if (!string.IsNullOrEmpty(memberValue) && !Utility.MatchesKeyCharacterSet(memberValue)) {
                e.Description = string.Format("Key/value '{0}' contains characters that may not be compatible with bar coding (upper case A-Z, 0-9, and special characters / . - + $ %).", memberValue);
                return false;
            }
            return true;
        }
        /// <summary>
        /// if the key value is being changed at the same time as the other fields intended to be shared globally, force an error
        /// </summary>
        protected static bool NotAllowedIfKeyChanged(T target, RuleArgs e) {
            if (!target.IsNew && target.IsDirtyProperty(e.PropertyName) && target.IsDirtyProperty(ResolveProperty(PrimaryKey))) {
                e.Description = string.Format("Property '{0}' cannot be changed at the same time that key record '{1}' is being changed.", RuleArgs.GetPropertyName(target, e), PrimaryKey);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Basic rule for enumeration/conversion types that displays a custom user message
        /// This is a static method accepting an instance of data as an argument to call from a lambda expression
        /// </summary>
        public static bool KeyValueExists(object target, RuleArgs e) {
            object key = ReflectHelper.GetPropertyValue(target, e.PropertyName);

            if (!EntityKey.IsNull(key, false)) {
                object actual;
                bool found = ReferentialIntegrityRule.PrimaryKeyExists(typeof(T), PrimaryKey, key, out actual);
                // A match that differs only in spelling (such as case) replaces the entered key
                // with the stored value.
                if (found && key is string && !actual.Equals(key)) {
                    ReflectHelper.SetPropertyValue(target, e.PropertyName, actual);
                }
                if (!found) {
                    e.Description = string.Format(Csla.WORMapper.Properties.Resources.IDS_MSG_RECORDNOTFOUND, typeof(T).Name, RuleArgs.GetPropertyName(target, e), key);
                    return false;
                }
            }
            return true;
        }
        private static bool ForeignKeyExists(T target, ForeignKeyRuleArgs e) {
            object value = e.ReferentialIntegityRule.GetPropertyValue(target, e.PropertyName);

            // A null or empty key is not checked. OnCheckForeignKey can accept a key without a
            // database lookup, for example the key of a new parent.
            if (!EntityKey.IsNull(value, false) && !target.OnCheckForeignKey(e.ReferentialIntegityRule, value)) {
                object actual;
                if (!e.ReferentialIntegityRule.PrimaryKeyExists(target, value, out actual)) {
                    if (!target.OnMissingForeignKey(e.ReferentialIntegityRule, value)) {
                        e.Description = "Record of type " + e.ReferentialIntegityRule.PrimaryKeyTable + " does not exist for " + RuleArgs.GetPropertyName(target, e) + " value '" + value.ToString() + "'. Select an existing value.";
                        return false;
                    }
                }
                else if (value is string && !actual.Equals(value)) {
                    ReflectHelper.SetPropertyValue(target, e.PropertyName, actual);
                }
            }
            return true;
        }
		#endregion	// Validation Rules

		#region Broken Rule/Display Management
        /// <summary>
        /// method for DevEx.Controls support of returning a list of errors
        /// </summary>
        public void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info) {
            DXDataErrorInfo.GetPropertyError(BrokenRulesCollection, propertyName, info);
        }
        /// <summary>
        /// method for DevEx.Controls support of returning a list of errors
        /// </summary>
        public void GetError(DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info) {
            DXDataErrorInfo.GetError(BrokenRulesCollection, info);
        }
        /// <summary>
        /// prepare the string for the database by checking its length
        /// and justify trimming and error handling
        /// </summary>
        public static string TrimToFitDatabaseField(string value, string fieldname) {
            return Utility.TrimToFitDatabaseField(typeof(T), value, fieldname);
        }

        /// <summary>
        /// check the broken rules of the object again
        /// </summary>
        public virtual void RecheckRules() {
            BrokenRulesAnalyzer.RecheckRules(ValidationRules, BrokenRulesCollection);
        }
		#endregion	// Broken Rule/Display Management
		#endregion	// Rule Checking

		#region Life Cycle Overrides

		/// <summary>
        /// Overridden to prevent the save of a new instance with all default values when the database assigns a unique key
        /// </summary>
        protected override void DataPortal_Create() {
            // When the database generates the key, a placeholder key is set up for the new
            // instance so it is not saved with all default values.
            if (_keyGenerateType == KeyGenerateType.generate && ! GenerateKey() && EntityMap.KeyType == KeyType.Auto) {
                new EntityKey(DefaultObjectSpace.Context, this, false);
            }
            // skip the base initialization while the rules are suspended
            if (!RuleSuspender.RulesSuspended())
                base.DataPortal_Create();
        }

        /// <summary>
        /// implementation of basic object creation with the ability to provide a specific key and type of generation
        /// </summary>
        protected virtual void DataPortal_Create(CreateCriteria criteria) {
            if (criteria.GenerateType == KeyGenerateType.provided)
                throw new NotImplementedException();

            _keyGenerateType = criteria.GenerateType;

            DataPortal_Create();
        }
        /// <summary>
        /// Overriden to delete the object in a single transaction context
        /// </summary>
        protected override void DataPortal_Delete(object criteria) {
            TransactionContext.ExecuteInTransaction(DatabaseKey, delegate(TransactionContext transaction) {
                Fetch(criteria, transaction);

                // A missing row (_version = -1) makes this a no-op and not an error.
                if (_version >= 0) {
                    // MarkOld is called first because Delete on a new object would take it out of
                    // the save path. The row is then removed together with its references.
                    MarkOld();
                    Delete();
                    Delete(transaction);
                }
            });
        }

        protected override void DataPortal_DeleteSelf() {
            TransactionContext.ExecuteInTransaction(DatabaseKey, delegate(TransactionContext transaction) {
                // The object is tracked as Unchanged so the mapper can mark it for deletion
                // without loading it again.
                transaction.ObjectSpace.StartTracking(this, InitialState.Unchanged);
                Delete(transaction);
            });
        }

        /// <summary>
        /// Called by the data portal to load the object matching the criteria
        /// </summary>
        protected override void DataPortal_Fetch(object criteria) {
            Fetch(criteria, TransactionContext.GetTransactionContext(DatabaseKey));
        }
        /// <summary>
        /// Object Persistence; create new database record
        /// </summary>
        protected override void DataPortal_Insert() {
            DoInsertOrUpdate();
        }

        /// <summary>
        /// Object Persistence; update existing database record
        /// </summary>
        protected override void DataPortal_Update() {
            DoInsertOrUpdate();
        }

        [Browsable(false)]
        public override bool IsDirty {
            get {
                // Dirty child lists make the parent dirty, so the parent's save path also writes
                // them.
                return base.IsDirty || ActiveChildIsDirty;
            }
        }

        protected override void MarkOld() {
            base.MarkOld();
            ClearConcurrencyCache();
        }
        #endregion	// Life Cycle Overrides

        #region Property Change
        protected override void OnPropertyChanged(string propertyName) {
            if (!string.IsNullOrEmpty(propertyName)) {
                // Managed properties are left out here because their rules already run through the
                // field manager.
                if (!ManagedPropertyTable.ContainsKey(propertyName))
                    ValidationRules.CheckRules(propertyName);

                MarkDirty(true);
            }
            base.OnPropertyChanged(propertyName);
        }
        #endregion	// Property Change
        #region DataPortal_OnException

        /// <summary>
        /// check permissions only on the client; elsewhere reading is always allowed
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public override bool CanReadProperty(string propertyName) {
            // On the data portal side the permission check is skipped; only the client applies
            // authorization.
            return (ApplicationContext.LogicalExecutionLocation != ApplicationContext.LogicalExecutionLocations.Client)
                ? true : base.CanReadProperty(propertyName);
        }
        /// <summary>
        /// check permissions only on the client; elsewhere writing is always allowed
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public override bool CanWriteProperty(string propertyName) {
            return (ApplicationContext.LogicalExecutionLocation != ApplicationContext.LogicalExecutionLocations.Client)
                ? true : base.CanWriteProperty(propertyName);
        }

		protected override void DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) {
			base.DataPortal_OnDataPortalException(e, ex);
		}

		#endregion	// DataPortal_OnException

		#region Properties

		[ReadOnly(true), Browsable(false)]
        public virtual int Version {
            get { return _version; }
        }

		#endregion	// Properties
		#region Constructors

		protected WORMapperBusinessBase() {
            _keyGenerateType = KeyGenerateType.generate;

            // Data-binding for grids (or collections using this object)
            // in the entity library do not have visibility into the object
            // so we'll turn off IEditableObject and use our own undo functionality
            DisableIEditableObject = true;
        }
        #endregion	// Constructors

        #region Comparable
        public override bool Equals(object obj) {
            // Equality uses the id value, so two instances of the same row are equal. This type
            // has no matching GetHashCode override.
            return obj is T && object.Equals(this.GetIdValue(), ((T) obj).GetIdValue());
        }
        #endregion

        #region Protected Data Access
        /// <summary>
        /// provide a best guess unique identifer for this object instance until it is saved in the database
        /// override this method to provide an object type specific id value
        /// </summary>
        protected internal virtual object GetUniqueId() {
            throw new NotImplementedException();
        }

        #endregion

        #region Delete methods

        public override void Delete() {
            string msg;
            // Types implementing ICheckDeleteConstraint can refuse to be deleted, and the refusal
            // message is thrown to the caller.
            if (this is ICheckDeleteConstraint && !((ICheckDeleteConstraint)this).CanDeleteObject(out msg)) {
                throw new InvalidOperationException(msg);
            }

            base.Delete();
        }

        /// <summary>
        /// delete this object and its references within the given transaction
        /// </summary>
        public virtual void Delete(TransactionContext transaction) {
            DeleteObject(transaction, true);
        }

        /// <summary>
        /// delete this object, optionally together with its references
        /// </summary>
        protected internal virtual void DeleteObject(TransactionContext transaction, bool bDeleteReferences) {
            // A new record has no row to delete, so it is only marked old.
            if (!IsNew) {
                if (bDeleteReferences)
                    DeleteReferences(transaction);

                // References are removed first, so no foreign key still points at this row when it
                // is deleted.
                transaction.ObjectSpace.StartTracking(this, InitialState.Unchanged);
                transaction.ObjectSpace.MarkForDeletion(this);
                transaction.Transaction.PersistChanges(this);
                OnDeleted(transaction);
            }
            MarkOld();
        }

        public virtual void DeleteReferences(TransactionContext transaction) {
            foreach (ReferentialIntegrityRule rule in ReferentialIntegrityRules) {
                var context = transaction;
                string key = Cfg.GetDatabaseKey(rule.ForeignType);
                // Tables in another database are enlisted in the same transaction, so a partial
                // delete rolls back.
                if (!string.Equals(key, transaction.DatabaseKey)) {
                    context = TransactionContext.Enlist(key, transaction);
                }
                DeleteReference(context, rule);
            }
        }

        protected virtual void DeleteReference(TransactionContext context, ReferentialIntegrityRule rule) {
            rule.DeleteReferences(GetPrimaryKeyValue(), context);
        }

        /// <summary>
        /// reverse a pending deletion of the object
        /// </summary>
        public void Undelete() {
            if (IsDeleted) {
                // we're handling this locally, so mark the object
                // as no longer deleted
                bool wasNew = IsNew;
                // MarkNew clears the deleted flag. An object that was saved before then goes back
                // to being old and clean.
                MarkNew();
                // if we were not new at the time Delete() was called,
                // make sure to return us to unmodified state
                if (!wasNew)
                    MarkOld();
            }
        }
        #endregion	// Delete methods

        #region Overriddens for children

        /// <summary>
        /// the general archetypal Fetch method all other Factory methods switch to
        /// </summary>
        /// <param name="businessCriteria">a key value or a Criteria object representing the field name and its matching value to query</param>
        protected virtual void Fetch(object businessCriteria, TransactionContext context) {
            object val = GetUniqueIdentifier(businessCriteria);
            T obj;

            // first look in the object space context and re-initialize state if a matched object exists
            if ((obj = context.GetObject<T>(val)) != null) {
                // The values from the database go into this instance, which is what the data
                // portal hands back to the caller.
                obj.CopyFields((T)this);
                Init();
            }
            else
                _version = -1;
        }

        /// <summary>
        /// create a copy of this object and mark it as new
        /// </summary>
        public virtual T CloneForCreate() {
            return CloneForCreate(true);
        }
        /// <summary>
        /// create a copy of this object and its children and mark it as new
        /// </summary>
        public virtual T CloneForCreate(bool bIncludeChildren) {
            T newObject = Clone();
            newObject.MarkNewForCreate(bIncludeChildren);
            return newObject;
        }

		public virtual T CopyForCreate(bool bMarkAsChild) {
			T newObject = Create();

            if (bMarkAsChild) {
                newObject.MarkAsChild();
            }

            // The key value generated by Create is read before CopyFields would overwrite it with
            // this object's key.
            object keyValue = newObject.GetPrimaryKeyValue();

            CopyFields(newObject);

            // keep the key generated for the new object
            if (ColumnInfoCollection.KeyGenerateType == KeyType.Auto) {
                // For auto keys the new object gets its generated key back, so the copy does not
                // share this object's key.
                ReflectHelper.SetPropertyValue(newObject, ColumnInfoCollection.FindColumn(PrimaryKey).MappedPropertyName, keyValue);
            }

			newObject.ValidationRules.CheckRules();
            newObject.MarkNewForCreate(false);

            return newObject;
        }

		/// <summary>
		/// Clone an existing object by calling the default constructor and copying the field
		/// properties to the target object.
		/// </summary>
		public T CopyForCreate() {
			return CopyForCreate(false);
		}


        /// <summary>
        /// copy the field properties from the source instance to the target instance
        /// only original object property attributes or those attributed as DataField=true and MappedFieldName != ''
        /// </summary>
        public void CopyDataFieldProperties(T target, params string[] ignoreList) {
            Utility.Map(this, target, ignoreList);
        }

        /// <summary>
        /// set the Csla isnew and ismodified values correctly for a new object
        /// </summary>
        public virtual void MarkNewForCreate() {
            MarkNewForCreate(true);
        }
        public void MarkNewBeforeDelete() {
            base.MarkNew();
            MarkClean();
        }
        public virtual void MarkNewForCreate(bool bIncludeChildren) {
            MarkNew();
            MarkDirty(true);

            if (bIncludeChildren) {
                // mark our active children as new once
                if (_activeChildList != null) {
                    foreach (ISimpleTransaction child in _activeChildList) {
                        ValviVik.CribMaster.Util.MethodCaller.CallMethodIfImplemented(child, "MarkNewForCreate");
                    }
                }
                // enumerate the related object collection directly from the FieldManager
                if (this.FieldManager.HasFields) {
                    foreach (object child in this.FieldManager.GetChildren()) {
                        ValviVik.CribMaster.Util.MethodCaller.CallMethodIfImplemented(child, "MarkNewForCreate");
                    }
                }
            }
        }

        #endregion	// Overriddens for children

        #region IChild Members

        public override T Save() {
            T result;

            // Child objects and objects with open edit levels go through the base Save, which
            // throws for them.
            if (IsChild || EditLevel > 0)
                result = base.Save();

            // An invalid object that is not deleted either raises ValidationExceptionEx or goes
            // through the base Save, which throws a validation error.
            if (!IsValid && !IsDeleted) {
                if (ValidationExceptionEx.UseValidateExceptionEx)
                    throw new ValidationExceptionEx(this);
                result = base.Save();
            }

            if (IsDirty)
                result = (T)DataPortal.Update<WORMapperBusinessBase<T>>(this);
            else
                result = (T)this;

            OnSaved(result, null, null);
            return result;
        }

        public object GetParent() {
            return Parent;
        }

        bool IChild.IsChild {
            get { return IsChild; }
        }

        public bool IsRoot {
            get { return GetRootObject() == this; }
        }

        /// <summary>
        /// walk up the parent chain to the top object
        /// </summary>
        public object GetRootObject() {
            object root = this;
            // The loop stops at the first ancestor that is not an IChild or has no parent.
            while (root is IChild && ((IChild)root).GetParent() != null)
                root = ((IChild)root).GetParent();
            return root;
        }

        public BusinessBase GetBaseObject() {
            return GetAncestor(typeof(BusinessBase)) as BusinessBase;
        }

        public object GetAncestor(Type findType) {
            return CslaHelper.GetAncestor(this, findType);
        }

        #endregion	// IChild Members

        #region Static properties/referential integrity

        public static string DatabaseServerName {
            get {
                return Cfg.DatabaseServerName(DatabaseKey);
            }
        }


		public static void NotAllowedOnClient() {
			Cfg.NotAllowedOnClient();
		}

        public static string DatabaseKey {
			get { return Cfg.GetDatabaseKey(typeof (T)); }
        }

        public static string DefaultDatabaseKey {
            get {
                //make sure that _databaseKey is set
                if (_databaseKey == null)
                {
                  // the type's static constructor sets the schema category that SetDatabaseKey reads
                  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(T).TypeHandle);
                  typeof(T).CallMethodIfImplemented("SetDatabaseKey",BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                }
                  
                return _databaseKey;
            }
        }

        /// <summary>
        /// should the Create static method set/pre-acquire a unique key for the new object instance (well-defined keys)
        /// </summary>
        protected virtual bool GenerateKey() {
            return false;
        }
        #endregion

        #region Protected Fetch methods

        /// <summary>
        /// an object the mapper made (not the data portal) gets the set-up a deserialized object gets
        /// </summary>
        internal void OnPolymorphicDeserializeInit() {
            OnDeserialized(new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Other));
        }

        /// <summary>
        /// upon successful initialization of an instance of the object, initialize any related business rules
        /// to indicate a valid initial state
        /// </summary>
        protected internal virtual void Init() {
            MarkOld();
        }
        protected internal virtual void Init(bool markAsChild) {
			if (!markAsChild)
				Init();
            else {
                base.MarkAsChild();
                Init();
            }
		}
		#endregion	// Protected Fetch methods

		#region PerformFind Criteria

		/// <summary>
        /// extract the filter value from the business criteria object
        /// </summary>
        /// <remarks>override to implement your own find criteria if you are overriding the Fetch method</remarks>
        protected virtual object GetUniqueIdentifier(object businessCriteria) {
            // Only this class's Criteria is handled. Any other criteria object must be handled by
            // an override.
            if (businessCriteria is WORMapperBusinessBase<T>.Criteria) {
                Criteria pf = (Criteria)businessCriteria;
                return pf.Value;
            }
            throw new NotImplementedException();
        }
        #endregion	// PerformFind Criteria

        #region TransactionContext-type events and notifications
        protected virtual bool OnSaveChild(object child) {
            return true;
        }

        /// <summary>
        /// called before the object is saved in the transaction
        /// </summary>
        protected virtual void OnSave(TransactionContext transaction) {
        }
        /// <summary>
        /// called after the object itself is saved, before any related objects are saved
        /// </summary>
        protected virtual void OnSelfSaved(TransactionContext transaction) {

        }
        /// <summary>
        /// called after self and related objects are saved in the TransactionContext
        /// </summary>
        protected virtual void OnSaved(TransactionContext transaction) {
        }

        /// <summary>
        /// called after the remove operation is committed
        /// </summary>
        protected virtual void OnDeleted(TransactionContext transaction) {
            Cfg.RaiseOnDeleteObject(this);
        }
        #endregion	// TransactionContext-type events and notifications

        #region Basic business object instantiation

		/// <summary>
		/// Call the DataPortal Create Method: all business objects call this method to instantiate
		/// </summary>
		/// <returns>a new instance of the object</returns>
		public static T Create() {
			return DataPortal.Create<T>();
		}

		public static T CreateChild() {
			T child = Create();
			child.MarkAsChild();

			return child;
		}

		public static T CreateChild(CreateCriteria criteria) {
			T child = DataPortal.Create<T>(criteria);
			child.MarkAsChild();

			return child;
		}
        #endregion	// Basic business object instantiation

        #region SQL filter operations
        public static int Count(string whereClause, params object[] parameters) {
            var criteria = new WORMapperBusinessListBase<T>.Criteria(whereClause, string.Empty);
            criteria.Parameters = parameters;

            return CommandWithArg<int, CountCommand, ObjectQueryCriteria>.Execute(criteria);
        }

	    [EditorBrowsable(EditorBrowsableState.Never)]
        public static int Count(ObjectQueryCriteria criteria) {
            return CommandWithArg<int, CountCommand, ObjectQueryCriteria>.Execute(criteria);
        }

		public static bool Exists(object objectKey) {
			return CommandWithArg<bool, ExistsCommand, object>.Execute(DefaultDatabaseKey, objectKey);
		}

        /// <summary>
        /// execute an SQL total operation and return the sum value based on the filter
        /// </summary>
        public static V Sum<V>(string fieldName, string whereClause, params object[] parameters) where V : struct {
			// An empty result (NULL, for example with no matching rows) gives a sum of 0, not
			// null.
			return Aggregate<V>("SUM", fieldName, whereClause, parameters).GetValueOrDefault((V)Convert.ChangeType(0, typeof(V)));
		}

        public static V? Min<V>(string fieldName, string whereClause, params object[] parameters) where V : struct {
            return Aggregate<V>("MIN", fieldName, whereClause, parameters);
        }

        public static V? Max<V>(string fieldName, string whereClause, params object[] parameters) where V : struct {
            return Aggregate<V>("MAX", fieldName, whereClause, parameters);
        }

        public static V? Aggregate<V>(string aggregate, string fieldName, string whereClause, params object[] parameters) where V : struct {
            return GetScalar<V>(string.Format("{0}({1})", aggregate, fieldName), whereClause, parameters);
        }

        public static V? GetScalar<V>(string selectClause, string whereClause, params object[] parameters) where V : struct {
            // The table name is the type name, so a type mapped to a differently named table gets
            // the wrong table here.
            string sql = string.Format("SELECT {0} FROM {1}", selectClause, typeof(T).Name);
            if (!string.IsNullOrEmpty(whereClause))
                sql += " WHERE " + whereClause;

            V? retval = null;

            // use the database key for this object type to build the sql command.
            Object val = SQLCommandScalarParams<T>.Execute(sql, DatabaseKey, parameters);
            // Both a null result and DBNull map to null.
            if (val != null && !DBNull.Value.Equals(val))
                retval = new V?((V)Convert.ChangeType(val, typeof(V)));
            
            return retval;
        }

		public static Dictionary<string, int> CheckReferentialFieldSizes() {
			Dictionary<string, int> map = new Dictionary<string, int>();

			foreach (ReferentialIntegrityRule rule in RefIntRulesManager.RulesList) {
				string fieldInParent = rule.DisplayPrimaryColumn;
				var info = ColumnInfoCollection[fieldInParent];

				if (info.IsString) {
					int parentFieldLen = info.ColumnSize;
					// For multi-column keys only the first foreign column is measured.
					string[] foreign = rule.ForeignColumnName.Split(new Char[]{';'});
					int childFieldLen = DatabaseHelper.GetColumnSize(rule.ForeignType, foreign[0]);
					
					// The result maps each child column that is shorter than the parent key column
					// to the parent column's length.
					if (parentFieldLen > childFieldLen) {
                        string columnName = string.Format("{0}.{1}", rule.ForeignKeyTable, rule.ForeignColumnName);
						map[columnName] = parentFieldLen;
					}
				}
			}
			return map;
		}
        #endregion	// SQL filter operations
    }
}
