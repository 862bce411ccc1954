using Csla.WORMapper.Util;
using Csla.Core;

namespace ValviVik.CribMaster.Data.Util
{
   /// <summary>
   /// Caches SiteProfile objects by string key for 300 in CacheDuration units, loading them
   /// automatically on a miss.
   /// </summary>
   public class SiteProfileCache : ObjectCache<SiteProfile, string>
   {
      internal SiteProfileCache()
      {
         AutoLoad = true;
         CacheDuration = 300;
      }

      protected override void CacheObject(string cacheKey, SiteProfile objectToCache)
      {
         // Delete the site's parent to improve our chances of it
         // getting reaped by the garbage collector
         ((IEditableBusinessObject)objectToCache).SetParent(null);
         base.CacheObject(cacheKey, objectToCache);
      }
   }
}
