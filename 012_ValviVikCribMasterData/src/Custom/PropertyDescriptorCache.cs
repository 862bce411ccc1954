/*
 * Builds and caches property descriptors for an object with custom fields: its ordinary properties
 * plus one string descriptor per custom field name. Two caches are kept, one for the unfiltered
 * collection and one for the most recently used attribute filter, and a call with a different
 * filter replaces the filtered cache. The caches are keyed only by the attributes, so once a
 * collection is built, later calls return it whatever source or field names they pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ValviVik.CribMaster.Data.Custom
{
    public class PropertyDescriptorCache
    {
        PropertyDescriptorCollection _propCache;
        FilterCache _filterCache;

        public PropertyDescriptorCollection GetPropertyDescriptorCollection(Attribute[] attributes, IWxCustomFields source, IEnumerable<String> customFieldNames)
        {
            bool hasFilters = attributes != null && attributes.Length > 0;

            PropertyDescriptorCollection basicPropertyCollection = _propCache;
            FilterCache filterCache = _filterCache;
            // the cache has a valid collection
            if (hasFilters && filterCache != null && filterCache.IsValid(attributes))
                return filterCache.FilteredProperties;
            if (!hasFilters && basicPropertyCollection != null)
                return basicPropertyCollection;

            // otherwise, rebuild our cache
            basicPropertyCollection = new PropertyDescriptorCollection(null);
            // Appending existing collection.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(source.GetType(), attributes))
                basicPropertyCollection.Add(property);
            //Appending custom field collection.
            if (customFieldNames != null && source != null)
            {
                foreach (String customFieldName in customFieldNames)
                {
                    // Names starting with UDF, in any letter case, get editable descriptors; every
                    // other custom field name is browsable but read-only.
                    if (customFieldName.StartsWith("UDF", StringComparison.OrdinalIgnoreCase))
                    {
                        basicPropertyCollection.Add(new GenericPropertyDescriptor(
                            source.GetType(),
                            typeof(String),
                            customFieldName,
                            new Attribute[] { new BrowsableAttribute(true) },
                            true));
                    }
                    else
                    {
                        basicPropertyCollection.Add(new GenericPropertyDescriptor(
                            source.GetType(),
                            typeof(String),
                            customFieldName,
                            new Attribute[] { new BrowsableAttribute(true), new ReadOnlyAttribute(true) },
                            true));
                    }
                }
            }
            // reactivate cache
            if (hasFilters)
            {
                 filterCache = new FilterCache();
                filterCache.Attributes = attributes;
                filterCache.FilteredProperties = basicPropertyCollection;
                _filterCache = filterCache;
            }
            else
            {
                _propCache = basicPropertyCollection;
            }
            return basicPropertyCollection;

        }

        /// <summary>
        /// Remembers one attribute filter together with the collection built for it.
        /// </summary>
        internal class FilterCache
        {
            public Attribute[] Attributes;
            public PropertyDescriptorCollection FilteredProperties;

            /// <summary>
            /// Attributes are compared in order with Attribute.Match, so a different order, a
            /// different count or a null array forces a rebuild. For example, a cached
            /// {Browsable(true)} matches a new {Browsable(true)} but not {Browsable(false)}.
            /// </summary>
            public bool IsValid(Attribute[] other)
            {
                if (other == null || Attributes == null)
                    return false;
                if (Attributes.Length != other.Length)
                    return false;

                for (int i = 0; i < other.Length; i++)
                {
                    if (!Attributes[i].Match(other[i]))
                        return false;
                }
                return true;
            }
        }
    }
}
