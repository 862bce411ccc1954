using System;
using System.Collections.Generic;

namespace Csla.WORMapper.Util
{
	/// <summary>
	/// A keyed cache of objects: entries expire after CacheDuration seconds (0: never), and past
	/// Capacity entries (0: no limit) the least recently used one is dropped. A miss is filled
	/// through GetObject.
	/// </summary>
	public abstract class ObjectCacheBase<T, K>
	{
		protected internal class ObjectCacheObj
		{
			internal T _cachedObj;
			internal DateTime _cachedAt;
			internal long _lastUsed;

			internal ObjectCacheObj(T obj, DateTime cachedAt, long use)
			{
				_cachedObj = obj;
				_cachedAt = cachedAt;
				_lastUsed = use;
			}
		}

		private readonly object _syncRoot = new object();
		private Dictionary<K, ObjectCacheObj> _lookupCache;
		private long _useCounter;
		private int _capacity;
		private bool _flushOnTransactionRollback;

		protected object SyncRoot
		{
			get { return _syncRoot; }
		}

		/// <summary>
		/// The entries; the first use creates them (and calls OnCreateCache).
		/// </summary>
		protected Dictionary<K, ObjectCacheObj> LookupCache
		{
			get
			{
				if (_lookupCache == null)
				{
					lock (_syncRoot)
					{
						if (_lookupCache == null)
						{
							_lookupCache = new Dictionary<K, ObjectCacheObj>();
							OnCreateCache();
						}
					}
				}
				return _lookupCache;
			}
		}

		/// <summary>
		/// Seconds an entry stays valid; 0 keeps entries until removed.
		/// </summary>
		public int CacheDuration { get; set; }

		public virtual int Capacity
		{
			get { return _capacity; }
			set { _capacity = value; }
		}

		/// <summary>
		/// Empties the cache when a transaction rolls back, since entries may hold its changes.
		/// </summary>
		public bool FlushOnTransactionRollback
		{
			get { return _flushOnTransactionRollback; }
			set
			{
				if (value && !_flushOnTransactionRollback)
					TransactionContext.TransactionEvent += OnTransactionEvent;
				else if (!value && _flushOnTransactionRollback)
					TransactionContext.TransactionEvent -= OnTransactionEvent;
				_flushOnTransactionRollback = value;
			}
		}

		/// <summary>
		/// True when some entry is past its duration.
		/// </summary>
		protected bool IsAnyExpired
		{
			get
			{
				lock (_syncRoot)
				{
					foreach (ObjectCacheObj entry in LookupCache.Values)
					{
						if (IsExpired(entry))
							return true;
					}
				}
				return false;
			}
		}

		protected virtual void OnCreateCache()
		{
		}

		/// <summary>
		/// Fetches an object that is not cached; default(T) when it cannot.
		/// </summary>
		protected virtual T GetObject(K key)
		{
			return default(T);
		}

		/// <summary>
		/// The clock entries are stamped and expired by.
		/// </summary>
		protected virtual DateTime GetCurrentTime()
		{
			return DateTimeHelper.Now;
		}

		/// <summary>
		/// Whether an object may be cached under the key.
		/// </summary>
		protected virtual bool IsCacheable(K key)
		{
			return key != null;
		}

		/// <summary>
		/// The cached object, else the one GetObject finds (then cached).
		/// </summary>
		public virtual T ReadCache(K key)
		{
			T obj;
			if (PeekCache(key, out obj))
				return obj;

			obj = GetObject(key);
			if (obj != null)
				obj = WriteCache(key, obj);
			return obj;
		}

		/// <summary>
		/// The object already cached under the key, else obj, now cached.
		/// </summary>
		public virtual T WriteCache(K key, T obj)
		{
			lock (_syncRoot)
			{
				T cached;
				if (PeekCache(key, out cached))
					return cached;
				CacheObject(key, obj);
				return obj;
			}
		}

		protected virtual void CacheObject(K key, T obj)
		{
			if (IsCacheable(key))
				WriteObject(key, obj);
		}

		/// <summary>
		/// Stores the object under the key (replacing any entry) and drops the least recently
		/// used entries past Capacity.
		/// </summary>
		protected virtual T WriteObject(K key, T obj)
		{
			lock (_syncRoot)
			{
				LookupCache[key] = new ObjectCacheObj(obj, GetCurrentTime(), ++_useCounter);
				while (Capacity > 0 && LookupCache.Count > Capacity)
				{
					K oldest = default(K);
					long oldestUse = long.MaxValue;
					foreach (KeyValuePair<K, ObjectCacheObj> entry in LookupCache)
					{
						if (entry.Value._lastUsed < oldestUse)
						{
							oldestUse = entry.Value._lastUsed;
							oldest = entry.Key;
						}
					}
					LookupCache.Remove(oldest);
				}
			}
			return obj;
		}

		/// <summary>
		/// The cached, unexpired object of the key, without fetching.
		/// </summary>
		public virtual bool PeekCache(K key, out T obj)
		{
			lock (_syncRoot)
			{
				ObjectCacheObj entry;
				if (key != null && LookupCache.TryGetValue(key, out entry))
				{
					if (!IsExpired(entry))
					{
						entry._lastUsed = ++_useCounter;
						obj = entry._cachedObj;
						return true;
					}
					LookupCache.Remove(key);
				}
			}
			obj = default(T);
			return false;
		}

		public void RemoveKey(K key)
		{
			lock (_syncRoot)
			{
				LookupCache.Remove(key);
			}
		}

		public void ClearCache()
		{
			lock (_syncRoot)
			{
				LookupCache.Clear();
			}
		}

		private bool IsExpired(ObjectCacheObj entry)
		{
			return CacheDuration > 0 && (GetCurrentTime() - entry._cachedAt).TotalSeconds > CacheDuration;
		}

		private void OnTransactionEvent(object sender, TransactionContext.TransactionEventArgs args)
		{
			if (args.TransType == TransactionContext.TransactionType.Rollback)
				ClearCache();
		}
	}

	/// <summary>
	/// A cache of a business type's rows by primary key: a miss loads the row, AutoLoad loads
	/// the whole table on first use.
	/// </summary>
	public class ObjectCache<T, K> : AutoLoadObjectCache<T, K> where T : WORMapperBusinessBase<T>
	{
		protected override IList<T> GetObjectList()
		{
			return WORMapperBusinessBase<T>.GetAll();
		}

		protected override K GetCacheKey(T objectToCache)
		{
			return (K)objectToCache.GetPrimaryKeyValue();
		}

		protected override T GetObject(K key)
		{
			return WORMapperBusinessBase<T>.Get(key);
		}
	}
}
