using System;
using System.Configuration;
using System.Runtime.Caching;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Values a server keeps for a short while instead of reading them again on every request.
    /// An entry lives for the number of seconds in appSettings InMemoryCacheSeconds (60 when not
    /// set) from when it was stored; nothing is kept for a null value.
    /// </summary>
    public class InMemoryCache
    {
        private static readonly InMemoryCache _global = new InMemoryCache(ReadLifetime());

        private readonly MemoryCache _cache;
        private readonly TimeSpan _lifetime;
        private readonly object _sync = new object();

        public InMemoryCache(TimeSpan lifetime)
        {
            _cache = new MemoryCache("CMBOL.InMemoryCache." + Guid.NewGuid().ToString("N"));
            _lifetime = lifetime;
        }

        public static InMemoryCache Global
        {
            get { return _global; }
        }

        private static TimeSpan ReadLifetime()
        {
            int seconds;
            if (!int.TryParse(ConfigurationManager.AppSettings["InMemoryCacheSeconds"], out seconds) || seconds <= 0)
                seconds = 60;
            return TimeSpan.FromSeconds(seconds);
        }

        /// <summary>
        /// The value stored under the key, or null when there is none (or it has expired).
        /// </summary>
        public T Get<T>(string key) where T : class
        {
            return _cache.Get(key) as T;
        }

        public void Set<T>(string key, T value) where T : class
        {
            if (value == null)
                _cache.Remove(key);
            else
                _cache.Set(key, value, DateTimeOffset.Now.Add(_lifetime));
        }

        /// <summary>
        /// The value stored under the key; when there is none, the factory's value, stored for
        /// the next callers. Callers asking for the same missing key at once get one factory call.
        /// </summary>
        public T GetOrSet<T>(string key, Func<T> factory) where T : class
        {
            T value = Get<T>(key);
            if (value != null)
                return value;
            lock (_sync)
            {
                value = Get<T>(key);
                if (value == null)
                {
                    value = factory();
                    Set(key, value);
                }
                return value;
            }
        }
    }
}
