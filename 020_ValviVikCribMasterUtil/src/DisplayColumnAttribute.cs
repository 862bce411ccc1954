using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// Marks a property as a default grid column: its caption and its place among the visible
    /// columns (a negative index gives a hidden column).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class DisplayColumnAttribute : Attribute
    {
        /// <summary>A column given by caption alone has no place among the visible ones: it is hidden.</summary>
        public DisplayColumnAttribute(string caption) : this(caption, -1)
        {
        }

        public DisplayColumnAttribute(string caption, int visibilityIndex)
        {
            Caption = caption;
            VisibilityIndex = visibilityIndex;
        }

        public string Caption { get; private set; }

        public int VisibilityIndex { get; private set; }

        /// <summary>
        /// The properties that carry the attribute, ordered by VisibilityIndex (properties with the
        /// same index keep their declaration order).
        /// </summary>
        public static List<KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>> GetDefaultColumnAttributes(PropertyDescriptorCollection props)
        {
            List<KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>> list = new List<KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>>();
            foreach (PropertyDescriptor prop in props)
            {
                DisplayColumnAttribute attr = prop.Attributes[typeof(DisplayColumnAttribute)] as DisplayColumnAttribute;
                if (attr != null)
                {
                    list.Add(new KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>(prop, attr));
                }
            }
            return new List<KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>>(
                System.Linq.Enumerable.OrderBy(list, kvp => kvp.Value.VisibilityIndex));
        }
    }

    /// <summary>
    /// Names the column (and direction) a list of the class is sorted by when none is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class DefaultSortAttribute : Attribute
    {
        public DefaultSortAttribute(string columnName) : this(columnName, DefaultSortType.Ascending)
        {
        }

        public DefaultSortAttribute(string columnName, DefaultSortType sortType)
        {
            ColumnName = columnName;
            SortType = sortType;
        }

        public string ColumnName { get; private set; }

        public DefaultSortType SortType { get; private set; }
    }
}
