using System;
using System.ComponentModel;
using Csla;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.Util
{
    /// <summary>
    /// A business object that is not a mapped row but saves its work inside one database
    /// transaction: Save runs OnBeginTrans and Update(TransactionContext) in a transaction on
    /// DatabaseKey, then marks the object clean.
    /// </summary>
    [Serializable]
    public abstract class TransactionableObject<T> : BusinessBase<T>, ISimpleTransaction
        where T : TransactionableObject<T>
    {
        protected TransactionableObject()
        {
        }

        public static T Create()
        {
            return DataPortal.Create<T>();
        }

        public static T CreateChild()
        {
            T obj = DataPortal.Create<T>();
            obj.MarkAsChild();
            return obj;
        }

        /// <summary>
        /// Whether the save must carry the client's data-portal token.
        /// </summary>
        protected virtual bool TokenRequired
        {
            get { return true; }
        }

        /// <summary>
        /// Saves even when nothing changed.
        /// </summary>
        [Browsable(false)]
        public virtual bool ForceUpdate
        {
            get { return false; }
        }

        private bool _autoBeginTrans = true;

        /// <summary>
        /// Whether Save opens a transaction; an object that handles its own says no.
        /// </summary>
        public virtual bool AutoBeginTrans
        {
            get { return _autoBeginTrans; }
            set { _autoBeginTrans = value; }
        }

        protected internal virtual string DatabaseKey
        {
            get { return SchemaCategory.Base.ToString(); }
        }

        protected virtual void OnBeginTrans()
        {
        }

        public virtual void Update(TransactionContext transaction)
        {
        }

        /// <summary>
        /// The related row of a key property, read again when the key changes.
        /// </summary>
        protected P GetDependencyProperty<P, K>(DependencyPropertyInfo<P, K> propertyInfo, K keyValue)
            where P : WORMapperBusinessBase<P>
        {
            if (keyValue == null || keyValue.Equals(default(K)))
                return null;
            P current = FieldManager.FieldExists(propertyInfo) ? ReadProperty(propertyInfo) : null;
            if (current != null && object.Equals(current.GetPrimaryKeyValue(), keyValue))
                return current;
            P value = WORMapperBusinessBase<P>.Get(keyValue);
            LoadProperty(propertyInfo, value);
            return value;
        }

        /// <summary>
        /// Sets the related row and its key property together.
        /// </summary>
        protected void SetDependencyProperty<P, K>(DependencyPropertyInfo<P, K> propertyInfo, P value, PropertyInfo<K> keyProperty)
            where P : WORMapperBusinessBase<P>
        {
            LoadProperty(propertyInfo, value);
            SetProperty(keyProperty, value == null ? default(K) : (K)value.GetPrimaryKeyValue());
        }

        public override T Save()
        {
            if (ForceUpdate && !IsDirty)
                MarkDirty();
            return base.Save();
        }

        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        protected override void DataPortal_Insert()
        {
            DataPortal_Update();
        }

        protected override void DataPortal_Update()
        {
            TransactionContext.ExecuteInTransaction(DatabaseKey, delegate(TransactionContext transaction)
            {
                OnBeginTrans();
                Update(transaction);
            }, AutoBeginTrans);
            MarkOld();
        }
    }
}
