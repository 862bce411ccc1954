using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;


namespace Csla.WORMapper.Util
{
    public abstract class AutoLoadObjectCache<T, K> : ObjectCacheBase<T, K>
    {
        #region instance API

        private bool _autoLoad;

        /// <summary>
        /// Deriving classes override this to actually return a list of the objects/rows from which to populate the cache
        /// </summary>
        protected abstract System.Collections.Generic.IList<T> GetObjectList();

        /// <summary>
        /// Derived classes override this to actually retrieve/derive the lookup key that will be used to retrieve the 
        /// given object from the cache lookup dictionary
        /// </summary>
        protected abstract K GetCacheKey(T objectToCache);

        protected override void OnCreateCache()
        {
            if (AutoLoad)
            {
                LoadCache();
            }
        }

        public void LoadCache(bool bFlush)
        {
            IList<T> l = GetObjectList();
            lock (SyncRoot)
            {
                if (bFlush)
                {
                    LookupCache.Clear();
                }
                foreach (T obj in l)
                {
                    CacheObject(GetCacheKey(obj), obj);
                }
            }
        }

        public void LoadCache()
        {
            this.LoadCache(true);
        }

        public void CacheObject(T obj)
        {
            CacheObject(GetCacheKey(obj), obj);
        }

        /// <summary>
        /// Cache an object with the desired key value of the retrieved object.  Returns the cached object if one exists for
        /// the given key, else returns the new object and caches it for future lookup.
        /// </summary>
        public T WriteCache(T obj)
        {
            return WriteCache(GetCacheKey(obj), obj);
        }

 
        /// <summary>
        /// Denotes whether the data will be auto-loaded on the first hit
        /// </summary>
        public bool AutoLoad
        {
            get { return _autoLoad; }
            set
            {
                if (value && this.Capacity > 0)
                {
                    throw new ArgumentException("AutoLoad can not be set for capacity-limited cache");
                }

                _autoLoad = value; 
            }
        }

        /// <summary>
        /// Max number of objects to cache before removing (expunging) the least recently used object
        /// </summary>
        public override int Capacity
        {
            get
            {
                return base.Capacity;
            }
            set
            {
                if (value > 0 && AutoLoad)
                {
                    throw new ArgumentException("Capacity can not be set for auto-loading cache");
                }

                base.Capacity = value;
            }
        }


        /// <summary>
        /// Retrieves a list of the objects currently in the cache
        /// </summary>
        public IList<T> GetList()
        {
            return GetList(AutoLoad && IsAnyExpired);
        }


        public IList<T> GetList(bool bForceReload)
        {
            if (bForceReload)
            {
                LoadCache();
            }
            return new BindingList<T>(GetCacheContents(true));
        }


        public T[] GetCacheContents(bool bSort)
        {
            T[] values;
            lock (SyncRoot)
            {
                values = new T[LookupCache.Count];
                int i = 0;
                foreach (ObjectCacheObj objCacheObj in LookupCache.Values)
                {
                    values[i++] = objCacheObj._cachedObj;
                }
            }

            if (bSort)
            {
                Array.Sort(values);
            }
            return values;
        }

        public T LocateCacheEntry(System.Func<T, bool> decide)
        {
            lock(SyncRoot)
            {
                foreach (ObjectCacheObj objCacheObj in LookupCache.Values)
                {
                    if (decide(objCacheObj._cachedObj))
                    {
                        return objCacheObj._cachedObj;
                    }
                }
            }
            return default(T);
        }
        #endregion
    }
}
