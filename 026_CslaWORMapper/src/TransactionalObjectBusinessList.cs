using System;
using Csla;
using System.Collections.Generic;
using System.ComponentModel;
using Wilson.ORMapper;
using Csla.WORMapper.Util;
using System.Collections;

namespace Csla.WORMapper
{
    /// <summary>
    /// Similar to ObjectBusinessList. Changes were made to transactional methods and simplification for Insert/update.This class is less
    /// tied to WORMapper. Can be used to save list and write list methods such as searching and sorting. This list supports transactions. It is best
    /// to work with ISimpleTransaction child objects but any child object can be used as long as no special child transactions are needed.
    /// </summary>
    [Serializable]
    public abstract class TransactionalObjectBusinessList<T,C,S> : BusinessListBase<T, C>, IChild
        where T : TransactionalObjectBusinessList<T,C,S>, new()
        where C : BusinessBase<C>, ISimpleTransaction
        where S : WORMapperBusinessBase<S>
        
    {
        public abstract C CreateChild(S source);

        protected TransactionalObjectBusinessList() 
        { 
            // implemented to prevent use of new
            RaiseListChangedEvents = true;
        }  // force use of factory

        public static T Create()
        {
            return new T();
        }

        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            base.OnAddingNew(e);

            if (e.NewObject == null)
            {
                // if no new object is supplied create one
                C child = Csla.DataPortal.Create<C>();
                e.NewObject = child;
            }
        }

                

        #region Factory Methods

        public static T GetAll(string sortClause)
        {
            return Csla.DataPortal.Fetch<T>
                (new Criteria(null, sortClause));
        }

        public static T GetList(string whereClause)
        {
            return GetList(whereClause, String.Empty);
        }

        /// <summary>
        /// Read items into the collection.
        /// </summary>
        public static T GetList(string whereClause, string sortClause)
        {
            return Csla.DataPortal.Fetch<T>(
                new Criteria(whereClause, sortClause));
        }

        /// <summary>
        /// Read items into the collection.
        /// </summary>
        public static T GetList(string whereClause, string sortClause, params Object[] parameters)
        {
            return Csla.DataPortal.Fetch<T>(
                new Criteria(whereClause, sortClause) { Parameters = parameters });
        }

        [Serializable]
        public class Criteria : ObjectQueryCriteria
        {

            public Criteria(string whereClause, string sortClause) : base(whereClause, sortClause) { }
            public Criteria(string whereClause, string sortClause, int pageSize, int pageIndex) : base(whereClause, sortClause, pageSize, pageIndex) { }
            public Criteria(string whereClause, string sortClause, int pageSize, int pageIndex, bool skipCounts) : base(whereClause, sortClause, pageSize, pageIndex, skipCounts) { }
            public Criteria(object val) : base("", "") { }

            #region Overrides

            // This methodimplementation must return the type on the sourceobject below
            // or Read fails
            public override Type DataObjectType
            {
                get { return typeof(S); }
            }
            #endregion
        }
        #endregion

        protected override void DataPortal_Fetch(object criteria)
        {

            // Transactional version of DataObject

            if (criteria is Criteria)
            {
                // We use a GetObjectReader to fill the collection from
                // using a temporary Transaction

                TransactionContext transaction = TransactionContext.GetTransactionContext(Cfg.GetDatabaseKey(typeof(S)));

                Wilson.ORMapper.Internals.Parameter[] translatedParameters;

                ObjectReader or = transaction.GetObjectReader(((Criteria)criteria).GetParameterizedObjectQuery(out translatedParameters), translatedParameters);

               using (or)
               {
                   Add((IEnumerable)or);
               }
            }
        }

        public void Add(IEnumerable list)
        {
            RaiseListChangedEvents = false;

            foreach (S sourceObject in list)
            {
                // We lock the object so dirty flags are not set.
                sourceObject.Init(true);
                //In our case it is neccesary to pass sourceobject to editableCollection.Create
                //so after the child retrieves any fields that retrieve objects using the foreignkeys
                //will work because they will have a back reference to the writable parent.
                C child = CreateChild(sourceObject);

                Add(child);
            }
            RaiseListChangedEvents = true;
        }

        protected override void DataPortal_Update()
        {
            // Update children in a transaction. Developers may leave this alone
            // or let this call DeletedList.Update() then Update() then
            // Base.Update() which updates the object. OR developers may override
            // this method and call additional transactional code to coordinate saves between
            // multiple objects + list.
            try
            {
                // Overrides DataProtalUpdate from BusinessListBase
                this.RaiseListChangedEvents = false;
                TransactionContext.ExecuteInTransaction(WORMapperBusinessBase<S>.DatabaseKey, Update);
            }
            finally
            {
                this.RaiseListChangedEvents = true;
            }
        }

        protected virtual void OnSave(TransactionContext transaction)
        {

        }

        protected virtual void OnSaved(TransactionContext transaction)
        {
            
        }
        
        // Declared virtual to prevent problems with CallMethod (CallMethod is used by generated
        // editable grids)
        public virtual void Update(TransactionContext transaction)
        {
            OnSave(transaction);

            foreach (C deleted in DeletedList)
            {
                DeleteObject(transaction, deleted);
            }

            // don't use List as this will prevent events from firing
            // also the children collection of this collection might be sorted
            // earlier than the original collection which will cause modified objects
            // to be double-updated
            foreach (C child in this)
            {
                SaveObject(transaction, child);
            }

            DeletedList.Clear();

            OnSaved(transaction);
        }

        protected virtual void SaveObject(TransactionContext transaction, C businessObject)
        {
            businessObject.Update(transaction);
        }

        protected virtual void DeleteObject(TransactionContext transaction, C businessObject)
        {
            throw new NotSupportedException();
        }

        object IChild.GetParent()
        {
            return Parent;
        }

        bool IChild.IsChild
        {
            get
            {
                return IsChild;
            }
        }

       
    }


  

   
}
