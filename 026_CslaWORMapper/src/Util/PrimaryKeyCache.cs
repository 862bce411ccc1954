/*
 * Caches which primary key values have been seen per table, so existence checks can skip a
 * database lookup. Each table name and key value pair becomes one CachedPrimaryKey that serves as
 * both cache key and cached value.
 */
using log4net;
using System;
using Wilson.ORMapper;

namespace Csla.WORMapper.Util
{
    internal class CachedPrimaryKey
    {
        internal CachedPrimaryKey(string t, object key)
        {
            TableName = t;
            KeyValue = key;
        }
        public string TableName { get; protected set; }
        public object KeyValue { get; protected set; }

        /// <summary>
        /// Two keys are equal when both table name and key value are equal by object.Equals; the
        /// hash shifts the table name's hash left one bit and XORs in the key value's hash.
        /// </summary>
        public override bool Equals(object obj)
        {
            CachedPrimaryKey k = obj as CachedPrimaryKey;
            return (k != null && (object.Equals(this.TableName, k.TableName) && object.Equals(this.KeyValue, k.KeyValue)));
        }

        public override int GetHashCode()
        {
            return this.TableName.GetHashCode() << 1 ^ this.KeyValue.GetHashCode();
        }
    }

    class PrimaryKeyCache : ObjectCacheBase<CachedPrimaryKey, CachedPrimaryKey>
    {

        public bool PrimaryKeyExists(string tableName, object foreignValue)
        {
            return (GetCachedKey(tableName, foreignValue) != null);
        }

        /// <summary>
        /// Builds a probe key and returns the equal entry stored in the cache, or null when none is
        /// cached.
        /// </summary>
        public CachedPrimaryKey GetCachedKey(string tableName, object foreignValue)
        {
            CachedPrimaryKey key = new CachedPrimaryKey(tableName, foreignValue);
            CachedPrimaryKey cachedKey;
            return (PeekCache(key, out cachedKey)) ? cachedKey : null;
        }

        /// <summary>
        /// The same instance is stored as key and value, so a later lookup returns the stored key
        /// object itself.
        /// </summary>
        public void CachePrimaryKey(string tableName, object foreignValue)
        {
            CachedPrimaryKey key = new CachedPrimaryKey(tableName, foreignValue);
            this.CacheObject(key, key);
        }
    }
}
