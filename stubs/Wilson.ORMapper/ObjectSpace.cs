// Stand-in for Wilson ORMapper (not served by any registry): the ObjectSpace, its Context, object
// tracking and the Transaction that persists tracked objects. Written from the callers' uses.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Wilson.ORMapper.Internals;

namespace Wilson.ORMapper.Internals
{
    /// <summary>What an ObjectSpace holds: mappings, provider, connection and tracked objects.</summary>
    public class Context
    {
        // Keyed by object identity; an entry goes when its object is collected.
        private readonly ConditionalWeakTable<object, Tracked> _tracked = new ConditionalWeakTable<object, Tracked>();

        internal Context(Mappings mappings, CustomProvider provider, Connection connection)
        {
            Mappings = mappings;
            Provider = provider;
            Connection = connection;
        }

        public Mappings Mappings { get; private set; }
        public CustomProvider Provider { get; private set; }
        public Connection Connection { get; private set; }

        internal Commands CommandsFor(Type type)
        {
            Commands c = Mappings.Commands(type);
            if (c == null)
                throw new InvalidOperationException("Type is not mapped: " + type);
            return c;
        }

        /// <summary>Reads the objects of the query, in the transaction when one is given. Relations are not
        /// mapped by this stand-in, so every read is first level whatever firstLevel says.</summary>
        public ObjectReader GetObjectReader(Transaction transaction, ObjectQuery query, bool firstLevel, params Parameter[] parameters)
        {
            return Read(transaction, query.ObjectType, query.WhereClause, query.SortClause, query.GroupClause, query.PageSize, query.PageIndex, parameters,
                (c, r, s) => new ObjectReader(c, r, s, query.PageIndex));
        }

        public ObjectReader<T> GetObjectReader<T>(Transaction transaction, ObjectQuery<T> query, bool firstLevel, params Parameter[] parameters)
        {
            return Read(transaction, query.ObjectType, query.WhereClause, query.SortClause, query.GroupClause, query.PageSize, query.PageIndex, parameters,
                (c, r, s) => new ObjectReader<T>(c, r, s, query.PageIndex));
        }

        /// <summary>Runs a compiled OPath query; the values fill its '?' places in order.</summary>
        public ObjectReader GetObjectReader(Transaction transaction, CompiledQuery query, bool firstLevel, params object[] parameters)
        {
            object[] values = parameters ?? new object[0];
            if (values.Length != query.ParameterNames.Length)
                throw new ArgumentException(string.Format("The query has {0} places for values, {1} values given", query.ParameterNames.Length, values.Length));
            Parameter[] ps = query.ParameterNames.Select((n, i) => new Parameter(n, values[i], null)).ToArray();
            return Read(transaction, query.ObjectType, query.WhereClause, null, null, 0, 1, ps,
                (c, r, s) => new ObjectReader(c, r, s, 1));
        }

        /// <summary>Reads all objects of the reader into a set, then closes the reader.</summary>
        public ObjectSet GetObjectSet(ObjectReader reader)
        {
            using (reader)
            {
                ObjectSet set = new ObjectSet(reader.PageIndex);
                while (reader.Read())
                {
                    object o = reader.Current();
                    IObjectSetKey k = o as IObjectSetKey;
                    set.Add(o, k != null ? k.GetObjectKey() : new EntityKey(this, o, true).Value);
                }
                return set;
            }
        }

        private R Read<R>(Transaction transaction, Type type, string where, string sort, string group, int pageSize, int pageIndex, Parameter[] parameters,
            Func<Commands, IDataReader, Session, R> make)
        {
            Commands cmds = CommandsFor(type);
            Session session = transaction != null ? transaction.Session : Connection.Open(false);
            try
            {
                IDataReader r = Connection.Reader(session, type, CommandInfo.Select, cmds.Select(where, sort, group, pageSize, pageIndex), parameters, CommandBehavior.Default);
                return make(cmds, r, transaction != null ? null : session);
            }
            catch
            {
                if (transaction == null) session.Dispose();
                throw;
            }
        }

        internal Tracked GetTracked(object entity)
        {
            lock (_tracked)
            {
                Tracked t;
                return _tracked.TryGetValue(entity, out t) ? t : null;
            }
        }

        internal void SetTracked(object entity, Tracked t)
        {
            lock (_tracked)
            {
                _tracked.Remove(entity);
                if (t != null) _tracked.Add(entity, t);
            }
        }
    }

    /// <summary>How a tracked object stands: its state and the field values it was last known to have.</summary>
    internal sealed class Tracked
    {
        public InitialState State;
        public Dictionary<FieldMap, object> Original = new Dictionary<FieldMap, object>();

        public Tracked Copy()
        {
            return new Tracked { State = State, Original = new Dictionary<FieldMap, object>(Original) };
        }

        public void Snapshot(EntityMap map, object entity)
        {
            Original.Clear();
            foreach (FieldMap f in map.Fields)
                if (!f.IsLookup)
                    Original[f] = f.GetValue(entity);
        }
    }

    /// <summary>Runs the statements of an ObjectSpace, in a transaction or on a connection of its own.</summary>
    internal sealed class Executor
    {
        private readonly Context _context;
        private readonly Transaction _transaction;

        public Executor(Context context, Transaction transaction)
        {
            _context = context;
            _transaction = transaction;
        }

        private Connection Conn { get { return _context.Connection; } }

        private T Run<T>(Func<Session, T> work)
        {
            if (_transaction != null)
                return work(_transaction.Session);
            using (Session s = Conn.Open(false))
                return work(s);
        }

        /// <summary>A write outside a transaction runs in one of its own, which takes the write lock
        /// first: SQLite then waits for another writer instead of failing at once with "database is
        /// locked" (as it does when a reading statement wants to start writing).</summary>
        private int Write(Func<Session, int> work)
        {
            if (_transaction != null)
                return work(_transaction.Session);
            using (Session s = Conn.Open(true))
            {
                int n = work(s);
                s.DbTransaction.Commit();
                return n;
            }
        }

        public int ExecuteCommand(string sql, Parameter[] parameters)
        {
            return Write(s => Conn.Execute(s, null, CommandInfo.Execute, sql, parameters));
        }

        public int ExecuteDelete(Type type, string where, Parameter[] parameters)
        {
            Commands c = _context.CommandsFor(type);
            return Write(s => Conn.Execute(s, type, CommandInfo.Delete, "DELETE FROM " + c.GetTableName() + Commands.Where(where), parameters));
        }

        public int ExecuteUpdate(Type type, string where, string update, Parameter[] parameters)
        {
            Commands c = _context.CommandsFor(type);
            return Write(s => Conn.Execute(s, type, CommandInfo.Update, "UPDATE " + c.GetTableName() + " SET " + update + Commands.Where(where), parameters));
        }

        public object ExecuteScalar(Type type, string sql, Parameter[] parameters)
        {
            return Run(s => Conn.Scalar(s, type, CommandInfo.Scalar, sql, parameters));
        }

        public object ExecuteProcedure(SelectProcedure procedure)
        {
            throw new NotSupportedException("SQLite has no stored procedures: " + procedure.ProcedureName);
        }

        public DataSet GetDataSet(Type type, string sql, Parameter[] parameters)
        {
            return Run(s => Conn.DataSet(s, type, sql, parameters));
        }

        public DataSet GetDataSet(ObjectQuery query, string[] selectFields, Parameter[] parameters)
        {
            Commands c = _context.CommandsFor(query.ObjectType);
            string[] fields = selectFields ?? c.SelectFields.Select(f => f.FieldAlias).ToArray();
            string sql = c.SelectFieldList(fields, query.WhereClause, query.SortClause, query.GroupClause, query.PageSize, query.PageIndex);
            return GetDataSet(query.ObjectType, sql, parameters);
        }

        public IDataReader GetDataReader(Type type, CommandInfo info, string sql, Parameter[] parameters)
        {
            if (_transaction == null)
                return Conn.GetDataReader(type, info, sql, parameters);
            return Conn.Reader(_transaction.Session, type, info, sql, parameters, CommandBehavior.Default);
        }

        public object GetObject(Type type, object key)
        {
            EntityMap map = _context.Mappings[type];
            if (map == null)
                throw new InvalidOperationException("Type is not mapped: " + type);
            Commands c = _context.CommandsFor(type);
            FieldMap[] keys = map.KeyFields;
            if (keys.Length == 0)
                throw new InvalidOperationException("Type has no key: " + type);
            object[] values = keys.Length == 1 ? new[] { key is object[] && ((object[])key).Length == 1 ? ((object[])key)[0] : key } : (object[])key;
            List<Parameter> ps = new List<Parameter>();
            string where = KeyWhere(c, keys, values, ps);
            using (ObjectReader r = _context.GetObjectReader(_transaction, new ObjectQuery(type, where, null), true, ps.ToArray()))
                return r.Read() ? r.Current() : null;
        }

        internal string KeyWhere(Commands c, FieldMap[] keys, object[] values, List<Parameter> ps)
        {
            List<string> terms = new List<string>();
            for (int i = 0; i < keys.Length; i++)
            {
                string column = c.GetDelimited(c.Map.Table, keys[i].Field);
                if (values[i] == null || values[i] == DBNull.Value)
                    terms.Add(column + " IS NULL");
                else
                {
                    string name = _context.Provider.GetParameterDefault("k" + ps.Count);
                    ps.Add(new Parameter(name, values[i], null));
                    terms.Add(column + " = " + name);
                }
            }
            return string.Join(" AND ", terms);
        }
    }
}

namespace Wilson.ORMapper
{
    /// <summary>Maps objects to the database named by a connection string, using an XML mapping.</summary>
    public class ObjectSpace : IDisposable
    {
        private readonly Context _context;
        private readonly Executor _executor;

        /// <summary>Reads the XML mapping from the stream (the caller opens it, e.g. from its embedded
        /// resource, and may close it afterwards). Mapped types are looked for in the calling assembly,
        /// then in every loaded one. sessionMinutes and cleanupMinutes are accepted as the callers give
        /// them; this stand-in keeps no session cache for them to time out.</summary>
        public ObjectSpace(Stream mappingStream, string connectionString, Provider provider, int sessionMinutes, int cleanupMinutes)
        {
            Connection connection = new Connection(connectionString, provider);
            CustomProvider custom = new CustomProvider(connection.EffectiveProvider);
            Mappings mappings = new Mappings(custom);
            mappings.Load(mappingStream, new[] { Assembly.GetCallingAssembly() });
            _context = new Context(mappings, custom, connection);
            _executor = new Executor(_context, null);
        }

        private ObjectSpace(ObjectSpace shared)
        {
            _context = new Context(shared._context.Mappings, shared._context.Provider, shared._context.Connection);
            _executor = new Executor(_context, null);
        }

        public Context Context { get { return _context; } }

        /// <summary>A new space over the same mappings and database, with its own tracked objects.</summary>
        public ObjectSpace IsolatedContext { get { return new ObjectSpace(this); } }

        public QueryHelper QueryHelper { get { return new QueryHelper(_context.Provider); } }

        /// <summary>Member setters can be made at run time (FieldMap.CreateSetter).</summary>
        public bool CanCreateDynamicSetter { get { return true; } }

        /// <summary>Every command of this space is shown to the interceptor before it runs.</summary>
        public void SetInterceptor(IInterceptCommand interceptor)
        {
            _context.Connection.Interceptor = interceptor;
        }

        /// <summary>Starts tracking the object. Unchanged: its current values count as stored, so a later
        /// PersistChanges writes only what changed. Inserted: it will be inserted. Updated: every field
        /// will be written. Deleted: it will be deleted.</summary>
        public void StartTracking(object entity, InitialState state)
        {
            EntityMap map = MapOf(entity);
            Tracked t = new Tracked { State = state };
            t.Snapshot(map, entity);
            _context.SetTracked(entity, t);
        }

        public void EndTracking(object entity)
        {
            _context.SetTracked(entity, null);
        }

        public void MarkForDeletion(object entity)
        {
            Tracked t = _context.GetTracked(entity);
            if (t == null)
                throw new InvalidOperationException("Object is not tracked: " + entity);
            t.State = InitialState.Deleted;
        }

        public Transaction BeginTransaction()
        {
            return new Transaction(this, _context.Connection.Open(true));
        }

        internal EntityMap MapOf(object entity)
        {
            EntityMap map = _context.Mappings[entity.GetType()];
            if (map == null)
                throw new InvalidOperationException("Type is not mapped: " + entity.GetType());
            return map;
        }

        public T GetObject<T>(object key) { return (T)_executor.GetObject(typeof(T), key); }
        public object GetObject(Type type, object key) { return _executor.GetObject(type, key); }

        public ObjectReader GetObjectReader(ObjectQuery query, params Parameter[] parameters)
        {
            return _context.GetObjectReader(null, query, true, parameters);
        }

        public DataSet GetDataSet(string sql) { return _executor.GetDataSet(null, sql, null); }
        public DataSet GetDataSet(string sql, params Parameter[] parameters) { return _executor.GetDataSet(null, sql, parameters); }
        public DataSet GetDataSet(ObjectQuery query, params Parameter[] parameters) { return _executor.GetDataSet(query, null, parameters); }
        public DataSet GetDataSet(ObjectQuery query, string[] selectFields, params Parameter[] parameters) { return _executor.GetDataSet(query, selectFields, parameters); }

        public int ExecuteCommand(string sql, params Parameter[] parameters) { return _executor.ExecuteCommand(sql, parameters); }
        public int ExecuteDelete(Type type, string whereClause) { return _executor.ExecuteDelete(type, whereClause, null); }
        public int ExecuteDelete(Type type, string whereClause, params Parameter[] parameters) { return _executor.ExecuteDelete(type, whereClause, parameters); }
        public int ExecuteUpdate(Type type, string whereClause, string updateClause, params Parameter[] parameters) { return _executor.ExecuteUpdate(type, whereClause, updateClause, parameters); }
        public object ExecuteScalar(string sql) { return _executor.ExecuteScalar(null, sql, null); }
        public object ExecuteScalar(Type type, string sql, params Parameter[] parameters) { return _executor.ExecuteScalar(type, sql, parameters); }
        public object ExecuteProcedure(SelectProcedure procedure) { return _executor.ExecuteProcedure(procedure); }

        public void Dispose()
        {
        }
    }

    /// <summary>A database transaction of an ObjectSpace; PersistChanges writes tracked objects in it.</summary>
    public class Transaction : IDisposable
    {
        private readonly ObjectSpace _space;
        private readonly Executor _executor;
        private readonly List<KeyValuePair<object, Tracked>> _undo = new List<KeyValuePair<object, Tracked>>();
        private Session _session;

        internal Transaction(ObjectSpace space, Session session)
        {
            _space = space;
            _session = session;
            _executor = new Executor(space.Context, this);
        }

        internal Session Session
        {
            get
            {
                if (_session == null)
                    throw new InvalidOperationException("The transaction has ended");
                return _session;
            }
        }

        /// <summary>True while the transaction is open.</summary>
        public bool IsValid { get { return _session != null; } }

        private Context Ctx { get { return _space.Context; } }

        /// <summary>Writes the tracked object as its state says: insert, update of the changed fields, or
        /// delete. A write that finds no row throws PersistenceException.</summary>
        public void PersistChanges(object entity)
        {
            Tracked t = Ctx.GetTracked(entity);
            if (t == null)
                throw new InvalidOperationException("Object is not tracked: " + entity);
            EntityMap map = _space.MapOf(entity);
            if (map.ReadOnly)
                throw new InvalidOperationException("Type is mapped read-only: " + map.Type);
            Tracked before = t.Copy();
            IObjectNotification note = entity as IObjectNotification;
            try
            {
                switch (t.State)
                {
                    case InitialState.Inserted:
                        Insert(map, entity, note);
                        t.State = InitialState.Unchanged;
                        t.Snapshot(map, entity);
                        break;
                    case InitialState.Deleted:
                        Delete(map, entity, t, note);
                        Ctx.SetTracked(entity, null);
                        break;
                    default:
                        Update(map, entity, t, note);
                        t.State = InitialState.Unchanged;
                        t.Snapshot(map, entity);
                        break;
                }
                _undo.Add(new KeyValuePair<object, Tracked>(entity, before));
            }
            catch (Exception e)
            {
                if (note != null)
                    note.OnPersistError(this, e);
                throw;
            }
        }

        private void Insert(EntityMap map, object entity, IObjectNotification note)
        {
            if (note != null) note.OnCreating(this);
            Commands c = Ctx.CommandsFor(map.EntityType);
            FieldMap[] keys = map.KeyFields;
            foreach (FieldMap k in keys)
                if (map.KeyType == KeyType.System && EntityKey.IsNull(k.GetValue(entity), false))
                    EntityKey.MakeKey(map, k, entity);
            List<FieldMap> readBack = new List<FieldMap>();
            List<string> columns = new List<string>(), places = new List<string>();
            List<Parameter> ps = new List<Parameter>();
            foreach (FieldMap f in map.Fields)
            {
                if (f.IsLookup || f.PersistType == PersistType.ReadOnly) continue;
                object value = f.GetValue(entity);
                if (map.IsKeyMember(f) && (map.KeyType == KeyType.Auto
                    || (map.KeyType == KeyType.Database && (EntityKey.IsNull(value, false) || EntityKey.IsPlaceholder(value)))))
                {
                    readBack.Add(f);
                    continue;
                }
                string name = Ctx.Provider.GetParameterDefault("v" + ps.Count);
                columns.Add(c.GetDelimited(f.Field));
                places.Add(name);
                ps.Add(new Parameter(name, value, f.NullValue));
            }
            string sql = columns.Count == 0
                ? "INSERT INTO " + c.GetTableName() + " DEFAULT VALUES"
                : "INSERT INTO " + c.GetTableName() + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", places) + ")";
            Ctx.Connection.Execute(Session, map.EntityType, CommandInfo.Insert, sql, ps.ToArray());
            if (readBack.Count > 0)
            {
                string select = "SELECT " + string.Join(", ", readBack.Select(f => c.GetDelimited(f.Field))) + " FROM " + c.GetTableName() + " WHERE rowid = last_insert_rowid()";
                using (IDataReader r = Ctx.Connection.Reader(Session, map.EntityType, CommandInfo.Select, select, null, CommandBehavior.Default))
                {
                    if (r.Read())
                        for (int i = 0; i < readBack.Count; i++)
                            readBack[i].SetValue(entity, r.GetValue(i));
                }
            }
            if (note != null) note.OnCreated(this);
        }

        private void Update(EntityMap map, object entity, Tracked t, IObjectNotification note)
        {
            Commands c = Ctx.CommandsFor(map.EntityType);
            List<string> sets = new List<string>();
            List<Parameter> ps = new List<Parameter>();
            foreach (FieldMap f in map.Fields)
            {
                if (f.IsLookup || f.PersistType == PersistType.ReadOnly) continue;
                object now = f.GetValue(entity), was;
                bool known = t.Original.TryGetValue(f, out was);
                if (t.State != InitialState.Updated && known && SameValue(now, was)) continue;
                string name = Ctx.Provider.GetParameterDefault("v" + ps.Count);
                string column = c.GetDelimited(f.Field);
                if (f.ConcurrencyType == ConcurrencyType.Server && known && IsNumber(now) && (was == null || IsNumber(was)))
                {
                    sets.Add(column + " = COALESCE(" + column + ", 0) + " + name);
                    ps.Add(new Parameter(name, Convert.ToDecimal(now) - (was == null ? 0m : Convert.ToDecimal(was)), null));
                }
                else
                {
                    sets.Add(column + " = " + name);
                    ps.Add(new Parameter(name, now, f.NullValue));
                }
            }
            if (sets.Count == 0) return;
            if (note != null) note.OnUpdating(this);
            string where = new Executor(Ctx, this).KeyWhere(c, KeysOrThrow(map), OriginalKey(map, entity, t), ps);
            int rows = Ctx.Connection.Execute(Session, map.EntityType, CommandInfo.Update,
                "UPDATE " + c.GetTableName() + " SET " + string.Join(", ", sets) + " WHERE " + where, ps.ToArray());
            if (rows == 0)
                throw new PersistenceException(string.Format("No {0} row with key {1} was found to update", map.Table, new EntityKey(Ctx, entity, true)));
            if (note != null) note.OnUpdated(this);
        }

        private void Delete(EntityMap map, object entity, Tracked t, IObjectNotification note)
        {
            if (note != null) note.OnDeleting(this);
            Commands c = Ctx.CommandsFor(map.EntityType);
            List<Parameter> ps = new List<Parameter>();
            string where = new Executor(Ctx, this).KeyWhere(c, KeysOrThrow(map), OriginalKey(map, entity, t), ps);
            int rows = Ctx.Connection.Execute(Session, map.EntityType, CommandInfo.Delete, "DELETE FROM " + c.GetTableName() + " WHERE " + where, ps.ToArray());
            if (rows == 0)
                throw new PersistenceException(string.Format("No {0} row with key {1} was found to delete", map.Table, new EntityKey(Ctx, entity, true)));
            if (note != null) note.OnDeleted(this);
        }

        private static FieldMap[] KeysOrThrow(EntityMap map)
        {
            FieldMap[] keys = map.KeyFields;
            if (keys.Length == 0 || map.KeyType == KeyType.None)
                throw new InvalidOperationException("Type has no key to write by: " + map.Type);
            return keys;
        }

        private static object[] OriginalKey(EntityMap map, object entity, Tracked t)
        {
            return map.KeyFields.Select(k =>
            {
                object v;
                return t.Original.TryGetValue(k, out v) ? v : k.GetValue(entity);
            }).ToArray();
        }

        private static bool SameValue(object a, object b)
        {
            if (a is byte[] && b is byte[]) return ((byte[])a).SequenceEqual((byte[])b);
            return Equals(a, b);
        }

        private static bool IsNumber(object o)
        {
            return o is int || o is long || o is short || o is byte || o is decimal || o is double || o is float;
        }

        /// <summary>Makes the writes lasting.</summary>
        public void Commit()
        {
            Session s = Session;
            Ctx.Connection.Intercept(s, CommandInfo.Commit);
            s.DbTransaction.Commit();
            _undo.Clear();
            End();
        }

        /// <summary>Undoes the writes and puts the written objects back in the tracking state they had.</summary>
        public void Rollback()
        {
            Session s = Session;
            Ctx.Connection.Intercept(s, CommandInfo.Rollback);
            try
            {
                s.DbTransaction.Rollback();
            }
            finally
            {
                for (int i = _undo.Count - 1; i >= 0; i--)
                    Ctx.SetTracked(_undo[i].Key, _undo[i].Value);
                _undo.Clear();
                End();
            }
        }

        private void End()
        {
            if (_session != null)
            {
                if (_session.DbTransaction != null)
                    _session.DbTransaction.Dispose();
                _session.Dispose();
                _session = null;
            }
        }

        /// <summary>Rolls back when the transaction is still open.</summary>
        public void Dispose()
        {
            if (_session != null)
                Rollback();
        }

        public T GetObject<T>(object key) { return (T)_executor.GetObject(typeof(T), key); }
        public object GetObject(Type type, object key) { return _executor.GetObject(type, key); }

        public IDataReader GetDataReader(Type entityType, CommandInfo commandInfo, string sql, params Parameter[] parameters)
        {
            return _executor.GetDataReader(entityType, commandInfo, sql, parameters);
        }

        public DataSet GetDataSet(string sql) { return _executor.GetDataSet(null, sql, null); }
        public DataSet GetDataSet(string sql, params Parameter[] parameters) { return _executor.GetDataSet(null, sql, parameters); }
        public DataSet GetDataSet(ObjectQuery query, params Parameter[] parameters) { return _executor.GetDataSet(query, null, parameters); }
        public DataSet GetDataSet(ObjectQuery query, string[] selectFields, params Parameter[] parameters) { return _executor.GetDataSet(query, selectFields, parameters); }

        public int ExecuteCommand(string sql, params Parameter[] parameters) { return _executor.ExecuteCommand(sql, parameters); }
        public int ExecuteDelete(Type type, string whereClause) { return _executor.ExecuteDelete(type, whereClause, null); }
        public int ExecuteDelete(Type type, string whereClause, params Parameter[] parameters) { return _executor.ExecuteDelete(type, whereClause, parameters); }
        public int ExecuteUpdate(Type type, string whereClause, string updateClause, params Parameter[] parameters) { return _executor.ExecuteUpdate(type, whereClause, updateClause, parameters); }
        public object ExecuteScalar(string sql) { return _executor.ExecuteScalar(null, sql, null); }
        public object ExecuteScalar(Type type, string sql, params Parameter[] parameters) { return _executor.ExecuteScalar(type, sql, parameters); }
        public object ExecuteProcedure(SelectProcedure procedure) { return _executor.ExecuteProcedure(procedure); }
    }
}
