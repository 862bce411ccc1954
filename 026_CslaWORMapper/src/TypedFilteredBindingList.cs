using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using Csla.WORMapper.Util;

namespace Csla.WORMapper
{
  /// <summary>
  /// This type is the same as a FilteredBindingList, but also
  /// provides support for ITypedList which allows more efficient
  /// generation of a PropertiesDescriptorCollection since that
  /// can be static rather than requiring the use of reflection
  /// to go get all the property information.
  /// </summary>
  /// <typeparam name="T">Type of underlying collection.</typeparam>
  [Serializable]
  public class TypedFilteredBindingList<T> : 
    FilteredBindingList<T>, ITypedList
    where T : WORMapperBusinessBase<T>
  {
    // cached property information
    private static PropertyDescriptorCollection _properties;

    /// <summary>
    /// Creates an instance of the TypedFilteredBindingList object.
    /// </summary>
    /// <param name="list">The list to filter.</param>
    public TypedFilteredBindingList(IList<T> list) :
      base(list) { }

    /// <summary>
    /// Creates an instance of the TypedFilteredBindingList object.
    /// </summary>
    /// <param name="list">The list to filter.</param>
    /// <param name="filterProvider">Method returning filter strings.</param>
    public TypedFilteredBindingList(IList<T> list, 
                                    FilterProvider filterProvider) :
      base(list, filterProvider) { }

    private PropertyDescriptorCollection CachedProperties
    {
      get
      {
        // Static, so one cache is shared by every list of the same T.
        if (_properties == null)
        {
          _properties = TypeDescriptor.GetProperties(
            typeof(T),
            new Attribute[] { new BrowsableAttribute(true) });
        }
        return _properties;
      }
    }

    /// <summary>
    /// Returns the properties for the contained item type or,
    /// if no items are available, the properties for the
    /// contained item type itself.
    /// </summary>
    /// <param name="listAccessors">
    /// An array of <see cref="PropertyDescriptor"/> objects for
    /// which to return the property descriptors.
    /// </param>
    /// <returns>
    /// A <see cref="PropertyDescriptorCollection"/> for the
    /// properties.
    /// </returns>
    public PropertyDescriptorCollection GetItemProperties(
      PropertyDescriptor[] listAccessors)
    {
      T item = null;
      if (listAccessors == null &&
        _properties != null)
      {
        return _properties;
      }
      if (this.Count == 0)
      {
        // With an empty list a new item is created only to read its descriptors.
        item = WORMapperBusinessBase<T>.Create();
      }
      else
      {
        item = this[0];
      }
      // Only items that describe themselves fill the cache here; other items fall through to
      // reflection or to the first accessor's type.
      if (item is ICustomTypeDescriptor)
      {
        _properties = ((ICustomTypeDescriptor)item).GetProperties(
          new Attribute[] { new BrowsableAttribute(true) });
        return _properties;
      }
      if (listAccessors == null)
      {
        return CachedProperties;
      }
      return ListBindingHelper.GetListItemProperties(
        listAccessors[0].PropertyType);
    }

	public string GetListName(PropertyDescriptor[] listAccessors)
    {
      // Binding sees the item type name, whatever the accessors are.
      return typeof(T).Name;
    }
  }
}
