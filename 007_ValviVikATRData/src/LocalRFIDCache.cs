/*
 * Keeps LocalRFID objects in memory keyed by their tag text in upper case. Every override
 * upper-cases the key before passing it on, so "ab12" and "AB12" reach the same entry. A miss
 * loads the first matching row through GetObject. AddNew goes through LocalRFID.Create and then
 * writes the result into the cache. Only writes are serialized by _writeLock.
 */
using Csla.WORMapper;
using Csla.WORMapper.Util;
using System;

namespace ValviVik.ATR.Data
{
    public class LocalRfidCache : ObjectCache<LocalRFID, string>
    {
        private object _writeLock;

        public LocalRfidCache()
        {
            _writeLock = new object();
            AutoLoad = true;
            CacheDuration = int.MaxValue;
        }

        public LocalRFID AddNew(string tag)
        {
            // Create upper-cases the tag only for a new row; the cache key is upper-cased
            // separately here.
            LocalRFID newObject = LocalRFID.Create(tag);
            newObject = WriteCache(tag.ToUpper(), newObject);
            return newObject;
        }

        protected override string GetCacheKey(LocalRFID objectToCache)
        {
            // A null RFID throws here.
            return objectToCache.RFID.ToUpper();
        }

        protected override DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        protected override LocalRFID GetObject(string key)
        {
            return WORMapperBusinessBase<LocalRFID>.GetFirst("RFID={0}", "", key);
        }

        public override LocalRFID WriteCache(string cacheKey, LocalRFID obj)
        {
            // AddNew returns whatever object this call hands back.
            lock (_writeLock) return base.WriteCache(cacheKey.ToUpper(), obj);
        }

        protected override void CacheObject(string cacheKey, LocalRFID objectToCache)
        {
            base.CacheObject(cacheKey.ToUpper(), objectToCache);
        }

        protected override bool IsCacheable(string cacheKey)
        {
            return base.IsCacheable(cacheKey.ToUpper());
        }

        public override LocalRFID ReadCache(string cacheKey)
        {
            return base.ReadCache(cacheKey.ToUpper());
        }

        public override bool PeekCache(string cacheKey, out LocalRFID obj)
        {
            return base.PeekCache(cacheKey.ToUpper(), out obj);
        }

        protected override LocalRFID WriteObject(string key, LocalRFID obj)
        {
            return base.WriteObject(key.ToUpper(), obj);
        }
    }
}
