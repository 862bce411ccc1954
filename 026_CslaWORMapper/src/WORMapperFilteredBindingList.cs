using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Csla.WORMapper
{
    #region WORMapperFilteredBindingList
    /// <summary>
    /// Implements the Filter() extension method for WORMapperBusinessBase&lt;T&gt; list.
    /// </summary>
    /// <typeparam name="T">Type of <see cref="WORMapperBusinessBase&lt;T&gt;"/></typeparam>
    public class WORMapperFilteredBindingList<T> : FilteredBindingList<T>, ITypedList where T : WORMapperBusinessBase<T>
    {
        #region Constructor

        /// <summary>
        /// Structure to wrap the WORMapper-based object's list.
        /// </summary>
        /// <param name="list">The list&lt;T&gt; of isolated filtered.</param>
        public WORMapperFilteredBindingList(IList<T> list)
            : base(list) { }

        /// <summary>
        /// Structure to wrap the WORMapper-based object's list.
        /// </summary>
        /// <param name="list">The list&lt;T&gt; of isolated filtered.</param>
        /// <param name="filterProvider"></param>
        public WORMapperFilteredBindingList(IList<T> list, FilterProvider filterProvider)
            : base(list, filterProvider) { }

        #endregion

        #region ITypedList Members

        private static PropertyDescriptorCollection _properties;

        private PropertyDescriptorCollection CachedProperties
        {
            get
            {
                if (_properties == null)
                {
                    _properties = TypeDescriptor.GetProperties(typeof(T),
                        new Attribute[] {
                        new BrowsableAttribute(true) });
                }
                return _properties;
            }
        }

        /// <summary>
        /// Get the property descriptors for the TypedList.
        /// </summary>
        /// <param name="listAccessors">Array of <see cref="PropertyDescriptor"/>.</param>
        /// <returns>Collection of <see cref="PropertyDescriptor"/>.</returns>
        public PropertyDescriptorCollection GetItemProperties(
            System.ComponentModel.PropertyDescriptor[] listAccessors)
        {
            T item = null;

            if (listAccessors == null && _properties != null)
                return _properties;

            if (Count == 0)
            {
                item = WORMapperBusinessBase<T>.CreateChild(
                    new WORMapperBusinessBase<T>.CreateCriteria(KeyGenerateType.none));
            }
            else
            {
                item = this[0];
            }

            if (item is ICustomTypeDescriptor)
            {
                _properties = ((ICustomTypeDescriptor)item).GetProperties(
                    new Attribute[] {
                    new BrowsableAttribute(true) });
                return _properties;
            }

            if (listAccessors == null)
            {
                return CachedProperties;
            }

            return Csla.WORMapper.Util.ListBindingHelper.GetListItemProperties(listAccessors[0].PropertyType);
        }

        /// <summary>
        /// Returns the name of the list.
        /// </summary>
        /// <param name="listAccessors">Array of PropertyDescriptors
        /// for which to return the name.</param>
        /// <returns>A string name for the list.</returns>
        public string GetListName(
            System.ComponentModel.PropertyDescriptor[] listAccessors)
        {
            return typeof(T).Name;
        }

        #endregion
    }

    #endregion
}
