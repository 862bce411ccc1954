using System;
using System.ComponentModel;
using System.Linq;
using Wilson.ORMapper;

namespace Csla.WORMapper
{
  /// <summary>
  /// Implements a root (non-child) editable list. 
  /// </summary>
  /// <remarks>
  /// <para>
  /// The type of the items contained in the list must be
  /// specified as a generic parameter when inheriting from
  /// this class.
  /// </para><para>
  /// An instance of this class can be given a parent reference and
  /// can walk its ancestry tree to find the root object.
  /// </para>
  /// </remarks>
  /// <typeparam name="T">
  /// The type of the <see cref="TransactionalObjectEditableRootListBase"/>.
  /// </typeparam>
  /// <typeparam name="C">
  /// The type of child items contained in the list.
  /// </typeparam>
  [Serializable()]
  public abstract class TransactionalObjectEditableRootListBase<T, C> : EditableRootListBase<C>, Core.ITrackStatus, IChild
    where T : TransactionalObjectEditableRootListBase<T, C>
    where C : BusinessBase<C>, ISimpleTransaction
  {
    private Core.IParent _parent;

    #region Constructor

    /// <summary>
    /// Creates a new instance of the <see cref="TransactionalObjectEditableRootListBase"/> collection.
    /// </summary>
    protected TransactionalObjectEditableRootListBase()
    {
      RaiseListChangedEvents = true;
    }

    #endregion

    #region Create

    /// <summary>
    /// Creates a new instance of type T.
    /// </summary>
    public static T Create()
    {
      return Activator.CreateInstance<T>();
    }

    /// <summary>
    /// Create child items when the EditableRootList is created.
    /// </summary>
    protected override void OnAddingNew(AddingNewEventArgs e)
    {
      base.OnAddingNew(e);

      if (e.NewObject == null)
      {
        C item = DataPortal.Create<C>();
        e.NewObject = item;
      }
    }

    #endregion

    #region DataPortal_Fetch

    /// <summary>
    /// Fetching is not supported by this list.
    /// </summary>
    /// <param name="criteria">Not used.</param>
    protected override void DataPortal_Fetch(object criteria)
    {
      // Loading belongs to subclasses that override this; the base list has no query to run.
      throw new NotSupportedException();
    }

    #endregion

    #region IsDirty, IsValid

    /// <summary>
    /// Gets a value indicating whether this object's data is valid
    /// and can be saved.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public virtual bool IsValid
    {
      get
      {
        // One invalid child makes the whole list invalid; an empty list is valid.
        foreach (C item in this)
          if (!item.IsValid)
            return false;
        return true;
      }
    }

    /// <summary>
    /// Indicates if this object has changed since it was created or marked undirty.
    /// This object's IsDirty property checks all contained objects's IsDirty methods
    /// - if any object is dirty the whole object returns true - otherwise
    /// returns false.
    /// </summary>
    /// <returns>A value indicating if this object's properties have changed.</returns>
    [System.ComponentModel.Browsable(false)]
    public virtual bool IsDirty
    {
      get
      {
        // An empty list is never dirty.
        foreach (C item in this)
          if (item.IsDirty)
            return true;
        return false;
      }
    }

    #endregion

    #region IChild Members

    /// <summary>
    /// Walks up the parent chain and returns the topmost object.
    /// </summary>
    public object GetRootObject()
    {
      object root = this;
      // Stops at the first ancestor that is not an IChild or has no parent; with no parent the
      // list itself is returned.
      while (root is IChild && ((IChild)root).GetParent() != null)
        root = ((IChild)root).GetParent();
      return root;
    }

    /// <summary>
    /// Sets the parent reference of this list.
    /// </summary>
    /// <param name="parent">The parent object.</param>
    public void SetParent(Core.IParent parent)
    {
      _parent = parent;
    }

    object IChild.GetParent()
    {
      return _parent;
    }

    bool IChild.IsChild
    {
      // A list counts as a child only once a parent has been set.
      get { return _parent != null; }
    }

    #endregion

    #region ITrackStatus Members

    bool Csla.Core.ITrackStatus.IsValid
    {
      get { return IsValid; }
    }

    bool Csla.Core.ITrackStatus.IsSelfValid
    {
      // The list keeps no rules of its own, so its own validity is the same as that of its
      // children.
      get { return IsValid; }
    }

    bool Csla.Core.ITrackStatus.IsDirty
    {
      get { return IsDirty; }
    }

    bool Csla.Core.ITrackStatus.IsSelfDirty
    {
      get { return IsDirty; }
    }

    bool Csla.Core.ITrackStatus.IsDeleted
    {
      // The list itself is never marked new or deleted.
      get { return false; }
    }

    bool Csla.Core.ITrackStatus.IsNew
    {
      get { return false; }
    }
    #endregion
  }
}
