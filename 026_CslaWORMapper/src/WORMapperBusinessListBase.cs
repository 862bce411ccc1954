using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;

using Wilson.ORMapper;
using Wilson.ORMapper.Internals;

using ValviVik.CribMaster.Util;

using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.WORMapper.Util;


namespace Csla.WORMapper
{
    /// <summary>
    /// Editable list of C items that loads through the mapper and saves inside one transaction
    /// context for the item type's database key.
    /// </summary>
    [Serializable]
    public class WORMapperBusinessListBase<C> : BusinessListBase<WORMapperBusinessListBase<C>, C>, ITransactionable, ISimpleTransaction, ITrackStatus, IChild, IDirtyObject, IBusinessObjectCollection, ITypedList where C : WORMapperBusinessBase<C>
    {

        [Serializable]
        public class Criteria : ObjectQueryCriteria
        {
            public Criteria(string whereClause, string sortClause)
                : base(whereClause, sortClause)
            { }

            public Criteria(string whereClause, string sortClause, int pageSize, int pageIndex)
                : base(whereClause, sortClause, pageSize, pageIndex)
            { }

            public Criteria(string whereClause, string sortClause, int pageSize, int pageIndex,
				bool skipCounts)
				: base(whereClause, sortClause, pageSize, pageIndex, skipCounts)
			{ }

			public Criteria(SQLFilterBuilder builder)
				: base(builder)
			{ }

			/// <summary>
			/// The value passed in is not read; this builds a criteria with empty where and sort
			/// clauses.
			/// </summary>
			public Criteria(object val)
				: base("", "")
			{ }

			/// <summary>
			/// Ties the criteria to item type C, so the query runs against C's mapping.
			/// </summary>
			public override Type DataObjectType
            {
                get { return typeof(C); }
            }
        }

        #region Data Access

        /// <summary>
        /// Is Used to create a new empty List, only list object set - nothing else.
        /// </summary>
        protected override void DataPortal_Create()
        {
			this.AllowNew = true;
        }

        /// <summary>
        /// Any criteria object is supported.  If it's a ObjectQuery, the fetch is done using objectspaces
        /// if it's a WORMapperBusinessListBase.Criteria object, the OPath attribute on the container collection
        /// property, will be read, 
        /// if it's a any other type, it will throw {Type} is not supported at this point.
        /// </summary>
        /// <param name="criteria"></param>
        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                // List change events stay off while rows are added, and the finally block turns
                // them back on even if the query or reading throws.
                RaiseListChangedEvents = false;
                TransactionContext transaction = TransactionContext.GetTransactionContext(DatabaseKey);
                ObjectReader objectReader = null;
				if (criteria is ObjectQuery)
                {
                    objectReader = transaction.GetObjectReader((ObjectQuery)criteria);
                }
                else if (criteria is Criteria)
                {
                    Parameter[] parameters = null;
                    ObjectQuery query = ((Criteria)criteria).GetParameterizedObjectQuery(out parameters);
                    objectReader = transaction.GetObjectReader(query, parameters);
                }
                else
                {
                    // Any other criteria type is rejected before a reader is opened.
                    throw new ArgumentException("Unsupported criteria type" + criteria.GetType());
                }
                // The reader is disposed once all rows are added, even if adding one fails.
                using (objectReader) { Add(objectReader); }
            }
            finally
            {
                RaiseListChangedEvents = true;
            }
            // AllowNew is set only after a fetch that did not throw.
            AllowNew = true;
        }

        /// <summary>
        /// Persists the list collection itself, factory method, 
        /// not user code.
        /// </summary>
        protected override void DataPortal_Update()
        {
            try
            {
				this.RaiseListChangedEvents = false;

				// Update runs through ExecuteInTransaction with this list's database key, so
				// deletes and item saves share one transaction context.
				TransactionContext.ExecuteInTransaction(this.DatabaseKey, new TransactionContext.Action(this.Update));
			}
            finally
            {
                RaiseListChangedEvents = true;
            }
        }

        #endregion
        /// <summary>
        /// New items are built by the item type's own CreateChild.
        /// </summary>
        public static C CreateChild()
        {
            return WORMapperBusinessBase<C>.CreateChild();
        }


        public virtual WORMapperBusinessListBase<C> CloneForCreate()
        {
            WORMapperBusinessListBase<C> list = base.Clone();
            // The copy's items are asked to mark themselves new; the original list is left
            // unchanged.
            list.MarkNewForCreate();
            return list;
        }

        public virtual void MarkNewForCreate()
        {
            // Items without a MarkNewForCreate method are passed over.
            foreach (C wmbb in this)
                ValviVik.CribMaster.Util.MethodCaller.CallMethodIfImplemented(wmbb, "MarkNewForCreate");
        }

        public void Add(IEnumerable list)
        {
            RaiseListChangedEvents = false;
            // Every element must be a C, or the cast in the loop throws. Init(true) runs before
            // Add, so the item is prepared before InsertItem attaches it.
            foreach (C cslaObject in list)
            {
                cslaObject.Init( true );

                Add(cslaObject);
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Protected method, used specially to allow code to run just before the top level
        /// object in the structure is to be saved
        /// </summary>
        /// <param name="transaction"></param>
        protected virtual void OnSave(TransactionContext transaction)
        { }

		protected virtual void OnSaved(TransactionContext transaction)
		{ }
		
		/// <summary>
        /// This must be called after the parent business object keys are updated
        /// if new
        /// </summary>
        /// <param name="transaction"></param>
        public virtual void Update(TransactionContext transaction)
        {
			// Order: OnSave, drop deferred-delete items, delete removed items, clear the deleted
			// list, save each remaining item, then OnSaved.
			this.OnSave(transaction);
			//
			// Remove all deferred delete items from the list, so they don't get persisted.
			//
            if (typeof(IDeferredDelete).IsAssignableFrom(typeof(C)))
            {
                // Walks backwards, so RemoveAt does not shift items not yet checked.
                for (int i = this.Count - 1; i >= 0; i--)
                {
                    if (((IDeferredDelete)this[i]).DeferredDelete)
						this.RemoveAt(i);
                }
			}


			//
			// Process any deleted objects first - must set dirty flag
			//
			foreach (C item in this.DeletedList)
				item.Delete(transaction);
				//
				// Clear the deleted list since we were able to save properly
				//
				this.DeletedList.Clear();
				// The deleted list is cleared only after every delete has run, so a failing delete
				// leaves it intact.
				foreach ( C item in this )
				{
					SaveObject( transaction, item );
				}
			this.OnSaved(transaction);
        }

		/// <summary>
		/// Override point for how one item is saved; the default calls the item's Update in the
		/// same transaction.
		/// </summary>
		protected virtual void SaveObject(TransactionContext transaction, C businessObject)
		{
			businessObject.Update(transaction);
		}

		/// <summary>
		/// Set the related foreign key (such as parent id) on all items in the collection.
		/// </summary>
		/// <param name="rules">
		/// A sequence of PropertyInfo/value pairs to be updated on all items.
		/// </param>
		/// <param name="key">
		/// The new foreign key value -- used after a row is saved to the database (or loaded).
		/// </param>
		
		public void SetForeignKey(List<ReferentialIntegrityRule> rules, object key)
		{
			// Used after the parent gets its key, for example when an insert assigns parent id 42,
			// so every child carries 42.
			foreach (C child in this)
				child.SetForeignKey(rules, key);
		}

		[Browsable(false)]
		public System.Type ObjectType
		{
			get { return typeof(C); }
		}

		/// <summary>
		/// Sets this child collection (and all objects contained) to read-only by disallowing new objects being fetched, no editing of existing objects, and no deletion of child objects.  This will not stop parent removing any objects or allowing new objects into the collection.
		/// </summary>
		public void SetReadOnly()
		{
			// Events are off so the three flag changes do not each raise a list notification.
			this.RaiseListChangedEvents = false;
			this.AllowEdit = false;
			this.AllowRemove = false;
			this.AllowNew = false;
			this.RaiseListChangedEvents = true;
		}
        /// <summary>
        /// Allows us to create a new list, can be from db fetch or from null
        /// </summary>
        /// <returns></returns>
        public static WORMapperBusinessListBase<C> Create()
        {
			return DataPortal.Create<WORMapperBusinessListBase<C>>();
        }

        public static WORMapperBusinessListBase<C> Get(ObjectQuery<C> criteria)
        {
			return DataPortal.Fetch<WORMapperBusinessListBase<C>>(criteria);
        }

		/// <summary>
		/// Gets a list by passing in an ObjectQueryCriteria
		/// </summary>
		/// <param name="criteria"></param>
		/// <returns></returns>
		public static WORMapperBusinessListBase<C> Get(ObjectQueryCriteria criteria) 
		{
			return DataPortal.Fetch<WORMapperBusinessListBase<C>>(criteria);
		}

		protected string DatabaseKey
		{
			// The key comes from item type C, so the list and its items always use the same
			// connection.
			get { return WORMapperBusinessBase<C>.DatabaseKey; }
		}

		protected override void InsertItem(int index, C item)
		{
				// Only new items, or any item while the ADOPTCHILDREN local context flag is true,
				// get this list as parent and the parent's foreign key. Other items are inserted
				// as they are.
				if (item.IsNew || AutoLocalContext<bool>.GetCurrent("ADOPTCHILDREN"))
				{
					((IEditableBusinessObject)item).SetParent(this);
					item.OnNewParent(this);
					this.SetChildForeignKey(item);
				}
			base.InsertItem(index, item);
		}


		/// <summary>
		/// Return the first item in the list who's key( {Type}.PrimaryKey ) matches
		/// key passed in.
		/// </summary>
		/// <param name="theKey"></param>
		/// <returns></returns>
		public C FindKey( string theKey )
		{
			C found = default (C);
			foreach ( C item in this )
			{
				// Keys are compared as text ignoring case, so "ab12" matches "AB12". A null
				// primary key value throws here.
				if ( string.Compare( item.GetPrimaryKeyValue().ToString(), theKey, StringComparison.OrdinalIgnoreCase ) == 0 )
				{
					found = item;
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// Return the first object in the list that has an PrimaryKeyValue of key
		/// key is expected to be a int, if it's a string, it will call FindKey, which expects
		/// the key to be a string
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public C FindKey( object key )
		{
			C result = null;
			if ( key is string )
				result = FindKey( ( string ) key );
			else
			{
				// A non-string key must be a boxed int; a boxed long such as 5L throws
				// InvalidCastException on unboxing.
				int int_key = ( int ) key;
				foreach ( C item in this )
				{
					// The item's key goes through Convert.ToInt32, so a stored 5 of any numeric
					// type matches int 5.
					if ( int_key == Convert.ToInt32( item.GetPrimaryKeyValue() ) )
					{
						result = item;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// returns true if the FindKey method returns an object
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public bool ContainsKey( object key )
        {
            if (FindKey(key) != null)
                return true;
            return false;
        }

		protected virtual void SetWORMapperCriteria(object businessCriteria, OPathQuery WORMapperCriteria)
		{ }

		protected override void OnAddingNew( AddingNewEventArgs e )
		{
			// Base handlers run first; a child is made here only if none of them supplied one.
			base.OnAddingNew( e );

			if ( e.NewObject == null )
			{
                C newChild = null;
				// Parent is always exposed as IBusinessObject in CSLA
				// and may implement IChildFactory as well.
				if ( Parent is IChildFactory<C> )
				{
                    // A parent factory can decline by returning false, and the default CreateChild
                    // is used instead.
                    if (((IChildFactory<C>)Parent).CreateChild(this, out newChild) == false)
                    {
                        newChild = CreateChild();
                    }
				}
				else
				{
					newChild = CreateChild();
				}
                e.NewObject = newChild;
			}
		}

		/// <summary>
		/// Assumes the object type C's parent will implement IChildForeignKey
		/// if it doesn't implement, always returns false, meaning that the foreign
		/// key wasn't SET.
		/// </summary>
		/// <param name="child"></param>
		/// <returns></returns>
		private bool SetChildForeignKey(C child)
		{
			bool changeForeignKey;
			// A parent that is not a BusinessBase or does not implement IChildForeignKey leaves
			// the child's key alone, and the method returns false.
			BusinessBase parent = GetParent() as BusinessBase;
			if (parent is IChildForeignKey)
			{
				((IChildForeignKey) parent).SetChildForeignKey(child);
				changeForeignKey = true;
			}
			else
			{
				changeForeignKey = false;
			}

			return changeForeignKey;
		}

		#region IChild Members

		/// <summary>
		/// The Clone method in BusinessBase doesn't save parent, because BusinessBase
		/// isn't a child object.  It may need to be able to.  Apparently the normal
		/// constructor is all you need to do via code, the Framework Marks the newly
		/// copied object as a child I think.
		/// </summary>
		/// <returns></returns>
		public object GetParent()
		{
			return base.Parent;
		}

		bool IChild.IsChild
        {
			get { return base.IsChild; }
		}

		/// <summary>
		/// If it's a child object, it gets the true parant object.
		/// If it's a rootobject, it returns itself.
		/// </summary>
		/// <returns></returns>
		public object GetRootObject()
		{
			object root = this;
			// Climbs while each level is an IChild with a parent; the first level without either
			// is the root.
			while (root is IChild && ((IChild) root).GetParent() != null)
			{
				root = ((IChild) root).GetParent();
			}
			return root;
		}
		#endregion

		#region ITypedList Members

		/// <summary>
		/// Static in a generic class, so every list with the same C shares one cached collection.
		/// </summary>
		static PropertyDescriptorCollection _properties = null;
		private PropertyDescriptorCollection CachedProperties
		{
			get
			{
				if( _properties == null )
				{
					_properties = TypeDescriptor.GetProperties( typeof( C ), new Attribute[] { new BrowsableAttribute( true ) } );
				}
				return _properties;
			}
		}

		/// <summary>
		/// Returns BindableProperties in class {C}, that are accessable from a
		/// databind operation.  To "switch" list while databinding, have to
		/// cancel the datatable and rebind, because it caches properties.
		/// See http://groups.google.com/groups?q=gettypedproperties+multiple+not+work&hl=en&lr=&ie=UTF-8&c2coff=1&threadm=en9df3mCAHA.2056%40tkmsftngp05&rnum=6&prev=/groups%3Fq%3Dgettypedproperties%2Bmultiple%2Bnot%2Bwork%26hl%3Den%26lr%3D%26ie%3DUTF-8%26scoring%3Dd
		/// </summary>
		/// <param name="listAccessors">Null if called by developer, or DataBinding</param>
		/// <returns>Returns the property collection for the child object, or
		/// does something else if the child type is dynamic.</returns>
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			C child = null;
			// Once cached, calls with no accessors return the cache without looking at the items.
			if ( listAccessors == null && _properties != null )
			{
				return _properties;
			}

            //if there is NO child elements, cannot use a blank reference
            if (Count == 0)
            {
                // An empty list has no item to describe, so a throwaway child is made with no key
                // generation.
                child = WORMapperBusinessBase<C>.CreateChild(new WORMapperBusinessBase<C>.CreateCriteria(KeyGenerateType.none));
            }
            else
            {
                child = this[0];
            }

			if( child is ICustomTypeDescriptor )
			{
				// A custom-described child replaces the shared cache for all lists of this C.
				_properties = ( ( ICustomTypeDescriptor ) child ).GetProperties( new Attribute[] { new BrowsableAttribute( true ) } );
				return _properties;
			}

            if (listAccessors == null)
            {
                return CachedProperties;
            }
            else
            {
                // With accessors, properties come from the first accessor's type and are not
                // cached.
                return ListBindingHelper.GetListItemProperties( listAccessors[0].PropertyType );
            }
		}


        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(C).Name;
        }
		#endregion

		#region IDirtyObject Members

		public bool IsDirtyProperty(bool bIncludeChildren)
		{
			// Returns the list's own IsDirty whatever bIncludeChildren is.
			return this.IsDirty;
		}

		#endregion

		#region IBusinessObjectCollection Members

		IBusinessObject IBusinessObjectCollection.this[int nIndex]
		{
			get { return (IBusinessObject)this[nIndex]; }
		}

		#endregion

	}	
}
