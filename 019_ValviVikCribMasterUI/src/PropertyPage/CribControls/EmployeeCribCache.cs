/*
 * Holds VEmployeeSiteCrib objects in a string-keyed cache, fetching each one through the type's
 * static Get method called by reflection; objects cached directly are keyed by their EmployeeID.
 */
namespace ValviVik.CribMaster.UI.PropertyPage.CribControls {
    using System.Reflection;
    using Csla.WORMapper.Util;
    using ValviVik.CribMaster.Data.Security;
    using ValviVik.CribMaster.Util;

    public class EmployeeCribCache : ObjectCacheBase<VEmployeeSiteCrib, string> {
        public EmployeeCribCache(){
            Capacity = 1000;     // this could theoretically get us over 1000 object instances in active memory, but unlikely
            CacheDuration = 60000;
        }

        protected override VEmployeeSiteCrib GetObject(string key){
            VEmployeeSiteCrib empty = null;
            try
            {
                // Any exception is swallowed, and a result of another type becomes null through
                // as, so failures reach callers as null.
                empty = MethodCaller.CallMethodIfImplemented(typeof(VEmployeeSiteCrib), "Get", BindingFlags.Static, new object[] { key }) as VEmployeeSiteCrib;
            }
            catch{}
            return empty;
        }

        public void CacheObject(VEmployeeSiteCrib obj){
            // A null obj throws here before anything is cached.
            base.CacheObject(obj.EmployeeID, obj);
        }

    }
}
