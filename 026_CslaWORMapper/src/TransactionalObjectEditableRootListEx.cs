using System;
using System.Collections.Generic;
using System.ComponentModel;
using Csla.WORMapper.Util;

namespace Csla.WORMapper
{
  /// <summary>
  /// Implements an editable root list that is also dynamically typed.
  /// </summary>
  /// <remarks>
  /// <para>
  /// The type of the items contained in the list must be
  /// specified as a generic parameter when inheriting from
  /// this class.
  /// </para><para>
  /// In addition to the strongly typed versions of IList, Insert, and
  /// Indexer, this dynamic collection can automatically
  /// add objects to itself based on a criteria of the child collection
  /// object.  To add elements, add a new Criteria parameter to
  /// your data access layer and call the Add method with the
  /// results of the object reader.  It will create new child
  /// objects in this collection.
  /// </para>
  /// </remarks>
  /// <typeparam name="T">
  /// The type of the <see cref="TransactionalObjectEditableRootListEx"/>.
  /// </typeparam>
  /// <typeparam name="C">
  /// The type of child items contained in the list.
  /// </typeparam>
  [Serializable()]
  public abstract class TransactionalObjectEditableRootListEx<T, C, S> : TransactionalObjectEditableRootList<T, C, S>, ITypedList
    where T : TransactionalObjectEditableRootListEx<T, C, S>, new()
    where C : BusinessBase<C>, ISimpleTransaction, ICustomTypeDescriptor
    where S : WORMapperBusinessBase<S>
  {
    // cached property information
    private static PropertyDescriptorCollection _properties;

    /// <summary>
    /// Cached per closed generic type, because the field is static; the first caller fills it.
    /// </summary>
    private PropertyDescriptorCollection CachedProperties
    {
      get
      {
        if (_properties == null)
        {
          _properties = TypeDescriptor.GetProperties(
            typeof(T),
            new Attribute[] { new BrowsableAttribute(true) });
        }
        return _properties;
      }
    }

    // *** ITypedList implementation ****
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
    public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
    {
      C item = null;
      // After the first call, requests without accessors reuse the descriptors for the whole type,
      // even if the list contents changed.
      if (listAccessors == null &&
        _properties != null)
      {
        return _properties;
      }
      if (this.Count == 0)
      {
        // With an empty list a throwaway child is built through its non-public constructor just to
        // read its descriptors.
        item = (C)Activator.CreateInstance(typeof(C), true);
      }
      else
      {
        item = this[0];
      }

      if (item != null)
      {
        // The shared cache is overwritten with the child's descriptors, which the CachedProperties
        // path would only use when it is still empty.
        _properties = item.GetProperties(
          new Attribute[] { new BrowsableAttribute(true) });
        return _properties;
      }
      if (listAccessors == null)
      {
        return CachedProperties;
      }
      // A nested accessor asks for the descriptors of the first accessor's property type.
      return ListBindingHelper.GetListItemProperties(
        listAccessors[0].PropertyType);
    }

    /// <summary>
    /// Gets the name of the list.
    /// </summary>
    /// <param name="listAccessors">
    /// An array of <see cref="PropertyDescriptor"/> objects, for which
    /// the list name is returned. This can be a null reference.
    /// </param>
	public string GetListName(System.ComponentModel.PropertyDescriptor[] listAccessors)
    {
      // Binding sees the list type name, whatever the accessors are.
      return typeof(T).Name;
    }
  }
}
