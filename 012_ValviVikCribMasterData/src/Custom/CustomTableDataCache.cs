using Csla.WORMapper.Util;
using Csla;

namespace ValviVik.CribMaster.Data.Custom
{
    /// <summary>
    /// This class is implemented as a singleton pattern with a property 'Cache'.
    /// This class also takes advantage of the properties already built within ObjectCacheBase
    /// to limit cache usage.  The default for this class is a 900 second duration setting.
    /// </summary>
    public class CustomTableDataCache : ObjectCacheBase<CustomTableEditableRootList, CustomTableData.Criteria>
    {


        #region Singleton Pattern

        public CustomTableDataCache()
        {
            // Entries expire after 900 seconds, so edits to UDT lists can take up to 15 minutes to
            // show through this cache.
            CacheDuration = 900;
        }

        class Singleton
        {
            /// <summary>
            /// The nested class defers creating the singleton until Cache is first used.
            /// </summary>
            internal static readonly CustomTableDataCache _singleton = new CustomTableDataCache();
        }

        internal static CustomTableDataCache Cache { get { return CustomTableDataCache.Singleton._singleton; } }

        #endregion

        /// <summary>
        /// Cache misses go through the data portal using the criteria as the key.
        /// </summary>
        protected override CustomTableEditableRootList GetObject(CustomTableData.Criteria key)
        {
            return DataPortal.Fetch<CustomTableEditableRootList>(key);
        }

        /// <summary>
        /// Gets cached UDT list .
        /// </summary>
        public static CustomTableEditableRootList GetCachedList(CustomTableData.Criteria criteria)
        {
            return Cache.ReadCache(criteria);
        }
    }
}
