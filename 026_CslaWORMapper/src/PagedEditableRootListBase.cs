/*
 * Presents the rows of T in the database as a virtual, editable list that a server-mode caller
 * (such as a grid) can page, filter, sort, group and summarize without loading every row.
 * DataPortal_Fetch stores the fixed criteria and picks the paging mode. ParseCombinedCriteria
 * merges the fixed where clause with the grid filter into _Filter and _FilterParameters, and
 * GetCombinedCriteria turns these into page, key, group, distinct-value and aggregate queries. The
 * indexer maps a row index to a one-based page, reads missing pages through ReadPageCommand into
 * _LookupCache, and keeps at most PAGECOUNT pages by evicting the least recently used one. Edits
 * are written back through SaveItem, which puts the saved object into its cached page. Filter,
 * sort or grouping changes drop the pages, the key map and usually the count, which are rebuilt
 * lazily on the next access.
 */
namespace Csla.WORMapper
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Threading;
    using System.Text;

    using DevExpress.Data;
    using DevExpress.Data.Filtering;
    using Wilson.ORMapper;
    using Wilson.ORMapper.Internals;

    using Csla.Core;
    using Csla.Server;
    using Csla.WORMapper.Internals;
    using QueryHelper = Csla.WORMapper.Internals.QueryHelper;
    using Csla.WORMapper.Util;

    /// <summary>
    /// Creates a list that provides paging.  This list is editable.
    /// (i.e. An instance of this object can be inserted, updated, or deleted
    /// </summary>
    /// <typeparam name="T">The type of Business Object to be represented in the list</typeparam>
    [Serializable]
    public class PagedEditableRootListBase<T> : IListServer, IList, IEnumerable, IBindingList, IParent, IDataPortalTarget, IEnumerable<T>, IEditableRootList<T>, IList<T>, ICollection<T>, IPagedEditableRootListBase, ITypedList where T : WORMapperBusinessBase<T>
    {
        /// <summary>
        /// Creates an empty list with the count unknown (-1) and no current page (-1). Get creates
        /// instances this way through DataPortal.Fetch and then fills them in DataPortal_Fetch.
        /// </summary>
        public PagedEditableRootListBase()
        {
        }

        /// <summary>
        /// Rows per page in full paging mode. The indexer splits a row index into page index /
        /// PageSize + 1 and row index % PageSize, so with 100 rows per page, row 250 is row 50 of
        /// page 3.
        /// </summary>
        private const int PAGESIZE = 100;
        /// <summary>
        /// Most pages held in _LookupCache at once. UpdateFIFOList drops the least recently used
        /// page when a 51st page is added.
        /// </summary>
        private const int PAGECOUNT = 50;
        /// <summary>
        /// LoadKeys requests only this many keys when Count is larger, and requests all keys (page
        /// size -1) otherwise.
        /// </summary>
        private const int MAXKEYS = 250000;
        /// <summary>
        /// Cap on distinct values returned by GetUniqueColumnValues when the caller passes a
        /// negative maxCount.
        /// </summary>
        private const int MAXUNIQUEVALUES = 5000;
        /// <summary>
        /// Cap on group rows fetched per level in GetGroupInfo. When a top-level query returns
        /// exactly this many groups, one extra null-valued group holds the remaining row count.
        /// </summary>
        private const int MAXGROUPS = 5000;
        /// <summary>
        /// In restricted mode this is both the page size and the cap on Count. Every reachable row
        /// therefore lies in page 1, e.g. index 4999 / 5000 + 1 = 1.
        /// </summary>
        private const int MAXRESTRICTEDPAGE = 5000;
        /// <summary>
        /// Page the indexer currently serves rows from. It is one of the values in _LookupCache, or
        /// null after invalidation.
        /// </summary>
        private ObjectSet _Cache = null;
        /// <summary>
        /// Maps each primary key to its absolute row index across the whole filtered, sorted list.
        /// LoadKeys builds it on the first lookup that misses the loaded pages, and every cache
        /// invalidation drops it.
        /// </summary>
        private Dictionary<object, int> _KeyToRowIndexMap = null;
        /// <summary>
        /// Loaded pages keyed by one-based page number. Entries are kept in step with PageList by
        /// UpdateCache and UpdateFIFOList.
        /// </summary>
        private Dictionary<int, ObjectSet> _LookupCache = new Dictionary<int, ObjectSet>();
        private string _SortOrder = string.Empty;
        /// <summary>
        /// Combined where clause (fixed clause AND grid filter) built by ParseCombinedCriteria.
        /// GetCombinedCriteria uses it whenever the grid filter is to be included.
        /// </summary>
        private string _Filter = string.Empty;
        /// <summary>
        /// Table list taken from the ORM command mapping of T in DataPortal_Fetch. It is used as
        /// the FROM part of the aggregate queries in CalculateTotalSummary.
        /// </summary>
        private string _fromTables;
        /// <summary>
        /// Where clause, sort clause and parameters given by the caller of Get. The grid filter is
        /// ANDed onto this clause and the grid sort overrides its sort clause, but the stored value
        /// itself is kept unchanged.
        /// </summary>
        private Criteria _fixedCriteria;
        /// <summary>
        /// One-based number of the page in _Cache, or -1 when no page is current. -1 makes the next
        /// UpdateCache look the page up again.
        /// </summary>
        private int currentPageIndex = -1;
        /// <summary>
        /// Row count of the filtered list. -1 means unknown and makes Count query the database;
        /// ListBroken and a failed count both set it to 0.
        /// </summary>
        private int _internalCount = -1;
        private bool _allowEdit = true;
        private bool _allowRemove = true;

        // obligatory Results that should be cached
        private int _updateable;
        /// <summary>
        /// Page numbers ordered from most to least recently used. The last node names the page that
        /// is evicted when PAGECOUNT is exceeded.
        /// </summary>
        private LinkedList<int> _pageList;
        /// <summary>
        /// Number of group levels last passed to Apply. A different value in the next Apply forces
        /// a reset.
        /// </summary>
        private int _groupCount;
        /// <summary>
        /// Last group seen at each level, indexed by level. GetGroupInfo fills it so that a child
        /// group query can walk from its parent up to the root and add one condition per ancestor.
        /// </summary>
        [NonSerialized()]        
        [NotUndoable()]
        private List<DevExpress.Data.ListSourceGroupInfo> _groups;
        /// <summary>
        /// Grid sort order. When non-empty it replaces the fixed sort clause in
        /// GetSortSpecification, and its entries, in order, also define the group levels used by
        /// GetGroupInfo.
        /// </summary>
        [NonSerialized()]
        [NotUndoable()]
        private List<ServerModeOrderDescriptor> _sortInfo;
        /// <summary>
        /// Group summary descriptors stored by Apply. Apply uses only whether this field is null
        /// when deciding on a reset.
        /// </summary>
        [NonSerialized()]
        [NotUndoable()]
        private ICollection<ServerModeSummaryDescriptor> _summaryInfo;
        /// <summary>
        /// Total summary descriptors stored by Apply. GetTotalSummary computes one value for each
        /// entry.
        /// </summary>
        [NonSerialized()]
        [NotUndoable()]
        private ICollection<ServerModeSummaryDescriptor> _totalSummaryInfo;
        /// <summary>
        /// Grid filter expression. ParseCombinedCriteria turns it into SQL text with its own
        /// parameters.
        /// </summary>
        private CriteriaOperator criteriaOperator;
        /// <summary>
        /// Parameters for _Filter. The fixed criteria parameters come first, followed by the values
        /// produced from the grid filter.
        /// </summary>
        private object[] _FilterParameters;
        /// <summary>
        /// True while InternalSave runs. IParent.ApplyEditChild checks it so that a child
        /// committing edits during a save does not start a second save.
        /// </summary>
        private bool _activelySaving;
        /// <summary>
        /// Cached Reset event arguments, reached through the resetEvent property.
        /// </summary>
        [NonSerialized()] 
        private ListChangedEventArgs _resetEvent;
        // used only for non-serializable handlers, ignored if this class is not serializable and the 2nd event is used, always ignored otherwise
        [NonSerialized()]
        [NotUndoable()]
        private ListChangedEventHandler _nonSerializableListChangedHandlers;
        //used for serializable handlers when this class is serializable
        [NotUndoable()]
        private ListChangedEventHandler _serializableListChangedHandlers;
        /// <summary>
        /// Browsable property descriptors of T. The field is static, so all lists of the same T
        /// share it; CachedProperties or GetItemProperties fill it on first use.
        /// </summary>
        private static PropertyDescriptorCollection _properties;
        /// <summary>
        /// When false, OnListChanged calls no handlers. It starts false and is switched on in the
        /// finally block of DataPortal_Fetch; the save and invalidation paths turn it off
        /// temporarily and restore it.
        /// </summary>
        private bool _raiseListChangedEvents;
        /// <summary>
        /// When true, DoListChanged discards cached pages instead of notifying, and
        /// SupportsChangeNotification reports false.
        /// </summary>
        private bool _suspendListChangedEvents;

        public bool RaiseListChangedEvents
        {
            get { return _raiseListChangedEvents; }
            set { _raiseListChangedEvents = value; }
        }

        public bool SuspendListChangedEvents
        {
            get { return _suspendListChangedEvents; }
            set { _suspendListChangedEvents = value; }
        }

        /// <summary>
        /// Called by dataportal to retrieve the data.
        /// </summary>
        /// <param name="criteria">Implementation specific search criteria.</param>
        protected virtual void DataPortal_Fetch(object criteria)
        {
            // Only ObjectQueryCriteria is accepted and any other type throws. Either way the
            // finally block turns list-changed events on.
            try
            {
                if (criteria is ObjectQueryCriteria)
                {
                    // Suppress list-changed event notification
                    RaiseListChangedEvents = false;

                    // The database provider behind DatabaseKey decides the paging mode before any
                    // data is read.
                    TransactionContext aContext = TransactionContext.GetTransactionContext(DatabaseKey);
                    
                    // Access databases, OLE DB providers and keys that are not pageable use restricted paging
                    if (aContext.IsAccessDatabase() || aContext.Provider == Wilson.ORMapper.Provider.OleDb || !IsKeyPageable())
                    {
                        // Restricted mode serves the list as a single page of at most
                        // MAXRESTRICTEDPAGE rows, so no key-based page boundaries are needed.
                        PagingMode = PagingModeType.restricted;
                    }
                    else
                    {
                        // we're fine paging the data as usual
                        PagingMode = PagingModeType.full;
                    }

                    // Wraps the criteria in this list's Criteria type, which copies the where and
                    // sort clauses and the page settings and shares the same parameter array.
                    _fixedCriteria = new Criteria((ObjectQueryCriteria)criteria);
                    
                    // Builds _Filter and _FilterParameters before the first count or page read,
                    // because both depend on them.
                    ParseCombinedCriteria();

                    // The table names for the aggregate queries come from the ORM mapping of T.
                    Commands cmds = WORMapperBusinessBase<T>.DefaultObjectSpace.Context.Mappings.Commands(typeof(T));
                    _fromTables = cmds.GetTableNames();

                    // No rows are read here. Count and pages load lazily on first access.
                    return;
                }
                else
                {
                    throw new ArgumentException("Unsupported criteria type" + criteria.GetType());
                }
            }
            finally
            {
                // Restore list-changed event notification
                RaiseListChangedEvents = true;
            }
        }

        /// <summary>
        /// Asks DataHelper whether T's key can drive paging; false switches DataPortal_Fetch to
        /// restricted mode.
        /// </summary>
        private bool IsKeyPageable()
        {
            return DataHelper.IsKeyPageable(typeof(T), WORMapperBusinessBase<T>.EntityMap);
        }

        private bool IsOracle()
        {
            return DatabaseHelper.GetProvider(DatabaseKey).IsOracleProvider;
        }

        /// <summary>
        /// Overridable hooks that IDataPortalTarget forwards to around data portal operations; all
        /// three are empty by default.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        protected virtual void DataPortal_OnDataPortalInvoke(DataPortalEventArgs e)
        {
        }

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        protected virtual void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
        }

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        protected virtual void DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex)
        {
        }

        /// <summary>
        /// Saves any new or updated items in this page
        /// </summary>
        /// <param name="item">item to be saved</param>
        public T SaveItem(T item)
        {
            // Only types mapped to a table can be saved. For other types a clean item is returned
            // unchanged and a dirty one throws.
            if (Updateable)
            {
                int index;
                // When the key property itself was edited, IndexOf would search for the new key
                // value, which neither the loaded pages nor the key map hold yet, so the row is
                // found by object identity instead.
                if (ObjectKeyChanged(item))
                {
                    // Find it in the current cache to get its index.  This is much faster than SaveItem(GetRowIndexByKey(item.PrimaryKeyValue))
                    index = GetRowIndexByObjectReference(item);
                }
                else
                {
                    index = IndexOf(item);
                }

                // An index of -1 (not found) makes SaveItem(int) skip the save and return null.
                return this.SaveItem(index);
            }
            else if (item.IsDirty)
            {
                throw new InvalidOperationException(string.Format("Object of type {0} is not updateable", typeof(T).Name));
            }

            return item;
        }

        /// <summary>
        /// Scans every loaded page for this exact instance and converts the position into an
        /// absolute row, e.g. position 7 of page 3 with PageSize 100 gives (3 - 1) * 100 + 7 = 207.
        /// It returns -1 when the instance is not in any loaded page.
        /// </summary>
        private int GetRowIndexByObjectReference(object obj)
        {
            int nIndex = -1;
            if (_LookupCache != null)
            {
                foreach (ObjectSet os in _LookupCache.Values)
                {
                    for (int i = 0; i < os.Count; i++)
                    {
                        if (Object.ReferenceEquals(obj, os[i]))
                        {
                            nIndex = (os.PageIndex - 1) * PageSize + i;
                            break;
                        }
                    }
                }
            }
            return nIndex;
        }

        /// <summary>
        /// Saves any new or updated object in this page
        /// </summary>
        /// <param name="index">Row Index of object to be saved</param>
        /// <returns>Refreshed, saved business object</returns>
        public virtual T SaveItem(int index)
        {
            // Save errors go to SaveErrorEventProxy subscribers when there are any. They choose
            // whether to rethrow, to reload the row from the database, or to carry on with the row
            // as it is.
            try
            {
                if (index >= 0)
                {
                    this.SaveItemCore(index);
                }
            }
            catch (Exception ex)
            {
                // This handling is here to give SubList the opportunity to handle errors
                if (SaveErrorEventProxy.HasEvents)
                {
                    // The failing row is read again through the indexer so that it can be passed
                    // to the handlers.
                    SaveErrorEventProxy.SaveErrorEventArgs args = new SaveErrorEventProxy.SaveErrorEventArgs((BusinessBase)this[index], ex);
                    SaveErrorEventProxy.Invoke(this, args);
                    if (args.ExceptionAction == SaveErrorEventProxy.Action.Throw)
                    {
                        throw;
                    }
                    else
                    {
                        if (args.ExceptionAction == SaveErrorEventProxy.Action.Reload)
                        {
                            // A failing reload is ignored, so the handler's choice not to throw
                            // stands.
                            try
                            {
                                // Refresh it from the database
                                this[index] = (T)(this[index].Refresh());
                            }
                            catch (Exception)
                            {
                                // Ignore it.
                            }
                        }
                    }
                }
                else
                {
                    throw;
                }
            }

            // The item returned is read through the indexer, so after a successful save it is the
            // saved object that InternalSave stored in the page.
            if (index >= 0)
            {
                return this[index];
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// Saves any new or updated ojbects in this page (unprotected call should not be called by
        /// anything outside child classes)
        /// </summary>
        /// <param name="index">Index of child all descendents</param>
        protected virtual T SaveItemCore(int index)
        {
            // Suppress list-changed event notification
            bool oldRaisingEvents = RaiseListChangedEvents;
            // Events stay off during the save, so changes the save makes to the item raise no
            // per-item notifications; InternalSave restores the earlier setting in its finally
            // block.
            RaiseListChangedEvents = false;
            // Stops IParent.ApplyEditChild from saving the same child again while this save runs;
            // InternalSave clears it.
            _activelySaving = true;
            IUndoableObject iValue = (IUndoableObject)this[index];
            this.InternalSave(index, oldRaisingEvents, iValue);

            // One ItemChanged event announces the saved row once events are back to their earlier
            // setting.
            this.DoListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));

            return this[index];
        }
        

        /// <summary>
        /// Commits all open edit levels, saves the item or a clone of it, stores the saved object
        /// at the row, and then reopens the same number of edit levels on the original item.
        /// </summary>
        private IUndoableObject InternalSave(int index, bool raisingEvents, IUndoableObject item)
        {
            T result = null; 

            // Accepts edit levels from the top down, e.g. an item at level 2 calls
            // AcceptChanges(1) and then AcceptChanges(0), leaving no open edit level before Save.
            int count = item.EditLevel;
            for (int i = 1; i <= count; i++)
            {
                item.AcceptChanges(count - i, false);
            }

            try
            {
                T newItem = (T)item;
                // With auto-cloning off, the save runs on a clone here, so an exception from Save
                // leaves the original item's state as it was.
                if (ApplicationContext.AutoCloneOnUpdate == false)
                {
                //  Create a working copy - 
                    ICloneable c = (ICloneable)newItem;
                    if (c != null)
                    {
                        newItem = (T)c.Clone();
                    }
                }
                // will set its Edit Level = 0
                result = newItem.Save();

                // Putting the saved object into the page goes through the indexer setter, which
                // moves the property-changed hook and the parent link to the new instance.
                if (index >= 0)
                {
                    this[index] = result;  //SubList no needs this
                }

                // When a clone was saved, the original item is handed the result through
                // SaveComplete.
                if (((object)newItem != (object)item) && (ApplicationContext.AutoCloneOnUpdate == false))
                {
                    ISavable item2 = item as ISavable;
                    if (item2 != null)
                    {
                        item2.SaveComplete(result); // The item has all its interrnal children set 
                    }
                }
            }
            finally
            {
                // Reopens as many edit levels on the original item as it had before, so a caller
                // that had begun edits is back at the same edit level even though the changes were
                // accepted.
                for (int i = 1; i <= count; i++)
                {
                    item.CopyState(i, false);
                }
                _activelySaving = false;
                // Restore list-changed event notification
                RaiseListChangedEvents = raisingEvents;
            }
            return result;
        }

        /// <summary>
        /// Gets a list of instances of the business type based on filter criteria.
        /// </summary>
        /// <param name="whereClause">Where clause to be used in the paged list</param>
        /// <returns>Paged Editable list of objects</returns>
        public static PagedEditableRootListBase<T> Get(string whereClause)
        {
            // An empty sort clause makes GetSortSpecification fall back to the qualified primary
            // key.
            return Get(whereClause, String.Empty);
        }

        /// <summary>
        /// Gets a list of instances of the business type based on filter and sort criteria.
        /// </summary>
        /// <param name="whereClause">Where clause to be used in the paged list</param>
        /// <param name="sortClause">Order By clause to be used in paged list</param>
        /// <returns>Paged Editable list</returns>
        public static PagedEditableRootListBase<T> Get(string whereClause, string sortClause)
        {
            // we need the PageSize, PageIndex set
            return Get(new Criteria(whereClause, sortClause));
        }

        /// <summary>
        /// The parameters are attached to the criteria and travel with it into DataPortal_Fetch.
        /// </summary>
        public static PagedEditableRootListBase<T> Get(string whereClause, string sortClause, params object[] parameters)
        {
            return Get(new Criteria(whereClause, sortClause) { Parameters = parameters });
        }

        /// <summary>
        /// Gets a list of instances of the business type based on criteria.
        /// </summary>
        /// <param name="criteria">Criteria used to retrieve the paged list</param>
        /// <returns>Paged Editable list of objects</returns>
        public static PagedEditableRootListBase<T> Get(ObjectQueryCriteria criteria)
        {
            // Runs DataPortal_Fetch on a new list. No rows are read until Count or the indexer is
            // used.
            return DataPortal.Fetch<PagedEditableRootListBase<T>>(criteria);
        }

        /// <summary>
        /// Gets the database key of type T
        /// </summary>
        protected string DatabaseKey
        {
            get
            {
                return WORMapperBusinessBase<T>.DatabaseKey;
            }
        }

        #region CSLA & DataTable Stuff

        /// <summary>
        /// Browsable properties of T from the type descriptor, computed once and kept in the static
        /// _properties.
        /// </summary>
        private PropertyDescriptorCollection CachedProperties
        {
            get
            {
                if (_properties == null)
                {
                    _properties = TypeDescriptor.GetProperties(typeof(T), new Attribute[] { new BrowsableAttribute(true) });
                }
                return _properties;
            }
        }

        /// <summary>
        /// Without list accessors, cached descriptors are reused. Otherwise a sample item (the
        /// first row, or a new child when the list is empty) is asked for its custom descriptors,
        /// which then replace the cached ones.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(System.ComponentModel.PropertyDescriptor[] listAccessors)
        {
            T innerType = default(T);
            if (listAccessors == null && _properties != null)
            {
                return _properties;
            }
            if (Count == 0)
            {
                // An empty list has no row to inspect, so a child object of T is created, with no
                // key generation, only to read its properties.
                innerType = WORMapperBusinessBase<T>.CreateChild(new WORMapperBusinessBase<T>.CreateCriteria(KeyGenerateType.none));
            }
            else
            {
                innerType = this[0];
            }
            ICustomTypeDescriptor custom = innerType as ICustomTypeDescriptor;
            if (custom != null)
            {
                _properties = custom.GetProperties(new Attribute[] { new BrowsableAttribute(true) });
            }
            else if (listAccessors != null)
            {
                // Properties of a nested list are described by the property type of the first
                // accessor.
                return Util.ListBindingHelper.GetListItemProperties(listAccessors[0].PropertyType);
            }
            else
            {
                return this.CachedProperties;
            }
            return _properties;
        }

        /// <summary>
        /// The list is named after T.
        /// </summary>
        public string GetListName(System.ComponentModel.PropertyDescriptor[] listAccessors)
        {
            return typeof(T).Name;
        }
        #endregion

        #region Fixed Criteria Stuff
        public Criteria FixedCriteria
        {
            get { return _fixedCriteria; }
            // Setting different criteria rebuilds the combined filter and resets the list, so the
            // next access recounts and reloads pages; an equal value changes nothing.
            set
            {
                if (!Equals(FixedCriteria, value))
                {
                    _fixedCriteria = (Criteria)value;
                    ParseCombinedCriteria();
                    Reset();
                }
            }
        }
        #endregion

        /// <summary>
        /// Clears all pages, keys and the count, then raises a Reset for bound controls.
        /// </summary>
        public void Reset()
        {
            InvalidateCache(true);

            //fire that the List has Changed envenly
            OnListChanged(resetEvent);
        }

        /// <summary>
        /// full reads pages of PAGESIZE rows in key-backed sort order; restricted serves one page
        /// of at most MAXRESTRICTEDPAGE rows.
        /// </summary>
        public enum PagingModeType
        {
            full,
            restricted
        }
        /// <summary>
        /// Set by DataPortal_Fetch from the database provider and whether the key is pageable.
        /// </summary>
        public PagingModeType PagingMode { get; protected set; }

        /// <summary>
        /// True only in restricted mode once Count has reached the cap, meaning the database may
        /// hold more matching rows than the list shows. It is false while the count is still
        /// unknown (-1).
        /// </summary>
        public bool IsPagingRestricted
        {
            get { return (PagingMode == PagingModeType.restricted && _internalCount >= MAXRESTRICTEDPAGE); }
        }

        /// <summary>
        /// The indexer, GetRowKey, UpdateCache and the page-to-row conversions all divide by this
        /// value.
        /// </summary>
        public int PageSize
        {
            get
            {
                if (PagingMode == PagingModeType.full)
                {
                    return PAGESIZE;
                }
                else
                {
                    return MAXRESTRICTEDPAGE;
                }
            }
        }

        /// <summary>
        /// The result is cached in _updateable: 0 means not yet computed, 1 means T implements
        /// ITableMappedClass and can be saved, and -1 means it cannot.
        /// </summary>
        private bool Updateable
        {
            get
            {
                if (_updateable == 0)
                {
                    _updateable = typeof(ITableMappedClass).IsAssignableFrom(typeof(T)) ? 1 : -1;
                }
                return _updateable == 1;
            }
        }

        /// <summary>
        /// Recovers from a failed query. It drops all pages and sets the count to 0, so Count
        /// returns 0 without querying again until something sets it back to -1.
        /// </summary>
        private void ListBroken()
        {
            // Suppress list-changed event notification
            try
            {
                RaiseListChangedEvents = false;
                InvalidateCache();
                _internalCount = 0;
            }
            finally
            {
                // Restore list-changed event notification
                RaiseListChangedEvents = true;
                // Raised in finally after events are turned back on, so the Reset is sent even if
                // invalidation threw.
                this.DoListChanged(resetEvent);
            }
        }

        /// <summary>
        /// Renders a filter expression as SQL text; the provider maps each property name to the
        /// column text used in the SQL.
        /// </summary>
        public static string GetWhereClause(CriteriaOperator O, SQLHelper.PropertyNameProvider provider)
        {
            return SQLHelper.GetWhereClause(O, provider);
        }

        public static string GetWhereClause(CriteriaOperator O)
        {
            return SQLHelper.GetWhereClause(O);
        }

        private void InvalidateCache()
        {
            InvalidateCache(false);
        }

        /// <summary>
        /// Forgets every loaded page and the key map. The count is kept unless bResetCount is true,
        /// in which case it becomes unknown and a Reset is raised.
        /// </summary>
        private void InvalidateCache(bool bResetCount)
        {
            // Passing the list itself enumerates all loaded pages through CacheEnumerator, so
            // every loaded item loses the property-changed handler. This must happen before
            // _LookupCache is replaced.
            UnHookPropertyChanged(this);
            _Cache = null;
            _LookupCache = new Dictionary<int, ObjectSet>();
            currentPageIndex = -1;
            _pageList = null;
            _KeyToRowIndexMap = null;
            if (bResetCount) _internalCount = -1;
            //DevExpress Specific
            if (bResetCount) this.DoListChanged(resetEvent);
        }

        private string GetSortDirection(ListSortDescription sort)
        {
            if (sort == null)
            {
                return string.Empty;
            }
            else
            {
                return sort.SortDirection == ListSortDirection.Ascending ? "ASC" : "DESC";
            }
        }

        /// <summary>
        /// Built on first access with capacity Count, so it may trigger a count query as well as
        /// LoadKeys. The field is assigned before LoadKeys runs because LoadKeys fills the field
        /// directly.
        /// </summary>
        private Dictionary<object, int> KeyToRowIndexMap
        {
            get
            {
                if (_KeyToRowIndexMap == null)
                {
                    _KeyToRowIndexMap = new Dictionary<object, int>(Count);
                    LoadKeys();
                }
                return _KeyToRowIndexMap;
            }
        }

        /// <summary>
        /// Loads the primary keys of the filtered and sorted list and maps each key to its row index.
        /// </summary>
        private void LoadKeys()
        {
            // Resolves the primary key property to its mapped column so that the query selects
            // that single column.
            DataColumnInfo info = DatabaseHelper.GetColumnInfo(typeof(T), PrimaryKey);
            if (info == null)
            {
                throw new ArgumentException("Cannot resolve column information for primary key " + PrimaryKey);
            }

            string primaryKeyName = GetFullyQualifiedColumnName(info);

            // Keys are read with the same combined filter and sort as the pages, so the position
            // of each key equals its row index, e.g. the third key returned maps to row 2.
            DataTable list = QueryCommandDataSetFields.Execute(GetCombinedCriteria(MAXKEYS < this.Count ? MAXKEYS : -1, 1, true), new string[] { primaryKeyName });
            int i = 0;
            try
            {
                if (list.Rows.Count > 0)
                {
                    // The key type is taken from the first row. String keys are stored as they are
                    // and any other key is stored as Int32, so lookups must pass keys of the
                    // matching type.
                    if (list.Rows[0][0].GetType() == typeof(string))
                    {
                        foreach (DataRow row in list.Rows)
                        {
                            _KeyToRowIndexMap.Add(row[0], i++);
                        }
                    }
                    else
                    {
                        foreach (DataRow row in list.Rows)
                        {
                            _KeyToRowIndexMap.Add(Convert.ToInt32(row[0]), i++);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as a duplicate key in Add, empties the list and rethrows.
                ListBroken();
                throw;
            }

        }

        /// <summary>
        /// Created on first use and set back to null by InvalidateCache.
        /// </summary>
        protected LinkedList<int> PageList
        {
            get
            {
                if (_pageList == null)
                {
                    _pageList = new LinkedList<int>();
                }
                return _pageList;
            }
        }

        /// <summary>
        /// Reads one page with the combined filter and current sort, then prepares each child:
        /// Init(false), the list as parent, and the hook that turns child edits into ItemChanged
        /// events.
        /// </summary>
        protected ObjectSet ReadPage(int pageIndex)
        {
            Criteria criteria = GetCombinedCriteria(PageSize, pageIndex);
            ObjectSet objectList = ReadPageCommand.Execute(DatabaseKey, criteria);
            foreach (T child in objectList)
            {
                child.Init(false);
                ((IEditableBusinessObject)child).SetParent(this);
                HookPropertyChanged(child);
            }

            return objectList;
        }

        /// <summary>
        /// Makes _Cache the page that holds the row, e.g. index 250 with PageSize 100 gives page 3.
        /// A loaded page is reused, otherwise the page is read and stored, and in both cases it
        /// moves to the front of PageList.
        /// </summary>
        private void UpdateCache(int index)
        {
            int pageSize = index % PageSize;
            int nSetIndex = (index / PageSize) + 1;

            // Nothing changes when the requested page is already current.
            if (nSetIndex == -1 || _Cache == null || nSetIndex != currentPageIndex)
            {
                if (_LookupCache.ContainsKey(nSetIndex))
                {
                    _Cache = _LookupCache[nSetIndex];
                    UpdateFIFOList(nSetIndex);
                }
                else
                {
                    string sort = GetSortSpecification();
                    _Cache = ReadPage(nSetIndex);
                    _LookupCache.Add(nSetIndex, _Cache);
                    UpdateFIFOList(nSetIndex);
                }
                currentPageIndex = nSetIndex;
            }
        }

        /// <summary>
        /// Moves a page to the front of PageList. A newly added page that pushes the count past
        /// PAGECOUNT evicts the last page: its items are unhooked and it is removed from
        /// _LookupCache, e.g. adding page 51 drops the page used longest ago.
        /// </summary>
        protected void UpdateFIFOList(int key)
        {
            lock (PageList)
            {
                LinkedListNode<int> node = PageList.Find(key);
                if (node != null)
                {
                    PageList.Remove(node);
                    PageList.AddFirst(node);
                }
                else
                {
                    PageList.AddFirst(key);

                    if (PageList.Count > PAGECOUNT)
                    {
                        int last = PageList.Last.Value;
                        PageList.RemoveLast();
                        lock (_LookupCache)
                        {
                            ObjectSet old;
                            if (_LookupCache.TryGetValue(last, out old))
                            {
                                UnHookPropertyChanged(old);
                            }
                            _LookupCache.Remove(last);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the ORDER BY text shared by page, key, count-free and lookup queries. Including
        /// the primary key makes the order unique, so page boundaries, key positions and row
        /// indexes agree.
        /// </summary>
        private string GetSortSpecification()
        {
            // No gouping specified
            string sort = string.Empty;
            // Without grid sorting, the fixed sort clause is used with the qualified key appended
            // unless the clause already mentions the key name, e.g. "Name" becomes
            // "Name,Customer.Id" for a type Customer with key Id.
            if (_sortInfo == null || _sortInfo.Count == 0)
            {
                if (!string.IsNullOrEmpty(this._fixedCriteria.SortClause))
                {
                    sort = this._fixedCriteria.SortClause;
                    if (!sort.ToUpperInvariant().Contains(PrimaryKey.ToUpperInvariant()))
                    {
                        sort = sort + "," + this.GetFullyQualifiedPrimaryKey();
                    }
                }
                else
                {
                    // With no sort at all this falls back to the qualified key alone, which is
                    // empty when T has no primary key.
                    sort = this.GetFullyQualifiedPrimaryKey();
                }
            }
            else
            {
                // With grid sorting, each descriptor that maps to a column adds its qualified
                // name, with DESC when descending, followed by a comma. Descriptors without a
                // column mapping are skipped.
                StringBuilder sortBuilder = new StringBuilder();
                bool bKeyUsed = false;
                string keyValue = this.GetFullyQualifiedPrimaryKey();
                foreach (ServerModeOrderDescriptor info in _sortInfo)
                {
                    string s = GetPropertyName(info.SortExpression);
                    DataColumnInfo cInfo = GetColumnInfo(s);
                    if (cInfo != null)
                    {
                        s = cInfo.ColumnName;
                        sortBuilder.Append(GetFullyQualifiedColumnName(cInfo));
                        if (info.IsDesc)
                        {
                            sortBuilder.Append(" DESC");
                        }
                        // Records whether the key column is already among the sort columns so that
                        // it is not appended again.
                        if (!bKeyUsed && (string.Compare(PrimaryKey, s, StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            bKeyUsed = true;
                        }
                        sortBuilder.Append(',');
                    }

                }
                if (!bKeyUsed && !string.IsNullOrEmpty(PrimaryKey))
                {
                    // Types implementing IExcludePrimaryKeyOnSort get the key only when no other
                    // column was added.
                    if (typeof(T).GetInterface("IExcludePrimaryKeyOnSort") != null)
                    {
                        if (sortBuilder.Length == 0)
                        {
                            sortBuilder.Append(keyValue);
                        }
                    }
                    else
                    {
                        sortBuilder.Append(keyValue);
                    }
                }
                
                sort = sortBuilder.ToString();

                // Drops the trailing comma left by the loop; at this point sort and sortBuilder
                // have the same length.
                if (sort.EndsWith(","))
                {
                    sort = sort.Remove(sortBuilder.Length - 1, 1);
                }
            }
            return sort;
        }

        #region IListServer Implementation

        public int GroupCount
        {
            get { return _groupCount; }
        }

        /// <summary>
        /// Created on first read so that Apply can compare and refill it.
        /// </summary>
        public List<ServerModeOrderDescriptor> SortInfo
        {
            get { return _sortInfo ?? (_sortInfo = new List<ServerModeOrderDescriptor>()); }
        }

        public ICollection<ServerModeSummaryDescriptor> SummaryInfo
        {
            get { return _summaryInfo; }
        }

        /// <summary>
        /// Receives the caller's whole filter, sort, grouping and summary state, and rebuilds the
        /// filter and drops the caches only when something that affects row order, grouping or
        /// membership changed.
        /// </summary>
        void IListServer.Apply(CriteriaOperator filterCriteria, ICollection<ServerModeOrderDescriptor> sortInfo, int groupCount, ICollection<ServerModeSummaryDescriptor> summaryInfo, ICollection<ServerModeSummaryDescriptor> totalSummaryInfo)
        {
            // A null sort collection is treated as no sorting.
            if (sortInfo == null)
            {
                sortInfo = new List<ServerModeOrderDescriptor>();
            }
            // A reset is needed when the group count, the filter or the number of sort entries
            // differs, or when summaries arrive for the first time. summaryInfo and
            // totalSummaryInfo are read without a null check, so callers must pass collections.
            bool resetRequired = (GroupCount != groupCount) || ((summaryInfo.Count > 0) && (this._summaryInfo == null)) || ((totalSummaryInfo.Count > 0) && (this._totalSummaryInfo == null)) || (SortInfo.Count != sortInfo.Count) || !Equals(filterCriteria, FilterCriteria);
            if (!resetRequired)
            {
                // With equal lengths, the sort entries are compared position by position for
                // direction and expression.
                int i = 0;
                foreach (ServerModeOrderDescriptor info in sortInfo)
                {
                    if ((SortInfo[i].IsDesc != info.IsDesc) || !Equals(SortInfo[i].SortExpression, info.SortExpression))
                    {
                        resetRequired = true;
                    }
                    i++;
                }
            }
            // Summaries are stored even without a reset, since they only change what
            // GetTotalSummary computes.
            this._summaryInfo = summaryInfo;
            this._totalSummaryInfo = totalSummaryInfo;
            if (resetRequired)
            {
                // The FilterCriteria setter reparses the filter, resets the count and invalidates
                // only when the filter actually changed. The lines below cover sort and grouping
                // changes.
                FilterCriteria = filterCriteria;
                // A count of 0 left by ListBroken becomes unknown again so that the next Count
                // queries. Any other count is kept, because sorting and grouping do not change how
                // many rows match.
                if (_internalCount == 0)
                {
                    _internalCount = -1;
                }
                SortInfo.Clear(); SortInfo.AddRange(sortInfo);
                _groupCount = groupCount;
                // Ancestor groups are collected afresh for the new grouping.
                _groups = new List<ListSourceGroupInfo>(_groupCount);
                try
                {
                    // Events stay off while invalidating, so the one Reset comes from the finally
                    // block.
                    RaiseListChangedEvents = false;
                    InvalidateCache();
                }
                catch (Exception)
                {
                    // If invalidation fails, the list is emptied and the error rethrown; the
                    // finally block still raises Reset.
                    ListBroken();
                    throw;
                }
                finally
                {
                    RaiseListChangedEvents = true;
                    OnListChanged(resetEvent);
                }
            }
        }

        /// <summary>
        /// Criteria for the whole list: no page size limit (-1) and page 1.
        /// </summary>
        protected Criteria GetCombinedCriteria()
        {
            return GetCombinedCriteria(-1, 1);
        }

        protected Criteria GetCombinedCriteria(int nPageSize, int nPageIndex)
        {
            return GetCombinedCriteria(nPageSize, nPageIndex, true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="nPageSize">Size of th eresulting recordset</param>
        /// <param name="nPageIndex">The starting page index to select</param>
        /// <param name="bIncludeGridFilter">bIncludeGridFilter - set to false to ignore the dynamic filtering by the
        /// user</param>
        /// <returns></returns>
        protected Criteria GetCombinedCriteria(int nPageSize, int nPageIndex, bool bIncludeGridFilter)
        {
            return GetCombinedCriteria(nPageSize, nPageIndex, bIncludeGridFilter, GetSortSpecification());
        }

        /// <summary>
        /// Assembles query criteria from the parsed combined clause and its parameters when
        /// bIncludeGridFilter is set, and otherwise from the fixed clause and fixed parameters
        /// only. The final true is passed as the skipCounts argument.
        /// </summary>
        protected Criteria GetCombinedCriteria(int nPageSize, int nPageIndex, bool bIncludeGridFilter, string sort)
        {
            string sql;
            object[] parameters;
            if (bIncludeGridFilter)
            {
                sql = _Filter;
                parameters = this._FilterParameters;
            }
            else
            {
                sql = this._fixedCriteria.WhereClause;
                parameters = this._fixedCriteria.Parameters;
            }
            return
                new Criteria(sql, sort, nPageSize, nPageIndex, true) { Parameters = parameters };
        }

        protected string GetSafeFixedCriteriaWhereClause()
        {
            return PagedEditableRootListBase<T>.GetSafeCriteriaWhereClause(this._fixedCriteria);
        }

        /// <summary>
        /// Wraps a where clause in parentheses when it contains " OR" and does not start with '(',
        /// so that appending "AND ..." keeps its meaning, e.g. "A=1 OR B=2" becomes "(A=1 OR B=2)".
        /// The test is case-sensitive.
        /// </summary>
        protected static string GetSafeCriteriaWhereClause(Criteria criteria)
        {
            string query = criteria.WhereClause;
            if (!string.IsNullOrEmpty(query))
            {
                if (query[0] != '(' && query.Contains(" OR"))
                {
                    query = "(" + query + ")";
                }
            }
            return query;
        }

        /// <summary>
        /// Combines the fixed clause with the grid filter into _Filter and merges their parameters
        /// into _FilterParameters. It has to run whenever either part changes, before counts, keys
        /// or pages are read.
        /// </summary>
        protected void ParseCombinedCriteria()
        {
            string sql = GetSafeFixedCriteriaWhereClause();
            object[] parameters = _fixedCriteria.Parameters;
            // A missing parameter array counts as zero fixed parameters.
            if (parameters == null)
            {
                parameters = new object[0];
            }
            object[] filterParameters;
            SQLHelper.PropertyNameProvider provider;
            // In upper-case search mode, string columns are wrapped in UPPER() and string filter
            // values are upper-cased below, so comparisons ignore case.
            if (SQLHelper.ForceUpperCaseSearch)
            {
                provider = new SQLHelper.PropertyNameProvider(this.GetFullyQualifiedColumnNameUPPER);
            }
            else
            {
                provider = new SQLHelper.PropertyNameProvider(this.GetFullyQualifiedColumnName);
            }
            // The converter receives the number of fixed parameters and returns the filter's own
            // values in filterParameters.
            string extendedSql = SQLHelper.SQLLegacyToStringWithParametersProcessor.ToString(this.criteriaOperator, provider, parameters.Length, out filterParameters);
            if (SQLHelper.ForceUpperCaseSearch)
            {
                for (int i = 0; i < filterParameters.Length; i++)
                {
                    if ((filterParameters[i] != null) && (filterParameters[i].GetType() == typeof(string)))
                    {
                        filterParameters[i] = ((string)filterParameters[i]).ToUpperInvariant();
                    }
                }
            }

            if (!string.IsNullOrEmpty(extendedSql))
            {
                if (!string.IsNullOrEmpty(sql))
                {
                    // Grid filter text that contains OR (in any case) after its first character is
                    // parenthesized before being ANDed onto a non-empty fixed clause.
                    if (extendedSql.IndexOf(" OR", StringComparison.OrdinalIgnoreCase) > 0)
                    {
                        extendedSql = "(" + extendedSql + ")";
                    }
                }
                SQLHelper.AppendWhereSQL(ref sql, "AND", extendedSql, new object[0]);

                // Fixed parameters come first and filter parameters after them, e.g. 2 fixed
                // values and 1 filter value give an array of 3 with the filter value at index 2.
                if (filterParameters.Length > 0)
                {
                    object[] tempParameters = new object[parameters.Length + filterParameters.Length];
                    parameters.CopyTo(tempParameters, 0);
                    filterParameters.CopyTo(tempParameters, parameters.Length);
                    parameters = tempParameters;
                }
            }
            // When the grid filter yields no SQL, _Filter is just the safe fixed clause and the
            // parameters are the fixed ones, or an empty array.
            this._Filter = sql;
            this._FilterParameters = parameters;
        }
        #endregion
        #region IListServerExtensions
        public Type DataType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Property name of T's primary key. When it is null or empty, key sorting is skipped and
        /// ObjectKeyChanged returns false.
        /// </summary>
        public static string PrimaryKey
        {
            get { return WORMapperBusinessBase<T>.PrimaryKey; }
        }

        /// <summary>
        /// True when the key property of target has been edited; always false when T declares no
        /// key.
        /// </summary>
        public static bool ObjectKeyChanged(T target)
        {
            if (!string.IsNullOrEmpty(PrimaryKey))
            {
                return target.IsDirtyProperty(WORMapperBusinessBase<T>.ResolveProperty(PrimaryKey));
            }

            return false;
        }

        #endregion

        #region IExtendedListQuery Members
        /// <summary>
        /// T's class name serves as the table qualifier in every column name this list builds.
        /// </summary>
        public string GetBaseTable()
        {
            return this.DataType.Name;
        }

        /// <summary>
        /// Set only by DataPortal_Fetch.
        /// </summary>
        public string GetTableNames()
        {
            return _fromTables;
        }
        #endregion
        #region Helper Property
        /// <summary>
        /// Turns a property name into a property operand; null or empty input gives null.
        /// </summary>
        public static CriteriaOperator ExtractExpression(string keyExpression)
        {
            if ((keyExpression == null) || (keyExpression.Length == 0))
            {
                return null;
            }
            else
            {
                return new OperandProperty(keyExpression);
            }
        }

        public static CriteriaOperator ExtractExpression(PropertyDescriptor d)
        {
            if (d == null)
            {
                return null;
            }
            return ExtractExpression(d.Name);
        }

        /// <summary>
        /// Operand for the key property. LocateByValue compares against its text to spot key
        /// lookups.
        /// </summary>
        protected CriteriaOperator KeyCriterion
        {
            get { return ExtractExpression(PrimaryKey); }
        }

        #endregion

        #region GetPropertyName
        /// <summary>
        /// Get Property Name for CriteriaOperator 
        /// </summary>
        /// <param name="expression">expression tht defines the query</param>
        /// <returns>property name for operator</returns>
        internal string GetPropertyName(CriteriaOperator expression)
        {
            // A function call such as Upper(Name) is reduced to the property in its first operand.
            // Any other expression falls back to its legacy text.
            OperandProperty propertyOperand = expression as OperandProperty;
            if ((propertyOperand is null) && (expression is FunctionOperator))
            {
                propertyOperand = ((FunctionOperator)expression).Operands[0] as OperandProperty;
            }
            if (propertyOperand is object)
            {
                return propertyOperand.PropertyName;
            }
            else
            {
                return expression.LegacyToString();
            }
        }

        /// <summary>
        /// Generae first part of sql:
        /// "select [TABLE_NAME].[COLUMN_NAME]
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        internal string GetFullyQualifiedColumnName(CriteriaOperator expression)
        {
            // Uses the same operand reduction as GetPropertyName and then maps the property to its
            // qualified column. Expressions that are not properties are used unchanged as SQL
            // text.
            OperandProperty propertyOperand = expression as OperandProperty;
            if ((propertyOperand is null) && (expression is FunctionOperator))
            {
                propertyOperand = ((FunctionOperator)expression).Operands[0] as OperandProperty;
            }
            if (propertyOperand is object)
            {
                return GetFullyQualifiedColumnName(propertyOperand.PropertyName);
            }
            else
            {
                return expression.LegacyToString();
            }
        }

        /// <summary>
        /// Throws when the property has no column mapping, so an unmapped column fails in filter,
        /// sort, group and summary queries.
        /// </summary>
        public string GetFullyQualifiedColumnName(string propertyName)
        {
            DataColumnInfo info = GetColumnInfo(propertyName);
            if (info != null)
            {
                return GetFullyQualifiedColumnName(info);
            }
            else
            {
                throw new ArgumentException("Cannot resolve column name for property " + propertyName);
            }
        }

        public string GetFullyQualifiedColumnName(PropertyDescriptor p)
        {
            return GetFullyQualifiedColumnName(p.Name);
        }

        /// <summary>
        /// Columns reached through a foreign table become ForeignTable.ForeignColumn. All others
        /// become BaseTable.Column, e.g. Customer.Name.
        /// </summary>
        private string GetFullyQualifiedColumnName(DataColumnInfo info)
        {
            if (!string.IsNullOrEmpty(info.ForeignColumnName))
            {
                return info.ForeignTableName + "." + info.ForeignColumnName;
            }
            else
            {
                return GetBaseTable() + "." + info.ColumnName;
            }
        }

        /// <summary>
        /// Empty when T has no primary key.
        /// </summary>
        private string GetFullyQualifiedPrimaryKey()
        {
            string s = string.Empty;
            if (!string.IsNullOrEmpty(PrimaryKey))
            {
                s = GetBaseTable() + "." + PrimaryKey;
            }
            return s;
        }

        /// <summary>
        /// Same mapping as GetFullyQualifiedColumnName, but string columns become
        /// UPPER(table.column) for upper-case search mode.
        /// </summary>
        public string GetFullyQualifiedColumnNameUPPER(string propertyName)
        {
            DataColumnInfo info = GetColumnInfo(propertyName);
            string s;
            if (info != null)
            {
                if (!string.IsNullOrEmpty(info.ForeignColumnName))
                {
                    s = info.ForeignTableName + "." + info.ForeignColumnName;
                }
                else
                {
                    s = GetBaseTable() + "." + info.ColumnName;
                }
                if (info.IsString)
                {
                    s = "UPPER(" + s + ")";
                }
            }
            else
            {
                throw new ArgumentException("Cannot resolve column name for property " + propertyName);
            }
            return s;
        }

        private static DataColumnInfo GetColumnInfo(PropertyDescriptor p)
        {
            // more reliable than using DatabaseHelper
            return GetColumnInfo(p.Name);
        }

        /// <summary>
        /// Gets datacolumn information based on property name (NOT column name)
        /// This gives us mapping information for a table/view schema
        /// </summary>
        /// <param name="name">Property name from the Business Object</param>
        /// <returns>DataColumnInfo object containing mapping information</returns>
        private static DataColumnInfo GetColumnInfo(string name)
        {
            // Looks up by property name in T's column mapping; null when the property is not
            // mapped.
            return DatabaseHelper.GetColumnInfoCollection(typeof(T)).FindMappedProperty(name);
        }
        #endregion
        #region IList members 
        // all in PagedEditableRootBase are mandatory
        // protected or virtual, derived members must be equal or less visible                
        object IList.this[int index]
        {
            get 
            {
                return this[index];
            }
            set
            {
                // The value is cast to T, so a value of any other type throws
                // InvalidCastException.
                this[index] = (T)value;
            }
        }

        /// <summary>
        /// The item must be a T; see IndexOf for how the row is found.
        /// </summary>
        int IList.IndexOf(Object item)
        {
            return this.IndexOf((T)item);
        }

        /// <summary>
        /// Gets index for object in the current cache
        /// </summary>
        /// <remarks>This is not efficient at all, use GetRowIndexFromCache(object item) or
        /// GetRowIndexByObjectReference(object item)</remarks>
        /// <param name="item"></param>
        /// <returns></returns>
        public int IndexOf(T item)
        {
            // Looks the key up in the loaded pages first, then in the full key map, which loads
            // every key of the list on first use.
            return ((IListServer)this).GetRowIndexByKey(item.GetPrimaryKeyValue());
        }

        /// <summary>
        /// Indexer
        /// </summary>
        /// <param name="index">Overall index value </param>
        /// <returns>The object at that index value</returns>
        public T this[int index]
        {
            get
            {
                // Position within the page, e.g. index 250 with PageSize 100 is row 50 of page 3.
                int rowNumber = index % PageSize;
                try
                {
                    // Loads or switches to the page; any failure empties the list through
                    // ListBroken and rethrows.
                    UpdateCache(index);
                }
                catch (Exception)
                {
                    ListBroken();
                    throw;
                }

                // Past the end of a short last page the getter returns null instead of throwing.
                if (_Cache == null || rowNumber >= _Cache.Count)
                {
                    return default(T);
                }
                else
                {
                    return (T)_Cache[rowNumber];
                }
            }
            set
            {
                int nIndex = index % PageSize;
                // Reading through the getter also makes the row's page current, so _Cache is the
                // page that the lines below change.
                T oldValue = this[index];
                T newValue = value;
                // Assigning the same instance does nothing.
                if (!ReferenceEquals(oldValue, newValue)) // used to disable setting the entire collection
                {
                    // Un-Hook the PropertyChanged event
                    UnHookPropertyChanged(oldValue);
                    ((IEditableBusinessObject)value).SetParent(this);
                    // Replace on the cache    
                    HookPropertyChanged(newValue);

                    // When the key changed, the page's Replace receives both the old and the new
                    // key along with the new object. Otherwise the slot is overwritten in place.
                    if (!Equals(oldValue.GetPrimaryKeyValue(), newValue.GetPrimaryKeyValue()))
                    {
                        _Cache.Replace(oldValue.GetPrimaryKeyValue(), newValue.GetPrimaryKeyValue(), newValue);
                    }
                    else
                    {
                        _Cache[nIndex] = newValue;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the count of all records in this collection 
        /// prior to paging based on filter.
        /// </summary>
        public int Count
        {
            get
            {
                // Counted once with the combined criteria and cached until set back to -1. In
                // restricted mode the count is capped at MAXRESTRICTEDPAGE, and any error gives 0.
                if (_internalCount == -1)
                {
                    try
                    {
                        _internalCount = WORMapperBusinessBase<T>.Count(GetCombinedCriteria());
                        if (PagingMode == PagingModeType.restricted && _internalCount > MAXRESTRICTEDPAGE)
                        {
                            _internalCount = MAXRESTRICTEDPAGE;
                        }
                    }
                    catch
                    {
                        _internalCount = 0;
                    }
                }
                return _internalCount;
            }
        }
        #endregion
        #region IListServer Members

        /// <summary>
        /// Page last made current by the indexer or GetRowKey.
        /// </summary>
        public ObjectSet Cache
        {
            get { return _Cache; }
        }

        public CriteriaOperator FilterCriteria
        {
            get { return criteriaOperator; }
            // A new grid filter resets the count, rebuilds _Filter and drops all pages and keys,
            // raising Reset. An equal filter changes nothing.
            set
            {
                if (!Equals(criteriaOperator, value))
                {
                    criteriaOperator = value;
                    _internalCount = -1;
                    ParseCombinedCriteria();
                    InvalidateCache(true);
                }
            }
        }

        int IListServer.FindIncremental(CriteriaOperator expression, string value, int startIndex, bool searchUp, bool ignoreStartRow, bool allowLoop)
        {
            // Ignores value, start row, direction and looping. It finds the first row matching
            // expression under the current filter and sort and returns its row index.
            return ((IListServer)this).GetRowIndexByKey(FindKeyByCriteriaOperator(expression));
        }

        /// <summary>
        /// Fetches the first object matching the fixed clause AND the grid filter AND the given
        /// condition, in the list's sort order, and returns its key. It returns null when nothing
        /// matches, and any error also gives null.
        /// </summary>
        private object FindKeyByCriteriaOperator(CriteriaOperator filterCriteria)
        {
            T result= default(T);
            try
            {
                string sort = GetSortSpecification();

                // The & operator joins the grid filter and the search condition into one
                // expression before it is rendered with qualified column names.
                string filter = GetWhereClause(criteriaOperator & filterCriteria, new SQLHelper.PropertyNameProvider(GetFullyQualifiedColumnName));

                string sql = GetSafeFixedCriteriaWhereClause();
                if (!string.IsNullOrEmpty(filter))
                {
                    SQLHelper.AppendWhereSQL(ref sql, "AND", filter);
                }

                result = WORMapperBusinessBase<T>.GetFirst(sql, sort, _fixedCriteria.Parameters);
            }
            catch
            {
            }
            if (result != null)
            {
                return result.GetPrimaryKeyValue();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the groups one level below parentGroup (the top level when null), each with its
        /// value and row count. A GROUP BY query on that level's sort column is limited to the
        /// values of all ancestor groups.
        /// </summary>
        List<DevExpress.Data.ListSourceGroupInfo> IListServer.GetGroupInfo(DevExpress.Data.ListSourceGroupInfo parentGroup)
        {
            List<DevExpress.Data.ListSourceGroupInfo> result = new List<DevExpress.Data.ListSourceGroupInfo>();
            int level = (parentGroup == null) ? 0 : ((DevExpress.Data.ListSourceGroupInfo)parentGroup).Level + 1;
            // Remembers parentGroup at its level so that deeper calls can walk back to the root
            // through _groups.
            if (parentGroup != null)
            {
                if (_groups.Count <= ((DevExpress.Data.ListSourceGroupInfo)parentGroup).Level)
                {
                    _groups.Add(parentGroup);
                }
                else
                {
                    _groups[((DevExpress.Data.ListSourceGroupInfo)parentGroup).Level] = parentGroup;
                }
            }
            // Levels follow SortInfo order. A level past the last sort entry has no subgroups and
            // returns an empty list.
            if (level < _sortInfo.Count)
            {
                CriteriaOperator sortExpression = _sortInfo[level].SortExpression;
                string sql = GetFullyQualifiedColumnName(sortExpression);

                Criteria criteria = GetCombinedCriteria();
                string conditionalWhereClause = GetSafeCriteriaWhereClause(criteria);
                // Adds one condition per ancestor, e.g. a request under City = 'Paris' whose
                // parent is Country = 'FR' appends both equalities. A null or DBNull group value
                // becomes IS NULL instead.
                while (parentGroup != null)
                {
                    if ((parentGroup.GroupValue == null) || (parentGroup.GroupValue == DBNull.Value))
                    {
                        SQLHelper.AppendWhereSQL(ref conditionalWhereClause, "AND", "{0} IS NULL", new object[] { GetFullyQualifiedColumnName(_sortInfo[parentGroup.Level].SortExpression) });
                    }
                    else
                    {
                        // The group value is escaped by QueryHelper.FormatEscape and written into
                        // the SQL text rather than passed as a parameter.
                        SQLHelper.AppendWhereSQL(ref conditionalWhereClause, "AND", "{0} = {1}", new object[] { GetFullyQualifiedColumnName(_sortInfo[parentGroup.Level].SortExpression), QueryHelper.FormatEscape(parentGroup.GroupValue) });
                    }
                    int parentLevel = parentGroup.Level - 1;
                    if (parentLevel >= 0)
                    {
                        parentGroup = _groups[parentLevel];
                    }
                    else
                    {
                        parentGroup = null;
                    }
                }
                // Selects the column and COUNT(*) grouped by that column, sorted in the level's
                // direction, limited to MAXGROUPS rows and using the combined filter's parameters.
                DataTable list = QueryCommandDataSetFields.Execute(new Criteria(conditionalWhereClause, sql + " " + (_sortInfo[level].IsDesc ? "DESC" : "ASC"), MAXGROUPS, 1) { GroupClause = sql, Parameters = criteria.Parameters }, new string[] { sql, "COUNT(*)" });
                int rowcount = 0;
                int overallcount = 0;
                foreach (DataRow row in list.Rows)
                {
                    DevExpress.Data.ListSourceGroupInfo sliderGroupInfo = new DevExpress.Data.ListSourceGroupInfo();
                    sliderGroupInfo.GroupValue = row[0];
                    sliderGroupInfo.Level = level;
                    sliderGroupInfo.ChildDataRowCount = Convert.ToInt32(row[1]);
                    result.Add(sliderGroupInfo);
                    rowcount++;
                    overallcount += sliderGroupInfo.ChildDataRowCount;
                }
                // if more than MAXGROUPS, create a grouping for all the rest
                if ((result.Count == MAXGROUPS) && (level == 0))
                {
                    DevExpress.Data.ListSourceGroupInfo sliderGroupInfo = new DevExpress.Data.ListSourceGroupInfo();
                    sliderGroupInfo.GroupValue = null;
                    sliderGroupInfo.Level = level;
                    sliderGroupInfo.ChildDataRowCount = this.Count - overallcount;
                    result.Add(sliderGroupInfo);
                }
            }
            return result;
        }

        /// <summary>
        /// Default index locator
        /// </summary>
        /// <param name="key">key value</param>
        /// <returns>Recordset index for key</returns>
        int IListServer.GetRowIndexByKey(object key)
        {
            // Returns the absolute row index of key, or -1 when the key is in neither the loaded
            // pages nor the key map.
            int result = GetRowIndexFromPageCacheByKey(key); // look up the cache first -- much faster

            // in case there is a cache miss -> search in whole list 
            if (result < 0)
            {
                // On a miss in the loaded pages, the full key map is consulted and loaded on first
                // use. The key must have the type LoadKeys stored (string or Int32).
                if (!KeyToRowIndexMap.TryGetValue(key, out result))
                {
                    result = -1;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Checks the current page first, then the other loaded pages, and stops at the first page
        /// that holds the key.
        /// </summary>
        private int GetRowIndexFromPageCacheByKey(object key)
        {
            // The key is almost always in _Cache, but not always, so saving the extra few checks is worth it
            int result = GetRowIndexFromPageCacheByKey(_Cache, key);

            if (result < 0)
            {
                foreach (ObjectSet page in _LookupCache.Values)
                {
                    // Skip the current page
                    if (!ReferenceEquals(page, _Cache))
                    {
                        result = GetRowIndexFromPageCacheByKey(page, key);
                    }

                    // Exit when found
                    if (result >= 0)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Converts a position in a page into an absolute row, e.g. position 4 of page 2 with
        /// PageSize 100 gives 104. It gives -1 for a null page or a missing key.
        /// </summary>
        private int GetRowIndexFromPageCacheByKey(ObjectSet page, object key)
        {
            int result = (page == null) ? -1 : page.IndexOfKey(key);

            if (result >= 0)
            {
                result += ((page.PageIndex - 1) * PageSize);
            }
            return result;
        }

        object IListServer.GetRowKey(int index)
        {
            // Same page arithmetic and failure handling as the indexer, returning the row's key,
            // or null past the end of the last page.
            int nRowIndex = index % PageSize;
            try
            {
                UpdateCache(index);
            }
            catch (Exception)
            {
                ListBroken();
                throw;
            }

            if (_Cache == null || nRowIndex >= _Cache.Count)
                return null;
            else
                return ((T)_Cache[nRowIndex]).GetPrimaryKeyValue();
        }

        #region Summary Calculations

        /// <summary>
        /// Maps the aggregate to a SQL function. Count is answered from the list count without a
        /// query, and any other aggregate gives null.
        /// </summary>
        private object CalculateTotalSummary(ServerModeSummaryDescriptor item)
        {
            object result = null;
            string function = string.Empty;
            bool bCoerce = true;
            switch (item.SummaryType)
            {
                case Aggregate.Min:
                    function = "MIN";
                    break;
                case Aggregate.Max:
                    function = "MAX";
                    break;
                case Aggregate.Avg:
                    // Averages keep the database result type instead of being converted to the
                    // property type.
                    bCoerce = false;
                    function = "AVG";
                    break;
                case Aggregate.Sum:
                    function = "SUM";
                    break;
                case Aggregate.Count:
                    return this.Count;
                default:
                    break;
            }
            if (!string.IsNullOrEmpty(function))
            {
                result = CalculateTotalSummary(item.SummaryExpression, function, bCoerce);
            }
            return result;
        }

        /// <summary>
        /// Runs SELECT function(column) over the mapped tables with the combined where clause and
        /// parameters, e.g. SELECT SUM(Order.Total) FROM ... WHERE ..., and converts the result to
        /// the property type when bCoerce is set.
        /// </summary>
        private object CalculateTotalSummary(CriteriaOperator descriptor, string function, bool bCoerce)
        {
            string column = GetFullyQualifiedColumnName(descriptor);
            Criteria criteria = GetCombinedCriteria();
            string sql;
            if (!string.IsNullOrEmpty(criteria.WhereClause))
            {
                sql = string.Format("SELECT {0}({1}) FROM {2} WHERE {3}", function, column, GetTableNames(), criteria.WhereClause);
            }
            else
            {
                sql = string.Format("SELECT {0}({1}) FROM {2}", function, column, GetTableNames());
            }
            object result = null;
            try
            {
                result = SQLCommandScalarParams<T>.Execute(sql, WORMapperBusinessBase<T>.DatabaseKey, criteria.Parameters);
                if (bCoerce)
                {
                    result = CoerceValue(GetPropertyDescriptor(descriptor), result);
                }
            }
            catch (SqlException)
            {
            }
            catch (DataPortalException ex)
            {
                // SQL errors, whether thrown directly or wrapped in a DataPortalException, leave
                // the summary null. Other portal errors are rethrown.
                if (!(ex.BusinessException is SqlException))
                {
                    throw;
                }
            }
            return result;
        }

        #endregion

        object[] IListServer.GetUniqueColumnValues(CriteriaOperator descriptor, int maxCount, CriteriaOperator filter, bool includeFilteredOut)
        {
            // Returns the distinct values of one column, at most maxCount of them (MAXUNIQUEVALUES
            // when negative), sorted by that column. With includeFilteredOut only the fixed clause
            // applies, so values hidden by the grid filter are listed too.
            string columnName = GetFullyQualifiedColumnName(descriptor);
            if (maxCount < 0)
            {
                maxCount = MAXUNIQUEVALUES;
            }
            DataTable list = QueryCommandDataSetFields.Execute(GetCombinedCriteria(maxCount, 1, !includeFilteredOut, columnName), new string[] { "DISTINCT " + columnName });
            try
            {
                // Values are converted to the property type and date-times are reduced to whole
                // days.
                return ExtractObjectsArray(descriptor, list, true);
            }
            catch (Exception)
            {
                ListBroken();
                throw;
            }
           
        }
        private object[] ExtractObjectsArray(CriteriaOperator p, DataTable selected, bool roundDataTime)
        {
            return ExtractObjectsArray(GetPropertyDescriptor(p), selected, roundDataTime);
        }

        private object[] ExtractObjectsArray(PropertyDescriptor p, DataTable selected, bool roundDataTime)
        {
            // An empty result gives an empty array.
            if (selected.Rows.Count == 0)
            {
                return new object[0];
            }
            ArrayList result = new ArrayList(selected.Rows.Count);

            // For DateTime properties, each value is cut to its date and a repeat of the previous
            // date is skipped, so two times on the same day give one entry. This merges only
            // neighbours, which works because the query sorts by the column.
            if (roundDataTime && (p.PropertyType == typeof(DateTime) || p.PropertyType == typeof(DateTime?)))
            {
                DateTime? lastDate = null;
                foreach (DataRow row in selected.Rows)
                {
                    DateTime? o = row[0] as DateTime?;
                    if (o != null)
                    {
                        DateTime date = (o.Value).Date;
                        if (date != lastDate)
                        {
                            lastDate = new DateTime?(date);
                            result.Add(lastDate);
                        }
                    }
                }
            }
            else
            {
                // Other columns are converted to the property type, and nulls, DBNull and values
                // that fail conversion are left out.
                foreach (DataRow row in selected.Rows)
                {
                    object o = row[0];

                    o = CoerceValue(p, o);
                    if (o != null)
                    {
                        result.Add(o);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// DBNull becomes null. Otherwise the property's type converter is used when it accepts the
        /// value's type, falling back to Utilities.CoerceValue, and a failed fallback gives null.
        /// </summary>
        private static object CoerceValue(PropertyDescriptor descriptor, object o)
        {
            if (o == DBNull.Value)
            {
                o = null;
            }
            else if (descriptor.Converter.CanConvertFrom(o.GetType()))
            {
                o = descriptor.Converter.ConvertFrom(o);
            }
            else
            {
                try
                {
                    o = Utilities.CoerceValue(descriptor.PropertyType, o.GetType(), o, o);
                }
                catch (Exception)
                {
                    o = null;
                }
            }
            return o;
        }
        #endregion
        #region IBindingList Members

        /// <summary>
        /// One Reset argument object, created on first use and reused for every reset notification.
        /// </summary>
        private ListChangedEventArgs resetEvent
        {
            get
            {
                if (_resetEvent == null)
                {
                    _resetEvent = new ListChangedEventArgs(ListChangedType.Reset, -1);
                }
                return _resetEvent;
            }
        }

        /// <summary>
        /// Subscribes Child_PropertyChanged on each item so that edits become ItemChanged events.
        /// </summary>
        private void HookPropertyChanged(IList list)
        {
            foreach (IEditableBusinessObject child in list)
            {
                HookPropertyChanged(child);
            }
        }

        private void HookPropertyChanged(IEditableBusinessObject child)
        {
            INotifyPropertyChanged c = child as INotifyPropertyChanged;
            if (c != null)
            {
                c.PropertyChanged += Child_PropertyChanged;
            }
        }

        /// <summary>
        /// Used for evicted pages and on invalidation, so dropped objects no longer raise events
        /// for this list.
        /// </summary>
        private void UnHookPropertyChanged(IList list)
        {
            foreach (IEditableBusinessObject child in list)
            {
                UnHookPropertyChanged(child);
            }
        }

        private void UnHookPropertyChanged(IEditableBusinessObject child)
        {
            INotifyPropertyChanged c = child as INotifyPropertyChanged;
            if (c != null)
            {
                c.PropertyChanged -= Child_PropertyChanged;
            }
        }

        public void AddIndex(PropertyDescriptor property)
        {
        }

        /// <summary>
        /// Rows cannot be added through binding; AllowNew is false.
        /// </summary>
        public object AddNew()
        {
            throw new NotSupportedException();
        }

        public bool AllowEdit
        {
            get { return _allowEdit; }
            set { _allowEdit = value; }
        }

        public bool AllowNew
        {
            get { return false; }
        }

        public bool AllowRemove
        {
            get { return _allowRemove; }
            set { _allowRemove = value; }
        }

        /// <summary>
        /// Sorting goes through IListServer.Apply, so the binding sort members throw.
        /// </summary>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new NotSupportedException();
        }

        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotImplementedException();
        }

        public bool IsSorted
        {
            get { return true; }
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
        }

        public void RemoveSort()
        {
            throw new NotSupportedException();
        }

        public ListSortDirection SortDirection
        {
            get { throw new NotSupportedException(); }
        }

        public PropertyDescriptor SortProperty
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Tied to SuspendListChangedEvents, so suspending events also tells bound controls that no
        /// change notification is offered.
        /// </summary>
        public bool SupportsChangeNotification
        {
            get { return !SuspendListChangedEvents; }
        }


        public bool SupportsSearching
        {
            get { return false; }
        }

        public bool SupportsSorting
        {
            get { return false; }
        }

        /// <summary>
        /// Occurs when the list changes or an item in the list changes.
        /// </summary>
        public event ListChangedEventHandler ListChanged
        {
            add
            {
                // Handlers whose method is public and either static or declared on a serializable
                // type go to the serialized field; all others go to the non-serialized one. Remove
                // applies the same test so that it finds the same field.
                if (value.Method.IsPublic && (value.Method.DeclaringType.IsSerializable || value.Method.IsStatic))
                {
                    _serializableListChangedHandlers += value;
                }
                else
                {
                    _nonSerializableListChangedHandlers += value;
                }
            }
            remove
            {
                if ((value.Method.IsPublic && (value.Method.DeclaringType.IsSerializable || value.Method.IsStatic)))
                {
                    _serializableListChangedHandlers -= value;
                }
                else
                {
                    _nonSerializableListChangedHandlers -= value;
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="ListChanged"/> event.
        /// </summary>
        /// <param name="args">Arguments to the event.</param>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        protected virtual void OnListChanged(ListChangedEventArgs args)
        {
            // Calls the non-serializable handlers first, then the serializable ones. Nothing is
            // raised while RaiseListChangedEvents is false.
            if (RaiseListChangedEvents)
            {
                if (_nonSerializableListChangedHandlers != null)
                    _nonSerializableListChangedHandlers(this, args);

                if (_serializableListChangedHandlers != null)
                    _serializableListChangedHandlers(this, args);
            }
        }

        /// <summary>
        /// While events are suspended, the cached pages are discarded instead of notifying (the
        /// count is kept), so the next read comes from the database.
        /// </summary>
        protected void DoListChanged(ListChangedEventArgs args)
        {
            if (!SuspendListChangedEvents)
            {
                OnListChanged(args);
            }
            else
            {
                InvalidateCache(false);
            }

        }

        #endregion

        #region IList<T> Members

        public int Add(object value)
        {
            throw new System.NotSupportedException();
        }

        public void Clear()
        {
            // Drops cached pages and keys only. No rows are deleted and the count is kept.
            InvalidateCache();
        }

        public bool Contains(object value)
        {
            // Values that are not of type T are never contained. T values are looked up by key as
            // in IndexOf.
            bool result = false;
            if (value is T)
            {
                result = ((IList)this).IndexOf(value) >= 0;
            }
            return result;
        }

        public void Insert(int index, object value)
        {
            throw new System.NotSupportedException();
        }

        public bool IsFixedSize
        {
            // Because AllowNew is always false, this is the inverse of AllowRemove.
            get { return !(AllowNew || AllowRemove); }
        }

        public bool IsReadOnly
        {
            get { return !AllowEdit; }
        }
        public void Remove(object value)
        {
            // Finds the row by object identity among loaded pages only; an object that is not
            // loaded is ignored.
            int index = GetRowIndexByObjectReference(value);
            if (index >= 0)
            {
                RemoveAt(index);
            }
        }

        /// <summary>
        /// Removes element at index
        /// </summary>
        /// <param name="index">index of element to be removed</param>
        public void RemoveAt(int index)
        {
            T child = this[index];
            // Stored rows are marked deleted and saved through SaveItem, which sends the delete to
            // the database. Rows still marked new are not sent.
            if (!child.IsNew)
            {
                child.Delete();
                this.SaveItem(index);
            }
            INotifyPropertyChanged n = child as INotifyPropertyChanged;
            if (n != null)
            {
                n.PropertyChanged -= Child_PropertyChanged;
            }
            // Drops all pages and recounts on next access, since every later row moves up by one.
            InvalidateCache();
            _internalCount = -1;
            DoListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }
        #endregion
        #region IList<T> Members

        void IList<T>.Insert(int index, T item)
        {
            throw new System.NotSupportedException();
        }
        #endregion
        #region ICollection<T> Members

        void ICollection<T>.Add(T item) { throw new System.NotSupportedException(); }
        /// <summary>
        /// Same lookup as Remove(object), but reports whether a row was found and removed.
        /// </summary>
        bool ICollection<T>.Remove(T item)
        {
            int index = GetRowIndexByObjectReference(item);
            if (index >= 0)
            {
                this.RemoveAt(index);
                return true;
            }
            return false;
        }

        void ICollection<T>.CopyTo(T[] array, int arrayIndex)
        {
            throw new System.NotSupportedException();
        }

        bool ICollection<T>.Contains(T item)
        {
            // Looks in loaded pages only, so a row whose page is not loaded reports false.
            return GetRowIndexFromCache(item) >= 0;
        }
        #endregion
        #region IEnumerable Members
        /// <summary>
        /// Copies the rows of this list into the array, starting at index. Rows are read through
        /// the indexer, so pages are loaded as needed.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            // Count is queried at most once and cached, so reading it on each pass does not repeat
            // the query.
            for (int i = 0; i < Count; i++)
            {
                array.SetValue(this[i], index);
                index++;
            }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        /// <summary>
        /// Enumerates only the pages already loaded, in the dictionary's order rather than row
        /// order, and not the whole list.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new CacheEnumerator(this);
        }

        /// <summary>
        /// Walks a snapshot of the loaded pages item by item. When a page is used up it moves to
        /// the next page, and it reports false once all pages are done.
        /// </summary>
        private class CacheEnumerator : IEnumerator<T>
        {
            private List<ObjectSet> _list;
            private ObjectSet _currentPage = null;
            private int _index = 0;
            private int _pageIndex = 0;

            public CacheEnumerator(PagedEditableRootListBase<T> list)
            {
                // Copies the page references so that later cache changes do not alter which pages
                // are walked; items within a page are still read live.
                _list = new List<ObjectSet>(list._LookupCache.Values);
                this.Reset();
            }
            #region IEnumerator<T> Members

            public T Current
            {
                get { return (T)_currentPage[_index]; }
            }

            #endregion
            #region IEnumerator Members

            object IEnumerator.Current
            {
                get { return _currentPage[_index]; }
            }

            /// <summary>
            /// Empty pages are skipped through the recursive call. After the last page _currentPage
            /// is null, and MoveNext keeps returning false.
            /// </summary>
            public bool MoveNext()
            {
                bool result = false;
                if (_currentPage != null)
                {
                    if (_index < _currentPage.Count - 1)
                    {
                        _index++;
                        result = true;
                    }
                    else
                    {
                        if (AdvanceToNextPage())
                        {
                            return MoveNext();
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Returns to before the first item of the first page. With no pages loaded,
            /// _currentPage stays null.
            /// </summary>
            public void Reset()
            {
                this._index = -1;
                this._pageIndex = -1;
                this.AdvanceToNextPage();
            }

            #endregion
            #region Helper Methods

            /// <summary>
            /// Sets _index to -1, meaning before the first item of the new page, or clears the page
            /// and returns false when none is left.
            /// </summary>
            private bool AdvanceToNextPage()
            {
                bool result = false;
                if (_pageIndex < _list.Count - 1)
                {
                    _pageIndex++;
                    _currentPage = _list[_pageIndex];
                    _index = -1;
                    result = true;
                }
                else
                {
                    _currentPage = null;
                    _pageIndex = -1;
                    result = false;
                }
                return result;
            }

            #endregion

            #region IDisposable Support
            private bool disposedValue = false;

            /// <summary>
            /// Only records disposal; the enumerator holds no resources.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                disposedValue = true;
            }

            ~CacheEnumerator()
            {
                Dispose(false);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            #endregion
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return new CacheEnumerator(this);
        }
        #endregion
        #region IParent Members

        void IParent.RemoveChild(IEditableBusinessObject child)
        {
            throw new System.NotImplementedException();
        }

        void IParent.ApplyEditChild(IEditableBusinessObject child)
        {
            // When a child commits its last edit level (EditLevel 0) outside a save, it is saved
            // at once, so edits reach the database row by row.
            if (!_activelySaving && child.EditLevel == 0)
            {
                SaveItem((T)child);
            }
        }
        #endregion
        #region IDataPortalTarget Members

        /// <summary>
        /// The list has no new, old or child state of its own, so these members do nothing.
        /// </summary>
        void IDataPortalTarget.MarkAsChild()
        {
        }

        void IDataPortalTarget.MarkNew()
        {
        }

        void IDataPortalTarget.MarkOld()
        {
        }

        /// <summary>
        /// Forwards to the overridable protected hooks.
        /// </summary>
        void IDataPortalTarget.DataPortal_OnDataPortalInvoke(DataPortalEventArgs e)
        {
            DataPortal_OnDataPortalInvoke(e);
        }

        void IDataPortalTarget.DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
            DataPortal_OnDataPortalInvokeComplete(e);
        }

        void IDataPortalTarget.DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex)
        {
            DataPortal_OnDataPortalException(e, ex);
        }

        void IDataPortalTarget.Child_OnDataPortalInvoke(DataPortalEventArgs e)
        {
        }

        void IDataPortalTarget.Child_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
        }

        void IDataPortalTarget.Child_OnDataPortalException(DataPortalEventArgs e, Exception ex)
        {
        }
        #endregion


        /// <summary>
        /// Turns a child's property change into an ItemChanged event at its row, naming the
        /// property when T has a browsable descriptor for it. A sender not found in any loaded page
        /// goes to OnChildPropertyChanged instead.
        /// </summary>
        private void Child_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            int i = GetRowIndexFromCache(sender);
            if (i >= 0)
            {
                if (GetPropertyDescriptor(e.PropertyName) != null)
                {
                    DoListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, i, GetPropertyDescriptor(e.PropertyName)));
                }
                else
                {
                    DoListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, i));
                }
            }
            else
            {
                OnChildPropertyChanged(sender, e);
            }
        }

        /// <summary>
        /// Tries the loaded pages' key lookup with sender and then a reference scan of the loaded
        /// pages; neither path queries the database.
        /// </summary>
        private int GetRowIndexFromCache(object sender)
        {
            int result = GetRowIndexFromPageCacheByKey(sender);
            if (result < 0)
            {
                result = GetRowIndexByObjectReference(sender);
            }
            return result;
        }

        /// <summary>
        /// Overridable hook for changes from objects not found in the loaded pages; empty by
        /// default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected virtual void OnChildPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Linear, case-sensitive search of T's browsable properties; null when none matches.
        /// </summary>
        private PropertyDescriptor GetPropertyDescriptor(string propertyName)
        {
            PropertyDescriptor result = null;
            foreach (PropertyDescriptor p in CachedProperties)
            {
                if (p.Name == propertyName)
                {
                    result = p;
                    break;
                }
            }
            return result; 
        }

        private PropertyDescriptor GetPropertyDescriptor(CriteriaOperator op)
        {
            return GetPropertyDescriptor(GetPropertyName(op));
        }

        #region IPagedRootCollectionBase Members

        /// <summary>
        /// The interface passes plain ObjectQueryCriteria, which is wrapped in this list's Criteria
        /// before the FixedCriteria setter compares and resets.
        /// </summary>
        ObjectQueryCriteria IPagedEditableRootListBase.FixedCriteria { get { return FixedCriteria; } set { FixedCriteria = new Criteria(value); } }

        /// <summary>
        /// For a row in a loaded page, the child's ApplyEdit is called and the row's current object
        /// is returned. An object that is not loaded is detached from the list and saved directly
        /// when it is dirty, not deleted and at edit level 0.
        /// </summary>
        IPrimaryKey IPagedEditableRootListBase.ApplyEdit(IPrimaryKey obj)
        {
            T child = (T)obj;
            int rowIndex = GetRowIndexFromCache(child);
            if (rowIndex >= 0)
            {
                child.ApplyEdit();
                return (IPrimaryKey)this[rowIndex];
            }
            else
            {
                ((IEditableBusinessObject)obj).SetParent(null);
                // With no parent set, the child's ApplyEdit cannot call back into this list's
                // ApplyEditChild, so the save below is the only one.
                try
                {
                    child.ApplyEdit();
                    if (child.IsDirty && !child.IsDeleted && child.EditLevel == 0)
                    {
                        child = child.Save();
                    }
                }
                catch (Exception ex)
                {
                    // This handling is here to give SubList the opportunity to handle errors
                    if (SaveErrorEventProxy.HasEvents)
                    {
                        // Errors follow the same SaveErrorEventProxy choices as SaveItem(int), but
                        // a reload uses WORMapperBusinessBase<T>.Refresh and the child is returned
                        // as it is.
                        SaveErrorEventProxy.SaveErrorEventArgs args = new SaveErrorEventProxy.SaveErrorEventArgs(child, ex);
                        SaveErrorEventProxy.Invoke(this, args);
                        if (args.ExceptionAction == SaveErrorEventProxy.Action.Throw)
                        {
                            throw;
                        }
                        else
                        {
                            if (args.ExceptionAction == SaveErrorEventProxy.Action.Reload)
                            {
                                try
                                {
                                    WORMapperBusinessBase<T>.Refresh(child);
                                }
                                catch (Exception)
                                {
                                    // Ignore it.
                                }
                            }
                        }
                    }
                    else
                    {
                        throw;
                    }
                }
                return (IPrimaryKey)child;
            }
        }
        #endregion

        /// <summary>
        /// Query criteria for the paged list of type T
        /// </summary>
        [Serializable()]
        public class Criteria : ObjectQueryCriteria
        {
            public Criteria(string whereClause, string sortClause)
                : base(whereClause, sortClause)
            {
            }

            public Criteria(string whereClause, string sortClause, int pageSize, int pageIndex)
                : base(whereClause, sortClause, pageSize, pageIndex)
            {
            }

            public Criteria(string whereClause, string sortClause, int pageSize, int pageIndex, bool skipCounts)
                : base(whereClause, sortClause, pageSize, pageIndex, skipCounts)
            {
            }

            /// <summary>
            /// Copies every field of another criteria and shares its Parameters array.
            /// </summary>
            public Criteria(ObjectQueryCriteria source)
                : base(source.WhereClause, source.SortClause, source.PageSize, source.PageIndex, source.SkipCounts)
            {
                this.Parameters = source.Parameters;
            }

            /// <summary>
            /// Reports T as the object type these criteria select.
            /// </summary>
            public override Type DataObjectType
            {
                get { return typeof(T); }
            }
        }

        /// <summary>
        /// Data portal command that reads one page of T for the given criteria through the
        /// transaction context of the database key; ReadPage runs it.
        /// </summary>
        [Serializable()]
        private class ReadPageCommand : CommandWithArg<ObjectSet, PagedEditableRootListBase<T>.ReadPageCommand, Criteria>
        {
            protected override void DataPortal_Execute()
            {
                TransactionContext oContext = TransactionContext.GetTransactionContext(this._databaseKey);
                this._result = oContext.GetObjectSet(this._arg);
            }

            public override string ToString()
            {
                // Describes the command by its criteria.
                return _arg.ToString();
            }
        }
        #region IListServer Members


        event EventHandler<ServerModeExceptionThrownEventArgs> IListServer.ExceptionThrown
        {
            // The list never raises these events, and subscribing throws.
            add { throw new NotImplementedException(); }
            remove { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Returns a read-only list of up to 100000 rows matching the combined filter and sort. The
        /// parameters are inlined into native SQL text by SQLFilterBuilder.
        /// </summary>
        System.Collections.IList IListServer.GetAllFilteredAndSortedRows()
        {
            Criteria c = GetCombinedCriteria();
            return WORMapperReadOnlyListBase<T>.Get(new WORMapperReadOnlyListBase<T>.Criteria(SQLFilterBuilder.GetNativeSQLString(c.WhereClause, c.Parameters), c.SortClause, 100000, 1, true)
            {
                GroupClause = c.GroupClause
            }
                );
        }

        event EventHandler<ServerModeInconsistencyDetectedEventArgs> IListServer.InconsistencyDetected
        {
            add { throw new NotImplementedException(); }
            remove { throw new NotImplementedException(); }
        }

        int IListServer.LocateByValue(CriteriaOperator expression, object value, int startIndex, bool searchUp)
        {
            IListServer list = this;
            CriteriaOperator expr = expression;
            // A lookup on the key property goes straight to GetRowIndexByKey. For any other
            // column, the first row whose column equals value in list order is located, and a null
            // value returns row 0.
            if (expr.ToString().Equals(this.KeyCriterion.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return list.GetRowIndexByKey(value);
            }

            // The filter expression "column = value".
            CriteriaOperator column = new BinaryOperator(expr, new OperandValue(value), BinaryOperatorType.Equal);
            if (value == null)
            {
                return 0;
            }
            else
            {
                return list.GetRowIndexByKey(FindKeyByCriteriaOperator(column));
            }
        }
        int IListServer.LocateByExpression(CriteriaOperator expression, int startIndex, bool searchUp)
        {
            // Ignores start row and direction and returns the first row matching expression in
            // list order.
            return ((IListServer)this).GetRowIndexByKey(FindKeyByCriteriaOperator(expression));
        }


        void IListServer.Refresh()
        {
            // Same as Reset: drops pages, keys and count and raises Reset.
            Reset();
        }

        public bool PrefetchRows(ListSourceGroupInfo[] groupsToPrefetch, CancellationToken cancellationToken)
        {
            throw new NotImplementedException();
        }

        List<object> IListServer.GetTotalSummary()
        {
            // One value per total-summary descriptor from the last Apply, in the same order. Each
            // value runs its own aggregate query except Count, which uses the cached count.
            List<object> result = new List<object>();
            if (this._totalSummaryInfo != null)
            {
                foreach (ServerModeSummaryDescriptor item in this._totalSummaryInfo)
                {

                    object value = CalculateTotalSummary(item);
                    result.Add(value);
                }
            }
            return result;
        }
        #endregion
    }
}
