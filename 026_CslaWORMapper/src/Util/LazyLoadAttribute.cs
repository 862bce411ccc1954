using System;

namespace Csla.WORMapper.Util
{
    /// <summary>
    /// This attribute is added to a property or member indicating it should be lazy loaded from the database instead
    /// of fetched when the object is created.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class LazyLoadAttribute : Attribute
    {
        bool _bLazyLoad;

        /// <summary>
        /// Bare use of the attribute turns lazy loading on.
        /// </summary>
        public LazyLoadAttribute()
        {
            _bLazyLoad = true;
        }

        /// <summary>
        /// Passing false keeps a marked member fetched with the object.
        /// </summary>
        public LazyLoadAttribute(bool bLazyLoad)
        {
            _bLazyLoad = bLazyLoad;
        }

        public bool IsLazy
        {
            get
            {
                return _bLazyLoad;
            }
        }

    }
}
