using System;
using System.Collections.Generic;
using System.ComponentModel;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;

namespace Csla.WORMapper
{
  /// <summary>
  /// Implements an editable root list where the items contained in
  /// the list are themselves editable objects.
  /// </summary>
  /// <remarks>
  /// <para>
  /// The type of the items contained in the list must be
  /// specified as a generic parameter when inheriting from
  /// this class.
  /// </para><para>
  /// In addition to the strongly typed versions of IList, Insert, and
  /// Indexer, this collections can automatically add objects to itself
  /// based on a criteria of the child collection object.  To add elements,
  /// add a new Criteria parameter to your data access layer and call the
  /// Add method with the results of the object reader from WORMapper.
  /// It will create new child objects in this collection.
  /// </para>
  /// </remarks>
  /// <typeparam name="T">
  /// The type of the <see cref="TransactionalObjectEditableRootList"/>.
  /// </typeparam>
  /// <typeparam name="C">
  /// The type of child items contained in the list.
  /// </typeparam>
  [Serializable()]
  public abstract class TransactionalObjectEditableRootList<T, C, S> :
    TransactionalObjectEditableRootListBase<T, C>
    where T : TransactionalObjectEditableRootList<T, C, S>, new()
    where C : BusinessBase<C>, ISimpleTransaction
    where S : WORMapperBusinessBase<S>
  {
    /// <summary>
    /// Creates a new child object, optionally initializing it with
    /// a source object.
    /// </summary>
    /// <param name="source">
    /// Source object, or null if no initialization needed.
    /// </param>
    public abstract C CreateChild(S source);

    /// <summary>
    /// Creates a new <see cref="TransactionalObjectEditableRootList"/> collection.
    /// </summary>
    protected TransactionalObjectEditableRootList()
    {
      RaiseListChangedEvents = true;
    }

    /// <summary>
    /// Add a new item to the collection.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnAddingNew(AddingNewEventArgs e)
    {
      // The base handler may already supply an item; a new child is created through the data
      // portal only when nothing was supplied.
      base.OnAddingNew(e);
      if (e.NewObject == null)
      {
        C item = DataPortal.Create<C>();
        e.NewObject = item;
      }
    }

    #region Factory Methods

    /// <summary>
    /// Factory method. Loads a <see cref="TransactionalObjectEditableRootList"/> collection.
    /// </summary>
    /// <returns>A reference to the fetched list.</returns>
    public static T GetAll(string sortClause)
    {
      // A null where clause loads every row of S, ordered by the sort clause.
      return DataPortal.Fetch<T>(new Criteria(null, sortClause));
    }

    /// <summary>
    /// Factory method. Loads a <see cref="TransactionalObjectEditableRootList"/> collection.
    /// </summary>
    /// <returns>A reference to the fetched list.</returns>
    public static T GetList(string whereClause)
    {
      // An empty sort clause leaves ordering to the mapper and database.
      return GetList(whereClause, string.Empty);
    }

    /// <summary>
    /// Factory method. Loads a <see cref="TransactionalObjectEditableRootList"/> collection.
    /// </summary>
    /// <returns>A reference to the fetched list.</returns>
    public static T GetList(string whereClause, string sortClause)
    {
      return DataPortal.Fetch<T>(new Criteria(whereClause, sortClause));
    }

    /// <summary>
    /// Factory method. Loads a <see cref="TransactionalObjectEditableRootList"/> collection.
    /// </summary>
    /// <returns>A reference to the fetched business object.</returns>
    public static T GetList(string whereClause, string sortClause, params object[] parameters)
    {
      // The parameters replace the placeholders in the where clause, in the order given.
      return DataPortal.Fetch<T>(new Criteria(whereClause, sortClause) { Parameters = parameters });
    }

    #endregion

    #region DataPortal_Fetch

    /// <summary>
    /// Loads the list from the database using the given criteria.
    /// </summary>
    protected override void DataPortal_Fetch(object criteria)
    {
      // Any other criteria type is ignored and leaves the list unchanged.
      if (criteria is Criteria)
      {
        // The context comes from the database key configured for S, so the read runs inside any
        // transaction already open on this thread for that key.
        TransactionContext context = TransactionContext.GetTransactionContext(Cfg.GetDatabaseKey(typeof(S)));
        Parameter[] parameters;
        ObjectQuery oq = ((Criteria)criteria).GetParameterizedObjectQuery(out parameters);
        ObjectReader objectReader = context.GetObjectReader(oq, parameters);
        // The reader is disposed even when building a child throws, so its connection is not held
        // open.
        using (objectReader)
        {
          Add(objectReader);
        }
      }
    }

    /// <summary>
    /// Adds a collection of search result items to this list.
    /// </summary>
    /// <param name="list">Enumerable result from a search.</param>
    public void Add(System.Collections.IEnumerable list)
    {
      // disable list changed events while loading
      RaiseListChangedEvents = false;
      // Each item must be an S or the cast throws; the list keeps the children added before the
      // failure, and change events stay switched off.
      foreach (S item in list)
      {
          // Items are initialised before CreateChild so the child wraps a fully prepared source
          // object.
          item.Init(false);
          ((WORMapperBusinessBase<S>)(object)item).OnPolymorphicDeserializeInit();
          C child = CreateChild(item);
        base.Add(child);
      }
      // Events resume only after the whole batch, so bound controls see no per-item notifications
      // during the load.
      RaiseListChangedEvents = true;
    }

    #endregion

    #region Criteria

    /// <summary>
    /// This is a default criteria that can be used internally or
    /// serialized to the server.  You only need another criteria
    /// class if you want to do a more complex query.
    /// </summary>
    [Serializable()]
    public class Criteria : ObjectQueryCriteria
    {
      public Criteria(string whereClause, string sortClause) : base(whereClause, sortClause) { }

      public Criteria(string whereClause, string sortClause, int pageSize, int pageIndex) :
        base(whereClause, sortClause, pageSize, pageIndex) { }
      public Criteria(string whereClause, string sortClause, int pageSize, int pageIndex, bool skipCounts) :
        base(whereClause, sortClause, pageSize, pageIndex, skipCounts) { }

      /// <summary>
      /// The value is ignored; this criteria has an empty where and sort clause.
      /// </summary>
      public Criteria(object val) : base("", "") { }

      /// <summary>
      /// Returns the <see cref="Type"/> of <see cref="BusinessObject"/>
      /// the criteria applies to.
      /// </summary>
      public override Type DataObjectType
      {
        // The query is always built against the source type S, not the list type or the child
        // type.
        get { return typeof(S); }
      }
    }

    #endregion
  }
}
