using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using ValviVik.CribMaster;
using ValviVik.CribMaster.Util;
using Csla.Core;

using Wilson.ORMapper;
using Wilson.ORMapper.Internals;

using Csla.WORMapper.Util;


namespace Csla.WORMapper
{
    #region WORMapperEditableRootList

    /// <summary>
    /// A generic WORMapper-based object with a Collection<ChildT> and a UnitOfWork with WORMapper
    /// </summary>
    /// <typeparam name="C"> // The Entity Type of our business object</typeparam>
    [Serializable()]
    public class WORMapperEditableRootList<C> : EditableRootListBase<C>, IEditableRootList<C>, ITypedList
        where C : WORMapperBusinessBase<C>
    {

        [Serializable]
        public class Criteria : ObjectQueryCriteria
        {
            #region constructors
            public Criteria(string whereClause, string sortClause) : base(whereClause, sortClause) { }

            public Criteria(string whereClause, string sortClause, int pageSize, int pageIndex)
                : base(whereClause, sortClause, pageSize, pageIndex)
            {
            }

            public Criteria(string whereClause, string sortClause, int pageSize, int pageIndex, bool skipCounts)
                : base(whereClause, sortClause, pageSize, pageIndex, skipCounts)
            {
            }

            public Criteria(object val) : base("","") { }

            #endregion constructors

            public override Type DataObjectType
            {
                get { return typeof(C); }
            }
        };

        #region constructor

        /// <summary>
        /// Constructor for the WORMapperEditableRootList<T> to be called from Get method.
        /// </summary>
        public WORMapperEditableRootList()
        {
            AllowNew = true; //from .NET 2.0
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Called by the data portal when retrieving values from the database.
        /// </summary>
        /// <param name="criteria">Criteria of where and how to retrieve database objects using WORMapper.</param>
        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                //Added with the intention of NOT having the RowChange even thrown during a DB retrieve
                RaiseListChangedEvents = false;

                string databaseKey = null;
                ObjectReader objectReader = null;
                if (criteria is ObjectQuery)
                {
                    databaseKey = Cfg.GetDatabaseKey(((ObjectQuery)criteria).ObjectType );
                    objectReader = TransactionContext.GetTransactionContext(databaseKey).GetObjectReader((ObjectQuery)criteria);
                }
                else if (criteria is Criteria)
                {
                    var Parameters = new Parameter[0];
                    Criteria crit = (Criteria)criteria;
                    databaseKey = Cfg.GetDatabaseKey(crit.DataObjectType);
                    ObjectQuery query = crit.GetParameterizedObjectQuery(out Parameters);
                    objectReader = TransactionContext.GetTransactionContext(databaseKey).GetObjectReader(query, Parameters);
                }
                else
                {
                    throw new ArgumentException("Unsupported criteria type" + criteria.GetType());
                }
                using (objectReader)
                    Add(objectReader);
            }
            finally
            {
                RaiseListChangedEvents = true;
            }
        }

        /// <summary>
        /// Updates the list item, but returns null in the case of deletion.
        /// </summary>
        /// <param name="index">Index of the item in the base list to save.</param>
        /// <returns></returns>
        public override C SaveItem(int index)
        {
            try
            {
                if (index >= 0)
                {
                    base.SaveItem(index);
                }
            }
            catch (Exception e)
            {
                if (SaveErrorEventProxy.HasEvents)
                {
                    SaveErrorEventProxy.SaveErrorEventArgs args = new SaveErrorEventProxy.SaveErrorEventArgs(base[index], e);
                    SaveErrorEventProxy.Invoke(this, args);

                    if (args.ExceptionAction == SaveErrorEventProxy.Action.ThrowException)
                    {
                        throw;
                    }
                    else if (args.ExceptionAction == SaveErrorEventProxy.Action.Reload)
                    {
                        try
                        {
                            base[index] = base[index].Refresh();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    throw;
                }
            }

            if (index < 0)
                return default(C);

            return this[index];

        }

        /// <summary>
        /// Internal function to quickly add items into the list, while not affecting
        /// the children's state.
        /// </summary>
        /// <param name="theList">ObjectReader or ObjectSet mapped collection.</param>
        private void Add(IEnumerable theList)
        {
            RaiseListChangedEvents = false;
            foreach (object item in theList)
            {
                C child = item as C;
                if (child == null)
                    throw new FrameworkException("Object of type '{0}' in WORMapperEditableRootListBase '{1}' was null.",
                        typeof(C).ToString(), GetType().ToString());

                child.Init(false);
                this.Add(child);
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Internal function to quickly add items into the list, while not affecting
        /// the children's state.
        /// </summary>
        /// <param name="theSet">ObjectSet mapped collection.</param>
        public void Add(ObjectSet theSet)
        {
            RaiseListChangedEvents = false;
            foreach (C child in theSet)
            {
                child.Init(false);
                this.Add(child);
            }
            RaiseListChangedEvents = true;
        }

        #endregion // Data Access

        #region Factory Methods

        /// <summary>
        /// Creates an empty (new) instance of the business object list.
        /// </summary>
        /// <returns>The newly created WORMapperEditableRootList<T> instance.</returns>
        public static WORMapperEditableRootList<C> Create()
        {
            return new WORMapperEditableRootList<C>();
        }

        /// <summary>
        /// Retrieves a WORMapperEditableRootList<T> using the given query.
        /// </summary>
        public static WORMapperEditableRootList<C> Get(ObjectQuery criteria)
        {

            return DataPortal.Fetch<WORMapperEditableRootList<C>>(criteria);
        }

        /// <summary>
        /// Retrieves a WORMapperEditableRootList<T> using the given criteria.
        /// </summary>
        public static WORMapperEditableRootList<C> Get(Criteria criteria)
        {
            return DataPortal.Fetch<WORMapperEditableRootList<C>>(criteria);
        }

        public static WORMapperEditableRootList<C> Get(string property, string value)
        {
            return Get(new string[] { value }, property);
        }

        #region Multi-row Get Key

        /// <summary>
        /// Returns a list of instances of the class that each contain all values
        /// for the specified indexed constant.
        /// </summary>
        /// <param name="valueList">List of indexed values to get.</param>
        /// <returns>Collection of object instances loaded with all data from database.</returns>
        public static WORMapperEditableRootList<C> Get(IEnumerable valueList, string filterField)
        {
            WORMapperEditableRootList<C> objectList = Create();
            try
            {
                objectList.RaiseListChangedEvents = false;
                foreach (SQLFilterBuilder filter in Utility.EnumerateKeyFilters(valueList, filterField, 25))
                {
                    objectList.AddRange(WORMapperBusinessBase<C>.GetEditableRootList(
                        filter.GetFilterString(), string.Empty, filter.Parameters));
                }
            }
            finally
            {
                objectList.RaiseListChangedEvents = true;
            }
            return objectList;
        }

        #endregion // Get (by key(s))

        #endregion // Factory Methods

        #region WORMapper Methods

        //Used for returning the database key of the current type.
        protected string DatabaseKey
        {
            get
            {
                return WORMapperBusinessBase<C>.DatabaseKey;
            }
        }

        /// <summary>
        /// Stub function to set the WORMapperCriteria property of the BO framework criteria parameter.
        /// Does nothing by default.
        /// </summary>
        /// <param name="businessCriteria">CriteriaBase parameter</param>
        protected virtual void SetWORMapperCriteria(object businessCriteria, OPathQuery WORMapperCriteria)
        {
        }

        #endregion // WORMapper Methods

        #region EditableRootListBase Overrides

        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            base.OnAddingNew(e);
            if (e.NewObject == null) 
            {
                e.NewObject = WORMapperBusinessBase<C>.Create();
            }
        }

        #endregion // EditableRootListBase Overrides

        #region ITypedList Members

        private static PropertyDescriptorCollection _properties;

        private PropertyDescriptorCollection CachedProperties
        {
            get
            {
                if (_properties == null)
                {
                    _properties = TypeDescriptor.GetProperties(typeof(C),
                        new Attribute[] {
                        new BrowsableAttribute(true) });
                }
                return _properties;
            }
        }

        public PropertyDescriptorCollection GetItemProperties(
            System.ComponentModel.PropertyDescriptor[] listAccessors)
        {
            C item = null;

            if (listAccessors == null && _properties != null)
                return _properties;

            if (Count == 0)
            {
                item = WORMapperBusinessBase<C>.CreateChild(
                    new WORMapperBusinessBase<C>.CreateCriteria(KeyGenerateType.none));
            }
            else
            {
                item = this[0];
            }

            if (item is ICustomTypeDescriptor)
            {
                _properties = ((ICustomTypeDescriptor)item).GetProperties(
                    new Attribute[] {
                    new BrowsableAttribute(true) });
                return _properties;
            }

            if (listAccessors == null)
            {
                return CachedProperties;
            }

            return Csla.WORMapper.Util.ListBindingHelper.GetListItemProperties(listAccessors[0].PropertyType);
        }

        public string GetListName(
            System.ComponentModel.PropertyDescriptor[] listAccessors)
        {
            return typeof(C).Name;
        }

        #endregion

        #region IEditableRootList<C> Members

        C IEditableRootList<C>.SaveItem(C item)
        {
            return base.SaveItem(item);
        }

        #endregion

    }
    #endregion // WORMapperEditableRootList
}
