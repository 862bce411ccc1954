using System;
using ValviVik.CribMaster.Util;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;
using Csla.WORMapper.Internals;
using QueryHelper = Csla.WORMapper.Internals.QueryHelper;
using System.Collections.Specialized;
using System.Data;
using System.Collections.Generic;

namespace Csla.WORMapper
{
  /// <summary>
  /// This class facilitates transactional processing using
  /// thread static variables, giving the database
  /// the highest possible performance and isolation from
  /// other potential remote/web users at the same time.
  /// </summary>
  public class TransactionContext : IDisposable
  {
    /// <summary>
    /// Delegate for transaction actions.
    /// </summary>
    public delegate void Action(TransactionContext context);

    /// <summary>
    /// Enumeration of possible transaction types.
    /// </summary>
    public enum TransactionType
    {
      /// <summary>Transaction occurring before actual begin of transaction</summary>
      Begin,
      /// <summary>Transaction occurring just before commit of transaction</summary>
      Commit,
      /// <summary>Transaction occuring just before rollback of active transaction</summary>
      Rollback
    }

    /// <summary>
    /// Enumeration of possible transaction isolation types.
    /// </summary>
    /// <remarks>
    /// Useful for when transaction is already in progress when context is created.
    /// Not all values are valid in every situation.  Automatic will switch between
    /// Shared and Isolated based on local vs. remote
    /// </remarks>
    public enum IsolationType
    {
      /// <summary>
      /// Isolation that shares transaction context
      /// irrespective of whether another is already in progress
      /// and no matter where running
      /// </summary>
      Shared,
      /// <summary>Isolation results in new object space with new transaction</summary>
      Isolated,
      /// <summary>Isolation is in effect only if running local and setting transaction context manually</summary>
      Automatic
    }

    /// <summary>
    /// Description of transaction event.
    /// </summary>
    public class TransactionEventArgs
    {
      /// <summary>Constructor for TransactionEventArgs.</summary>
      public TransactionEventArgs(TransactionContext context, TransactionType type)
      {
        this.Context = context;
        this.TransType = type;
      }

      /// <summary>
      /// The transaction context.
      /// </summary>
      public TransactionContext Context
      {
        get;
        protected set;
      }

      /// <summary>
      /// The transaction type.
      /// </summary>
      public TransactionType TransType
      {
        get;
        protected set;
      }
    }

    /// <summary>
    /// Handler for transaction events.
    /// </summary>
    public delegate void TransactionEventHandler(object sender, TransactionEventArgs args);

    private ObjectSpace _objectSpace;
    private Transaction _transaction;
    private string _databaseKey;
    private int _threadId;

    /// <summary>
    /// The object space to be used by the current transaction.
    /// </summary>
    public ObjectSpace ObjectSpace
    {
      get
      {
        return _objectSpace;
      }
      set
      {
        _objectSpace = value;
      }
    }

    /// <summary>
    /// The database key associated with this transaction.
    /// </summary>
    public string DatabaseKey
    {
      get
      {
        return _databaseKey;
      }
    }

    /// <summary>
    /// Returns the Provider for the ObjectSpace.
    /// </summary>
    public Provider DatabaseType
    {
      get
      {
        // Throws if the object space has been cleared by Dispose.
        return _objectSpace.Context.Provider.Provider;
      }
    }

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the TransactionContext class.
    /// </summary>
    public TransactionContext(string databaseKey) : this(databaseKey, Cfg.GetObjectSpace(databaseKey), IsolationType.Isolated)
    {
    }

    private TransactionContext(string databaseKey, ObjectSpace objectSpace) : this(databaseKey, objectSpace, IsolationType.Automatic)
    {
    }

    private TransactionContext(string databaseKey, ObjectSpace objectSpace, IsolationType isolationType)
    {
      _databaseKey = databaseKey;
      // On the server an Automatic context gets its own isolated object space; Shared always
      // shares.
      if (isolationType == IsolationType.Isolated
          || (isolationType == IsolationType.Automatic
              && ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Server))
      {
        _objectSpace = objectSpace.IsolatedContext;
      }
      else
      {
        _objectSpace = objectSpace;
      }
    }
    #endregion

    #region Factory/Getter methods

    private static ListDictionary _nullContextList;
    private static ListDictionary NullContextList
    {
      get
      {
        if(_nullContextList == null)
          _nullContextList = new ListDictionary();
        return _nullContextList;
      }
    }

    internal static void RemoveTransactionContext(string databaseKey)
    {
      NullContextList.Remove(databaseKey);
    }

    internal static void RegisterTransactionContext(string databaseKey, ObjectSpace objectSpace)
    {
      lock (NullContextList)
      {
        NullContextList.Remove(databaseKey);
        // Replaces any context already registered for the key; this shared context is the key's
        // fallback when no transaction is attached.
        NullContextList.Add(databaseKey, new TransactionContext(databaseKey, objectSpace, IsolationType.Shared));
      }
    }
    
    /// <summary>
    /// Either retrieve the current TransactionContext for the
    /// current thread or creates a new TransactionContext
    /// and configures it for the current thread.
    /// </summary>
    /// <returns>A TransactionContext object from local thread static storage</returns>
    public static TransactionContext GetTransactionContext(string databasekey)
    {
      TransactionContext transactionContext = GetCurrentTransaction(databasekey); 
      if (transactionContext == null)
      {
        // With no transaction attached to this thread, the key's shared fallback context is used.
        transactionContext = NullContextList[databasekey] as TransactionContext;
        if (transactionContext == null)
        {
          // Reading the object space is relied on here to register the fallback context as a side
          // effect; the lookup is retried afterwards.
          Cfg.GetObjectSpace(databasekey);
          transactionContext = NullContextList[databasekey] as TransactionContext;
        }
      }
      if (transactionContext == null)
        throw new InvalidOperationException(string.Format("Transaction context not initialized for database key '{0}'", databasekey));
      return transactionContext;
    }
    #endregion

    #region Property Gets
    #region Transaction Info
    /// <summary>
    /// Get the Transaction object if there is an active transaction in the ObjectSpace.
    /// </summary>
    public Transaction Transaction
    {
      get
      {
        return _transaction;
      }
    }

    /// <summary>
    /// Returns true if a transaction is in use, else returns false.
    /// </summary>
    public bool TransactionInProgress
    {
      get
      {
        // The shared fallback context stands for having no transaction; any other attached context
        // means one is open.
        return CurrentTransaction != NullTransaction;
      }
    }
    #endregion

    #region DatabaseType

    #region Provider
    /// <summary>
    /// Returns the Provider of the ObjectSpace.
    /// </summary>
    public Provider Provider
    {
      get
      {
        return ObjectSpace.Context.Provider.Provider;
      }
    }
    #endregion

    /// <summary>
    /// Returns true if the ObjectSpace Provider is an Access Provider
    /// </summary>
    /// <returns></returns>
    public bool IsAccessDatabase()
    {
      return Provider == Provider.Access;
    }

    /// <summary>
    /// Returns true if the ObjectSpace Provider is an Oracle Provider
    /// </summary>
    public bool IsOracleDatabase()
    {
      // MaxConcurrency is grouped with Oracle and SQLMaxConcurrency with SQL Server.
      return Provider == Provider.Oracle || Provider == Provider.MaxConcurrency;
    }

    /// <summary>
    /// Returns true if the ObjectSpace Provider is a SQL Provider
    /// </summary>
    public bool IsSQLDatabase()
    {
      return Provider == Provider.SqlServer || Provider == Provider.SQLMaxConcurrency;
    }
    #endregion
    #endregion

    #region Transaction Methods (Callbacks and Events)

    /// <summary>
    /// Fires whenever a transaction state change occurs.
    /// </summary>
    public static event TransactionEventHandler TransactionEvent;

    /// <summary>
    /// Adds a method to be called whenever a Begin/Commit/Rollback occurs.
    /// </summary>
    /// <param name="callback">Delegate for callback function.</param>
    public void QueueCallback(Func<TransactionType,bool> callback)
    {
      Cfg.NotAllowedOnClient();
      // The shared fallback context is used by every thread, so it may not carry transactions or
      // callbacks.
      if (this == NullTransaction)
        throw new InvalidOperationException("Cannot do transactions on this transaction context");
      if (_callbackList == null)
        _callbackList = new List<Func<TransactionType, bool>>();
      _callbackList.Add(callback);
    }

    void ProcessCallbackList(TransactionType type)
    {
      if (_callbackList != null)
      {
        int i = 0;
        // A callback returning true is removed after it runs; one returning false stays and runs
        // again on the next Begin, Commit or Rollback.
        while (i < _callbackList.Count)
        {
          if (_callbackList[i](type))
            _callbackList.RemoveAt(i); 
          else
            i++;
        }
      }
    }

    private List<Func<TransactionType, bool>> _callbackList;

    #endregion

    #region Transaction Methods (Begin/Commit/Rollback)
    /// <summary>
    /// Opens a transaction in the ObjectSpace.
    /// </summary>
    public void BeginTrans()
    {
      try
      {
        if (this == NullTransaction)
          throw new InvalidOperationException("Cannot do transactions on this transaction context");
        if (_transaction != null)
        {
          // Rolling back before throwing means a nested begin attempt never leaves the outer
          // transaction open.
          Rollback();
          throw new InvalidOperationException("Invalid attempt to open nested transaction detected. Previous transaction has been rolled back");
        }
        _transaction = _objectSpace.BeginTransaction();
        // Attach comes after the transaction is opened, so a failed open never leaves this context
        // on the thread.
        AttachContext();
        ProcessCallbackList(TransactionType.Begin);
      }
      catch(Exception)
      {
        // Any failure unbinds this context from the thread; the transaction field is left as it
        // was.
        DetachContext();
        throw;
      }
    }

    /// <summary>
    /// Commits an active transaction in the ObjectSpace.
    /// </summary>
    public void Commit()
    {
      if (_enlisted != null)
      {
        // Enlisted contexts are committed newest first, before this one, so the outer commit comes
        // last.
        while (_enlisted.Count > 0)
        {
          TransactionContext tc = _enlisted[_enlisted.Count - 1];
          _enlisted.RemoveAt(_enlisted.Count - 1);
          tc.Commit();
        }
      }
      try
      {
        if (_transaction != null)
        {
          _transaction.Commit();
          ProcessCallbackList(TransactionType.Commit);
        }
      }
      finally
      {
        // Cleared even when the commit throws, so a failed commit cannot be committed or rolled
        // back again.
        _transaction = null;
        DetachContext();
      }
    }

    /// <summary>
    /// Rolls back an active transaction in the ObjectSpace.
    /// </summary>
    public void Rollback()
    {
      try
      {
        if (_transaction != null)
        {
          if (_enlisted != null)
          {
            // Enlisted contexts are rolled back newest first; a failure in one must not stop the
            // rest or this rollback.
            while (_enlisted.Count > 0)
            {
              TransactionContext tc = _enlisted[_enlisted.Count - 1];
              _enlisted.RemoveAt(_enlisted.Count - 1);
              try
              {
                tc.Rollback();
              }
              catch (Exception) // Should always rollback regardless of exception
              {
              }
            }
          }
          _transaction.Rollback();
          // Errors raised by event handlers are swallowed so they cannot stop callbacks or
          // cleanup.
          if (TransactionEvent != null)
          {
            try
            {
              TransactionEvent(this, new TransactionEventArgs(this, TransactionType.Rollback));
            }
            catch
            {
            }
          }
          ProcessCallbackList(TransactionType.Rollback);
        }
      }
      finally
      {
        // Set only when the rollback threw partway, so the transaction is still disposed and
        // cleared.
        if (_transaction != null)
        {
          _transaction.Dispose();
          _transaction = null;
        }
        DetachContext();
      }
    }

    /// <summary>
    /// Rolls back an active transaction in the ObjectSpace with exception
    /// </summary>
    public void Rollback(Exception e)
    {
      try
      {
        // The original exception is only logged, and only if the rollback itself fails; it is not
        // rethrown here.
        if (_transaction != null)
          Rollback();
      }
      catch(Exception)
      {
        Cfg.Logger.Error("Failure occurred in transaction rollback after following exception:", e);
        throw;
      }
    }

    /// <summary>
    /// Enlist a nested transaction as part of the current Transaction if it exists.
    /// Otherwise it creates a new one to wrap its own scope.
    /// 
    /// Only enlists in transactions based on the database key.
    /// </summary>
    /// <param name="databaseKey">Effectively the connection string of the database to connect.</param>
    /// <param name="active">Current TransactionContext to enlist in</param>
    /// <returns>Next TransactionContext to enlist in</returns>
    public static TransactionContext Enlist(string databaseKey, TransactionContext active)
    {
      TransactionContext ctx = null;
      try
      {
        ctx = GetTransactionContext(databaseKey);
        // An open transaction for the key may be joined only when one of the two contexts already
        // lists the other as enlisted.
        if (ctx.TransactionInProgress)
        {
          if ((active._enlisted == null || !active._enlisted.Contains(ctx.CurrentTransaction)) &&
              (ctx._enlisted == null || !ctx._enlisted.Contains(active.CurrentTransaction)))
          {
            throw new InvalidOperationException("Invalid attempt to enlist into open transaction detected");
          }
        }
        else
        {
          if (active._enlisted != null && active._enlisted.Contains(ctx.CurrentTransaction))
          {
            throw new InvalidOperationException("Invalid attempt to enlist into open transaction detected");
          }
          // Without an open transaction a new context is started and recorded as enlisted in the
          // active one, so the active context's commit or rollback also ends it.
          ctx = new TransactionContext(databaseKey);
          ctx.BeginTrans();
          if (active._enlisted == null)
            active._enlisted = new List<TransactionContext>(1);
          active._enlisted.Add(ctx.CurrentTransaction);
        }
      }
      catch (Exception)
      {
        // Unbinds the context from the thread so a failed enlist leaves no stale attachment.
        if (ctx != null)
          ctx.DetachContext();
        throw;
      }
      return ctx.CurrentTransaction;
    }

    private List<TransactionContext> _enlisted;

    /// <summary>
    /// Returns true if the TransactionContext associated with the databaseKey has an active transaction.
    /// </summary>
    /// <param name="databaseKey">Effectively the connection string of the database to connect.</param>
    /// <returns></returns>
    public static bool IsTransactionInProgress(string databaseKey)
    {
      TransactionContext current = GetCurrentTransaction(databaseKey);
      return current != null && current.TransactionInProgress;
    }
    #endregion

    #region Transaction Support

    TransactionContext NullTransaction
    {
      get
      {
        // Null if no context has been registered for this key.
        return (TransactionContext) NullContextList[_databaseKey];
      }
    }

    private static TransactionContext GetCurrentTransaction(string _databaseKey)
    {
      // The key includes the database key, so each database can have its own transaction in the
      // same local context.
      return ApplicationContext.LocalContext["Transaction:" + _databaseKey] as TransactionContext;
    }

    TransactionContext CurrentTransaction
    {
      get
      {
        // Queries run on the context attached to the thread, which may not be this instance.
        TransactionContext tc = GetCurrentTransaction(this._databaseKey);
        if (tc == null)
          tc = GetTransactionContext(_databaseKey);
        return tc;
      }
      set
      {
        ApplicationContext.LocalContext["Transaction:" + _databaseKey] = value;
      }
    }

    /// <summary>
    /// Executes the provided action inside a TransactionContext automatically wrapped in a transaction.
    /// </summary>
    /// <param name="databaseKey">Effectively the connection string of the database to connect.</param>
    /// <param name="action">The delegate that performs the action to execute in the transaction.</param>
    public static void ExecuteInTransaction(string databaseKey, Action action)
    {
      ExecuteInTransaction(databaseKey, action, true);
    }

    /// <summary>
    /// Executes the provided action inside a TransactionContext automatically wrapped in a transaction.
    /// </summary>
    /// <param name="databaseKey">Effectively the connection string of the database to connect.</param>
    /// <param name="action">The delegate that performs the action to execute in the transaction.</param>
    /// <param name="beginTrans">Set true to begin a transaction.</param>
    public static void ExecuteInTransaction(string databaseKey, Action action, bool beginTrans)
    {
      TransactionContext context = GetTransactionContext(databaseKey);
      // An open transaction is reused without committing, so the outer owner decides whether to
      // commit.
      if (!beginTrans || context.TransactionInProgress)
      {
        action(context);
        return;
      }
      using (TransactionContext tc = new TransactionContext(databaseKey))
      {
        tc.BeginTrans();
        try
        {
          action(tc);
          // The action may already have rolled back, which clears the transaction.
          if (tc._transaction != null) // Not already rolled back!
            tc.Commit();
        }
        catch (Exception e)
        {
          tc.Rollback(e);
          throw;
        }
      }
    }
    #endregion

    #region Context Management
    /// <summary>
    /// Associate the TransactionContext object with the current thread.
    /// </summary>
    protected void AttachContext()
    {
      // The assignment runs before the thread check, so a failed attach has already replaced the
      // thread's current context.
      CurrentTransaction = this;
      if (_threadId != 0)
        throw new InvalidOperationException(string.Format("Invalid attempt by thread {0} to attach transaction context held by thread {1}", _threadId, System.Threading.Thread.CurrentThread.ManagedThreadId));
      // A thread id of zero means the context is not attached to any thread.
      _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
    }

    /// <summary>
    /// Breaks the association between the TransactionContext
    /// object and the current thread.
    /// </summary>
    protected void DetachContext()
    {
      CurrentTransaction = null;
      _threadId = 0;
      if (_callbackList != null)
        _callbackList.Clear();
      _callbackList = null;
      // Enlisted contexts are dropped without being committed or rolled back; Commit and Rollback
      // have already ended them.
      _enlisted = null;
    }
    #endregion

    #region WilsonORM Methods
    #region WOM.DataReader calls
    /// <summary>
    /// Gets an object using the specified object key.
    /// </summary>
    /// <param name="objectKey">Uses the identity or composite of the objectKey to get the object.</param>
    /// <returns>An instance of the object type otherwise exception is thrown.</returns>
    public T GetObject<T>(object objectKey) where T : WORMapperBusinessBase<T>
    {
      TransactionContext tc = CurrentTransaction;
      T t;
      if (tc.Transaction == null)
        t = tc.ObjectSpace.GetObject<T>(objectKey);
      else
        t = tc.Transaction.GetObject<T>(objectKey);
      // Init runs only for a found object; a missing key returns null.
      if (t != null)
        t.Init();
      return t;
    }

    /// <summary>
    /// Gets an object using the specified object key.
    /// </summary>
    /// <param name="objectKey">Uses the identity or composite of the objectKey to get the object.</param>
    /// <returns>An instance of the object type otherwise exception is thrown.</returns>
    public object  GetObject(Type type, object objectKey)
    {
      TransactionContext tc = CurrentTransaction;
      object  o;
      if (tc.Transaction == null)
        o = tc.ObjectSpace.GetObject(type, objectKey);
      else
        o = tc.Transaction.GetObject(type, objectKey);
      if (o != null)
        o.CallMethodIfImplemented("Init");
      return o;
    }

    /// <summary>
    /// Gets an IDataReader for use in a transaction.
    /// </summary>
    /// <param name="entityType">Type: Type used by ORMapper to find data.</param>
    /// <param name="commandInfo">Type: Tells ORMapper how to interpret sqlStatement.</param>
    /// <param name="sqlStatement">Type: string The SQL statement to execute.</param>
    /// <param name="parameters">An array of parameter objects to substitute for | (or ?) in the SQL statement.</param>
    /// <returns>An IDataReader object.</returns>
    public IDataReader GetDataReader(Type entityType, CommandInfo commandInfo, string sqlStatement, params Parameter[] parameters)
    {
      TransactionContext tc = CurrentTransaction;
      if (tc.Transaction == null)
        return tc.ObjectSpace.Context.Connection.GetDataReader(entityType, commandInfo, sqlStatement, parameters);
      else
        return tc.Transaction.GetDataReader(entityType, commandInfo, sqlStatement, parameters);
    }

    /// <summary>
    /// Gets an IDataReader for use in a transaction.
    /// </summary>
    /// <param name="sqlStatement">Type: string The SQL statement to execute.</param>
    /// <param name="parameters"></param>
    /// <returns>An IDataReader object.</returns>
    public IDataReader GetDataReader(string sqlStatement, params object[] parameters)
    {
      // The SQL and values are turned into placeholders and parameters, so values are never pasted
      // into the statement text.
      QueryHelper qh = QueryHelper.CreateForParameterizedSQL(null, ObjectSpace, sqlStatement, parameters);
      Parameter[] p = qh.Parameters;
      return GetDataReader(null, CommandInfo.ParameterizedWhereClause, qh.WhereClause, p); 
    }

    /// <summary>
    /// Gets an ObjectReader used to query for a result set in a transaction.
    /// The caller should make sure to call Close() and Dispose() on the return
    /// object when done.
    /// </summary>
    /// <param name="whereClause">Type: string The where clause with "?" placeholders for each parameter.</param>
    /// <param name="sortClause">Type: string The sort clause for ordering.</param>
    /// <param name="parameters">An array of parameters to substitute for | (or ?) in the whereClause</param>
    /// <returns>Returns an ObjectReader object.</returns>
    public ObjectReader<T> GetObjectReader<T>(string whereClause, string sortClause, params object[] parameters)
      where T : WORMapperBusinessBase<T>
    {
      TransactionContext tc = CurrentTransaction;
      QueryHelper qh = QueryHelper.CreateForParameterizedSQL(typeof(T), tc.ObjectSpace, whereClause, parameters);
      Parameter[] p = qh.Parameters;
      ObjectQuery<T> query = new ObjectQuery<T>(qh.WhereClause, sortClause);
      // A null transaction on the context makes the reader run outside a transaction.
      return tc.ObjectSpace.Context.GetObjectReader<T>(tc.Transaction, query, true, p);
    }

    /// <summary>
    /// Gets an ObjectSet used to query for a result set in a transaction.
    /// </summary>
    /// <param name="criteria">Type: ObjectQueryCriteria The query criteria.</param>
    /// <returns>Returns an ObjectSet object.</returns>
    internal ObjectSet GetObjectSet(ObjectQueryCriteria criteria)
    {
      TransactionContext tc = CurrentTransaction;
      Parameter[] parameters;
      ObjectQuery oq = criteria.GetParameterizedObjectQuery(out parameters);
      ObjectReader dr =  tc.GetObjectReader(oq, parameters);
      // The reader is handed to the object set and not closed here.
      return tc.ObjectSpace.Context.GetObjectSet(dr);
    }

    /// <summary>
    /// Gets an ObjectReader that can be used to query using the provided objectQuery.
    /// </summary>
    /// <param name="objectQuery">Type: ObjectQuery</param>
    /// <returns>Returns an ObjectReader.</returns>
    public ObjectReader GetObjectReader(ObjectQuery objectQuery)
    {
      TransactionContext tc = CurrentTransaction;
      return tc.ObjectSpace.Context.GetObjectReader(tc.Transaction, objectQuery, true);
    }

    /// <summary>
    /// Gets an ObjectReader that can be used to query using the provided objectQuery.
    /// </summary>
    /// <param name="objectQuery">Type: ObjectQuery</param>
    /// <param name="parameters">An array of parameters to substitute for | (or ?) in the whereClause.</param>
    /// <returns>Returns an ObjectReader.</returns>
    public ObjectReader GetObjectReader(ObjectQuery objectQuery, params Parameter[] parameters)
    {
      TransactionContext tc = CurrentTransaction;
      return tc.ObjectSpace.Context.GetObjectReader(tc.Transaction, objectQuery, true, parameters);
    }
    /// <summary>
    /// Returns an ObjectReader for the specified OPath query.
    /// </summary>
    /// <param name="query"></param>
    /// <param name="parameters"></param>
    /// <returns></returns>
    public ObjectReader GetObjectReader(OPathQuery query, params object[] parameters)
    {
      TransactionContext tc = CurrentTransaction;
      return tc.ObjectSpace.Context.GetObjectReader(tc.Transaction, query.Compile(tc.ObjectSpace), true, parameters);
    }
    #endregion
    #region WOM.Execute statements

    /// <summary>
    /// Generically execute any SQL INSERT, UPDATE, OR DELETE command inside a transaction
    /// by mapping parameters in the order of BeginVariables to EndVariables.
    /// </summary>
    /// <param name="sqlStatement">Type: string The SQL statement to execute.</param>
    /// <param name="parameters">Type: Parameter[]</param>
    /// <returns>The return value is the number of rows affected by executing the specified command.</returns>
    private int ExecuteInternal(string sqlStatement, params Parameter[] parameters)
    {
      TransactionContext tc = CurrentTransaction;
      if (tc.Transaction == null)
        return tc.ObjectSpace.ExecuteCommand(sqlStatement, parameters);
      else
        return tc.Transaction.ExecuteCommand(sqlStatement, parameters);
    }


    /// <summary>
    /// Generically execute any SQL INSERT, UPDATE, OR DELETE command inside a transaction
    /// by mapping parameters in the order of BeginVariables to EndVariables.
    /// </summary>
    /// <param name="sqlStatement">Type: string The SQL statement to execute.</param>
    /// <param name="parameters">Type: params object[]</param>
    /// <returns>The return value is the number of rows affected by executing the specified command.</returns>
    [Obsolete("Use non-generic form of this function")]
    public int ExecuteCommand<T>(string sqlStatement, params object[] values)
    {
      return ExecuteCommand(sqlStatement, values);
    }

    /// <summary>
    /// Generically execute any SQL INSERT, UPDATE, OR DELETE command inside a transaction
    /// by mapping parameters in the order of BeginVariables to EndVariables.
    /// </summary>
    /// <param name="sqlStatement">Type: string The SQL statement to execute.</param>
    /// <param name="parameters">Type: params object[]</param>
    /// <returns>The return value is the number of rows affected by executing the specified command.</returns>
    public int ExecuteCommand(string sqlStatement, params object[] values)
    {
      QueryHelper qh = QueryHelper.CreateForParameterizedSQL(null, ObjectSpace, sqlStatement, values);
      return ExecuteInternal(qh.WhereClause, qh.Parameters);
    }

    /// <summary>
    /// Delete all objects of type objectType that match the specified whereClause.
    /// </summary>
    /// <param name="objectType">Type: Type</param>
    /// <param name="whereClause">Type: string The where clause with "?" placeholders for each parameter.</param>
    /// <returns>The number of rows affected by executing the specified command.</returns>
    public int ExecuteDelete(Type objectType, string whereClause)
    {
      TransactionContext tc = CurrentTransaction;
      if (tc.Transaction == null)
        return tc.ObjectSpace.ExecuteDelete(objectType, whereClause);
      else
        return tc.Transaction.ExecuteDelete(objectType, whereClause);
    }

    /// <summary>
    /// Delete all objects of type objectType that match the specified whereClause.
    /// </summary>
    /// <param name="objectType">Type: Type</param>
    /// <param name="whereClause">Type: string The where clause with "?" placeholders for each parameter.</param>
    /// <param name="parameters">An array of parameters to substitute for | (or ?) in the whereClause</param>
    /// <returns>The number of rows affected by executing the specified command.</returns>
    internal int ExecuteDelete(Type objectType, string whereClause, params Parameter[] parameters)
    {
      TransactionContext tc = CurrentTransaction;
      if (tc.Transaction == null)
        return tc.ObjectSpace.ExecuteDelete(objectType, whereClause, parameters);
      else
        return tc.Transaction.ExecuteDelete(objectType, whereClause, parameters);
    }

    /// <summary>
    /// Returns the scalar result of a SQL statement.
    /// </summary>
    /// <param name="sqlStatement">Type: string An ADO.NET SQL statement.</param>
    /// <returns>The result of the sql statement.</returns>
    public object ExecuteScalar(string sqlStatement)
    {
      TransactionContext tc = CurrentTransaction;
      if (tc.Transaction == null)
        return tc.ObjectSpace.ExecuteScalar(sqlStatement);
      else
        return tc.Transaction.ExecuteScalar(sqlStatement);
    }

    /// <summary>
    /// Returns the scalar result of a parameterized SQL statement.  Note this function is not 
    /// meant to be exposed to the client.
    /// </summary>
    /// <param name="sqlStatement">Type: string An ADO.NET SQL statement.</param>
    /// <param name="parameters">Type: params Parameter[]</param>
    /// <returns>The result of the sql statement.</returns>
    internal object ExecuteScalar(string sqlStatement, params Parameter[] parameters)
    {
      return ExecuteScalar(null, sqlStatement, parameters);
    }

    /// <summary>
    /// Returns the scalar result of a parameterized SQL statement.
    /// </summary>
    /// <param name="sqlStatement">Type: string An ADO.NET SQL statement.</param>
    /// <returns>The result of the sql statement.</returns>
    internal object ExecuteScalar(Type type, string sqlStatement, params Parameter[] parameters)
    {
      TransactionContext tc = CurrentTransaction;
      if (tc.Transaction == null)
        return tc.ObjectSpace.ExecuteScalar(null, sqlStatement, parameters);
      else
        return tc.Transaction.ExecuteScalar(null, sqlStatement, parameters);
    }

    /// <summary>
    /// Executes a stored procedure that returns a single value.
    /// </summary>
    /// <param name="procedure">Type: Wilson.ORMapper.SelectProcedure</param>
    /// <returns>Returns an object.</returns>
    public object ExecuteProcedure(Wilson.ORMapper.SelectProcedure procedure)
    {
      TransactionContext tc = CurrentTransaction;
      if (tc.Transaction == null)
        return tc.ObjectSpace.ExecuteProcedure(procedure);
      else
        return tc.Transaction.ExecuteProcedure(procedure);
    }

    /// <summary>
    /// Runs the provided SQL statement to retrieve a single value result.
    /// </summary>
    /// <param name="sqlStatement">Type: string The SQL statement to execute.</param>
    /// <param name="parameters">An array of parameters to substitute for | (or ?) in the SQL statement.</param>
    /// <returns>Returns an object.</returns>
    public Nullable<V> GetScalar<V>(string sqlStatement, params object[] parameters) where V:struct
    {
      TransactionContext tc = CurrentTransaction;

      QueryHelper qh = QueryHelper.CreateForParameterizedSQL(null, tc.ObjectSpace, sqlStatement, parameters);

      object val = ExecuteScalar(qh.WhereClause, qh.Parameters);
      Nullable<V> result = null;
      // Both a null and a database null give a null result instead of a converted value.
      if (val != null && val != DBNull.Value)
        result = (V)Convert.ChangeType(val, typeof(V));
      return result;
    }

    /// <summary>
    /// Updates the objects of type objectType that satisfy the specified where clause.
    /// </summary>
    /// <remarks>
    /// Unlike the other Update methods, the objects' values are not updated in memory. This allows bulk updates with SQL like functionality.
    /// However, caution must be used when mixing updating objects in different scopes. The state of the objects in memory may not reflect the underlying data. Use with caution.
    /// </remarks>
    /// <param name="objectType">Type: Type</param>
    /// <param name="whereClause">Type: string The where clause with "?" placeholders for each parameter.</param>
    /// <param name="updateClause">Type: string The update clause with "?" placeholders for each parameter in the format of: (Property = ?, Property = ?,...).</param>
    /// <param name="parameters">An array of parameters to substitute for | (or ?) in the whereClause</param>
    /// <returns>Returns an int.</returns>
    internal int ExecuteUpdate(Type objectType, string whereClause, string updateClause, params Parameter[] parameters)
    {
      TransactionContext tc = CurrentTransaction;
      if (tc.Transaction == null)
        return tc.ObjectSpace.ExecuteUpdate(objectType, whereClause, updateClause, parameters);
      else
        return tc.Transaction.ExecuteUpdate(objectType, whereClause, updateClause, parameters);
    }

    /// <summary>
    /// Returns a DataSet based on the full SQL statement passed in.
    /// </summary>
    /// <param name="sql">Type: string The full SQL statement.</param>
    /// <returns>Returns a ORMapper.Reports.DataSet.</returns>
    public DataSet GetDataSet(string sql)
    {
      TransactionContext tc = CurrentTransaction;
      if (tc.Transaction == null)
        return tc.ObjectSpace.GetDataSet(sql);
      else
        return tc.Transaction.GetDataSet(sql);
    }

    /// <summary>
    /// Returns a DataSet based on the SQL statement where clause and parameters.  This is used to create ad-hoc reports.
    /// </summary>
    /// <param name="sql">Type: string A WHERE clause for a SQL statement.</param>
    /// <param name="values">Type: params object[] These are the values for the WHERE clause.</param>
    /// <returns>Returns a ORMapper.Reports.DataSet.</returns>
    public DataSet GetDataSet(string sql, params object[] values)
    {
      TransactionContext tc = CurrentTransaction;
      QueryHelper qh = QueryHelper.CreateForParameterizedSQL(null, tc.ObjectSpace, sql, values);
      if (tc.Transaction == null)
        return tc.ObjectSpace.GetDataSet(qh.WhereClause, qh.Parameters);
      else
        return tc.Transaction.GetDataSet(qh.WhereClause, qh.Parameters);
    }

    /// <summary>
    /// Returns a DataSet based on an ObjectQueryCriteria object.
    /// </summary>
    /// <param name="criteria">Type: ObjectQueryCriteria</param>
    /// <returns>Returns a ORMapper.Reports.DataSet.</returns>
    public DataSet GetDataSet(ObjectQueryCriteria criteria)
    {
      TransactionContext tc = CurrentTransaction;
      Parameter[] parameters;
      ObjectQuery oq = criteria.GetParameterizedObjectQuery(out parameters);
      if (tc.Transaction == null)
        return tc.ObjectSpace.GetDataSet(oq, parameters);
      else
        return tc.Transaction.GetDataSet(oq, parameters);
    }

    /// <summary>
    /// Returns a DataSet based on an ObjectQueryCriteria object.
    /// </summary>
    /// <param name="criteria">Type: ObjectQueryCriteria</param>
    /// <param name="selectFields"></param>
    /// <returns>Returns a ORMapper.Reports.DataSet.</returns>
    public DataSet GetDataSet(ObjectQueryCriteria criteria, string[] selectFields)
    {
      TransactionContext tc = CurrentTransaction;
      Parameter[] parameters;
      ObjectQuery oq = criteria.GetParameterizedObjectQuery(out parameters);
      if (tc.Transaction == null)
        return tc.ObjectSpace.GetDataSet(oq, selectFields, parameters);
      else
        return tc.Transaction.GetDataSet(oq, selectFields, parameters);
    }
    #endregion
    #endregion

    #region Dispose

    /// <summary>
    /// Rolls back any active transaction and releases the object space.
    /// </summary>
    public void Dispose()
    {
      // Disposing with an open transaction rolls it back; disposal never commits.
      if (_transaction != null)
        Rollback();
      if (_objectSpace != null)
        _objectSpace = null;
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Rolls back any active transaction when the object is finalized.
    /// </summary>
    ~TransactionContext()
    {
      // Exceptions are swallowed because an exception thrown on the finalizer thread would end the
      // process.
      try
      {
        Dispose();
      }
      catch
      {
      }
    }
    #endregion
  }
}
