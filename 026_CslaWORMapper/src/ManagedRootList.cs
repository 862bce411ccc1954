using System;
using System.ComponentModel;


namespace Csla.WORMapper
{
	/// <summary>
	/// This variation of the Csla BusinessListBase supports the creation
	/// of "root" or "standalone" lists.  Since this provides "managed child" 
	/// like behavior, the type of T should be derived from BusinessBase 
	/// rather than some sort of root object (e.g. WORMapperReadOnlyRootListBase).
	/// </summary>
	/// <typeparam name="C">Child type.</typeparam>
	[Serializable()]
	public class ManagedRootList<C> : 
		Csla.EditableRootListBase<C>, IChild, Csla.Core.ITrackStatus
			where C: BusinessBase<C>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		protected ManagedRootList() { }

		private Csla.Core.IParent _parent;

		/// <summary>
		/// Children may override this method to use a different
		/// update/insert/delete implementation, as needed.
		/// </summary>
		/// <param name="index">Index of the item to save.</param>
		public override C SaveItem(int index)
		{
			// Returns the item as it stands; no save is done here, and subclasses override this to
			// persist.
			return this[index];
		}

		/// <summary>
		/// Called when a new item is being
		/// added to the list, this method
		/// tells the list how to create
		/// new child objects for the list.
		/// </summary>
		/// <param name="e">AddingNew event args.</param>
		protected override void OnAddingNew(System.ComponentModel.AddingNewEventArgs e)
		{
			base.OnAddingNew(e);
			// A child is created only when no earlier handler supplied one.
			if (e.NewObject == null)
			{
				C obj = CreateChild();
				((Csla.Core.IEditableBusinessObject)obj).SetParent(this);
				e.NewObject = obj;
			}
		}

		/// <summary>
		/// Called by the OnAddNew method to create a new child
		/// business object and potentially assign it an object id
		/// value.
		/// </summary>
		public static C CreateChild()
		{
			return Csla.DataPortal.CreateChild<C>();
		}

		/// <summary>
		/// Returns a reference to the root of the hierarchy.
		/// </summary>
		public object GetRootObject()
		{
			object result = this;
			while (result is IChild)
			{
				IChild tmp = (IChild)result;
				// The walk stops at the first object whose parent is null, which is then the root.
				if (tmp.GetParent() == null) break;
				result = tmp.GetParent();
			}
			return result;
		}

		/// <summary>
		/// Method called by a Child object when it 
		/// is being edited, so it can be a child
		/// of the collection.
		/// </summary>
		/// <param name="parent">Parent object.</param>
		public void SetParent(Csla.Core.IParent parent)
		{
			_parent = parent;
		}

		/// <summary>
		/// Method called by a Child object when it
		/// needs a reference to its parent collection
		/// object.
		/// </summary>
		object IChild.GetParent()
		{
			return _parent;
		}

		/// <summary>
		/// Gets a value indicating whether the collection
		/// is a child collection.
		/// </summary>
		bool IChild.IsChild
		{
			get { return _parent != null; }
		}

		/// <summary>
		/// Determines whether the current object and all its child objects are valid according to the defined validation rules. 
		/// </summary>
		/// <returns>true if the current object and all its child objects are valid according to the defined validation rules; otherwise, false. </returns>
		public virtual bool IsValid
		{
			get
            {
                // Valid only if every child is valid; an empty list is valid.
                foreach (C child in this)
                    if (!((Csla.Core.BusinessBase)((object)child)).IsValid) return false;
                return true;
            }
		}

		/// <summary>
		/// Determines whether the current object or any of its child objects are dirty. 
		/// </summary>
		/// <returns>true if the object is dirty, otherwise false. </returns>
		public virtual bool IsDirty
		{
			get 
            {
                // Dirty if any child is dirty; an empty list is never dirty.
                foreach (C child in this)
                    if (((Csla.Core.BusinessBase)((object)child)).IsDirty) return true;
                return false;
			}
		}

		bool Csla.Core.ITrackStatus.IsValid
		{
			get { return IsValid; }
		}

		/// <summary>
		/// The list has no state of its own, so self-valid and self-dirty report the same as the
		/// whole list.
		/// </summary>
		bool Csla.Core.ITrackStatus.IsSelfValid
		{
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

		/// <summary>
		/// The list itself is never reported as deleted or new; only its children carry those
		/// states.
		/// </summary>
		bool Csla.Core.ITrackStatus.IsDeleted
		{
			get { return false; }
		}

		bool Csla.Core.ITrackStatus.IsNew
		{
			get { return false; }
		}
	}
}
