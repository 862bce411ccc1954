// Stand-in for Wilson ORMapper (not served by any registry): queries, readers and result sets.
// Where and sort clauses are SQL over the mapped columns; values come as parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Wilson.ORMapper.Internals;

namespace Wilson.ORMapper
{
    /// <summary>Selects objects of a type: where, sort, group and a 1-based page.</summary>
    [Serializable]
    public class ObjectQuery
    {
        internal ObjectQuery(Type objectType, string whereClause, string sortClause)
            : this(objectType, whereClause, sortClause, 0, 1, true, null) { }

        public ObjectQuery(Type objectType, string whereClause, string sortClause, int pageSize, int pageIndex, bool skipCounts, string groupClause)
        {
            ObjectType = objectType;
            WhereClause = whereClause ?? string.Empty;
            SortClause = sortClause ?? string.Empty;
            PageSize = pageSize < 0 ? 0 : pageSize;
            PageIndex = pageIndex < 1 ? 1 : pageIndex;
            SkipCounts = skipCounts;
            GroupClause = groupClause;
        }

        public Type ObjectType { get; private set; }
        internal string WhereClause { get; private set; }
        internal string SortClause { get; private set; }
        internal int PageSize { get; private set; }
        internal int PageIndex { get; private set; }
        /// <summary>Kept as the callers give it: this stand-in counts no rows beyond the page it reads.</summary>
        internal bool SkipCounts { get; private set; }
        internal string GroupClause { get; private set; }

        public override string ToString()
        {
            return (ObjectType == null ? "(none)" : ObjectType.Name) + ": " + WhereClause + (string.IsNullOrEmpty(SortClause) ? "" : " ORDER BY " + SortClause);
        }
    }

    [Serializable]
    public class ObjectQuery<T> : ObjectQuery
    {
        public ObjectQuery(string whereClause, string sortClause) : base(typeof(T), whereClause, sortClause) { }
    }

    /// <summary>A query whose expression is a where clause with '?' for each value, in order.</summary>
    [Serializable]
    public class OPathQuery
    {
        public OPathQuery(Type objectType, string expression)
        {
            ObjectType = objectType;
            Expression = expression;
        }

        internal Type ObjectType { get; private set; }
        internal string Expression { get; private set; }

        /// <summary>Checks the type is mapped in the space and turns each '?' into a named placeholder.</summary>
        public CompiledQuery Compile(ObjectSpace space)
        {
            if (space.Context.Mappings[ObjectType] == null)
                throw new InvalidOperationException("Type is not mapped: " + ObjectType);
            StringBuilder sb = new StringBuilder();
            List<string> names = new List<string>();
            bool quoted = false;
            foreach (char c in Expression ?? string.Empty)
            {
                if (c == '\'') quoted = !quoted;
                if (c == '?' && !quoted)
                {
                    string name = space.Context.Provider.GetParameterDefault("O" + names.Count);
                    names.Add(name);
                    sb.Append(name);
                }
                else
                    sb.Append(c);
            }
            return new CompiledQuery(ObjectType, sb.ToString(), names.ToArray());
        }
    }

    /// <summary>An OPathQuery made ready for one ObjectSpace.</summary>
    public class CompiledQuery
    {
        internal CompiledQuery(Type objectType, string whereClause, string[] parameterNames)
        {
            ObjectType = objectType;
            WhereClause = whereClause;
            ParameterNames = parameterNames;
        }

        internal Type ObjectType { get; private set; }
        internal string WhereClause { get; private set; }
        internal string[] ParameterNames { get; private set; }
    }

    /// <summary>A stored procedure call.</summary>
    [Serializable]
    public class SelectProcedure
    {
        public SelectProcedure(Type objectType, string procedureName)
        {
            // The objectType argument is dropped in this stub and only the procedure name is kept,
            // whereas Wilson ORMapper's SelectProcedure keeps the object type so the objects the
            // procedure returns can be built as that type.
            ProcedureName = procedureName;
        }

        internal string ProcedureName { get; private set; }
    }

    /// <summary>Reads objects of a query one by one. Dispose it when done.</summary>
    public class ObjectReader : IDisposable, IEnumerable
    {
        private readonly Commands _commands;
        private IDataReader _reader;
        private Session _session;
        private bool _pending;
        private bool _hasObjects;
        private object _current;

        internal ObjectReader(Commands commands, IDataReader reader, Session session, int pageIndex)
        {
            _commands = commands;
            _reader = reader;
            _session = session;
            PageIndex = pageIndex;
            _hasObjects = _pending = _reader.Read();
        }

        internal Type ObjectType { get { return _commands.Map.EntityType; } }
        public bool HasObjects { get { return _hasObjects; } }
        internal int PageIndex { get; private set; }

        public bool Read()
        {
            if (_reader == null) return false;
            bool has = _pending || _reader.Read();
            _pending = false;
            if (!has)
            {
                _current = null;
                return false;
            }
            _current = Materialize();
            return true;
        }

        public object Current()
        {
            return _current;
        }

        private object Materialize()
        {
            object entity = Activator.CreateInstance(_commands.Map.EntityType, true);
            IList<FieldMap> fields = _commands.SelectFields;
            for (int i = 0; i < fields.Count; i++)
                fields[i].SetValue(entity, _reader.GetValue(i));
            IObjectNotification note = entity as IObjectNotification;
            if (note != null)
                note.OnMaterialized(_reader);
            return entity;
        }

        private void Close()
        {
            if (_reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
            if (_session != null)
            {
                _session.Dispose();
                _session = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public IEnumerator GetEnumerator()
        {
            while (Read())
                yield return _current;
        }
    }

    public class ObjectReader<T> : ObjectReader, IEnumerable<T>
    {
        internal ObjectReader(Commands commands, IDataReader reader, Session session, int pageIndex)
            : base(commands, reader, session, pageIndex) { }

        public new T Current()
        {
            return (T)base.Current();
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            while (Read())
                yield return Current();
        }
    }

    /// <summary>The objects of one page of a query, found by index or by key.</summary>
    [Serializable]
    public class ObjectSet : IList
    {
        private readonly List<object> _items = new List<object>();
        private readonly List<object> _keys = new List<object>();

        internal ObjectSet(int pageIndex)
        {
            PageIndex = pageIndex;
        }

        /// <summary>The 1-based page of the query this set holds.</summary>
        public int PageIndex { get; private set; }
        public int Count { get { return _items.Count; } }
        /// <summary>Setting keeps the key of the position (the new object has the same key).</summary>
        public object this[int index] { get { return _items[index]; } set { _items[index] = value; } }

        internal void Add(object item, object key)
        {
            _items.Add(item);
            _keys.Add(key);
        }

        /// <summary>Position of the object with the key in this set, or -1.</summary>
        public int IndexOfKey(object key)
        {
            ArrayKeyComparer comparer = new ArrayKeyComparer();
            for (int i = 0; i < _keys.Count; i++)
                if (comparer.Compare(_keys[i], key) == 0)
                    return i;
            return -1;
        }

        /// <summary>Puts newValue under newKey where the object with oldKey was; false when not found.</summary>
        public bool Replace(object oldKey, object newKey, object newValue)
        {
            int i = IndexOfKey(oldKey);
            if (i < 0) return false;
            _items[i] = newValue;
            _keys[i] = newKey;
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        public bool Contains(object value) { return _items.Contains(value); }
        public int IndexOf(object value) { return _items.IndexOf(value); }
        public void CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
        public bool IsReadOnly { get { return true; } }
        public bool IsFixedSize { get { return true; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return _items; } }
        int IList.Add(object value) { throw new NotSupportedException("An ObjectSet holds the objects of its query"); }
        void IList.Clear() { throw new NotSupportedException("An ObjectSet holds the objects of its query"); }
        void IList.Insert(int index, object value) { throw new NotSupportedException("An ObjectSet holds the objects of its query"); }
        void IList.Remove(object value) { throw new NotSupportedException("An ObjectSet holds the objects of its query"); }
        void IList.RemoveAt(int index) { throw new NotSupportedException("An ObjectSet holds the objects of its query"); }
    }

    /// <summary>Compares keys, which are single values or arrays of values.</summary>
    public class ArrayKeyComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            object[] a = x as object[], b = y as object[];
            if (a != null && a.Length == 1 && b == null) return Compare(a[0], y);
            if (b != null && b.Length == 1 && a == null) return Compare(x, b[0]);
            if (a == null || b == null)
            {
                if (x == null || x == DBNull.Value) return (y == null || y == DBNull.Value) ? 0 : -1;
                if (y == null || y == DBNull.Value) return 1;
                if (x.Equals(y)) return 0;
                if (IsNumber(x) && IsNumber(y)) return Convert.ToDecimal(x).CompareTo(Convert.ToDecimal(y));
                IComparable c = x as IComparable;
                if (c != null && x.GetType() == y.GetType()) return c.CompareTo(y);
                return string.CompareOrdinal(x.ToString(), y.ToString());
            }
            if (a.Length != b.Length) return a.Length.CompareTo(b.Length);
            for (int i = 0; i < a.Length; i++)
            {
                int r = Compare(a[i], b[i]);
                if (r != 0) return r;
            }
            return 0;
        }

        public int GetHashCode(object key)
        {
            object[] a = key as object[];
            if (a == null) return key == null ? 0 : (IsNumber(key) ? Convert.ToDecimal(key).GetHashCode() : key.GetHashCode());
            int h = 17;
            foreach (object o in a)
                h = h * 31 + GetHashCode(o);
            return h;
        }

        private static bool IsNumber(object o)
        {
            return o is int || o is long || o is short || o is byte || o is decimal || o is double || o is float || o is uint || o is ulong || o is ushort || o is sbyte;
        }
    }
}

namespace Wilson.ORMapper.Internals
{
    /// <summary>The key of an entity: its key members' values (an object[] when there are several).</summary>
    public class EntityKey
    {
        private static long _placeholder;

        /// <summary>Reads the key of the entity. For an entity not yet persisted whose key is empty, a
        /// database-made key (Auto, Database) gets a negative placeholder and a System key (or any Guid
        /// key) a new Guid, so that new objects tell apart before they are inserted.</summary>
        public EntityKey(Context context, object entity, bool isPersisted)
        {
            EntityMap map = context.Mappings[entity.GetType()];
            if (map == null)
                throw new InvalidOperationException("Type is not mapped: " + entity.GetType());
            Type = map.EntityType;
            FieldMap[] keys = map.KeyFields;
            if (!isPersisted)
                foreach (FieldMap f in keys)
                    if (IsNull(f.GetValue(entity), false))
                        MakeKey(map, f, entity);
            object[] values = keys.Select(f => f.GetValue(entity)).ToArray();
            Value = values.Length == 1 ? values[0] : values;
        }

        internal static void MakeKey(EntityMap map, FieldMap f, object entity)
        {
            Type t = Nullable.GetUnderlyingType(f.MemberType) ?? f.MemberType;
            if (map.KeyType == KeyType.System || t == typeof(Guid))
                f.SetValue(entity, t == typeof(string) ? (object)Guid.NewGuid().ToString() : Guid.NewGuid());
            else if ((map.KeyType == KeyType.Auto || map.KeyType == KeyType.Database) && (t == typeof(int) || t == typeof(long) || t == typeof(short)))
                f.SetValue(entity, System.Threading.Interlocked.Decrement(ref _placeholder));
        }

        internal static bool IsPlaceholder(object value)
        {
            return (value is int || value is long || value is short || value is sbyte) && Convert.ToInt64(value) < 0;
        }

        internal Type Type { get; private set; }
        public object Value { get; private set; }

        /// <summary>True for a key value that holds no key: null, DBNull, an empty string, an empty Guid,
        /// or zero unless zeroIsKey.</summary>
        public static bool IsNull(object value, bool zeroIsKey)
        {
            if (value == null || value == DBNull.Value) return true;
            if (value is string) return ((string)value).Trim().Length == 0;
            if (value is Guid) return (Guid)value == Guid.Empty;
            object[] a = value as object[];
            if (a != null) return a.All(v => IsNull(v, zeroIsKey));
            if (!zeroIsKey && (value is int || value is long || value is short || value is byte || value is decimal || value is double || value is float))
                return Convert.ToDecimal(value) == 0;
            return false;
        }

        public override bool Equals(object obj)
        {
            EntityKey other = obj as EntityKey;
            return other != null && other.Type == Type && new ArrayKeyComparer().Compare(Value, other.Value) == 0;
        }

        public override int GetHashCode()
        {
            return new ArrayKeyComparer().GetHashCode(Value) ^ (Type == null ? 0 : Type.GetHashCode());
        }

        public override string ToString()
        {
            object[] a = Value as object[];
            return Type.Name + ":" + (a != null ? string.Join(",", a) : Convert.ToString(Value));
        }
    }
}
