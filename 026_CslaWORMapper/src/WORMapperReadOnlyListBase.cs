using System;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;

using Wilson.ORMapper;
using Wilson.ORMapper.Internals;

using ValviVik.CribMaster.Util;
using log4net;

using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.WORMapper.Util;

namespace Csla.WORMapper
{
	/// <summary>
	/// Read-only list of C items; it is unlocked only while it is being filled.
	/// </summary>
	[Serializable]
	public class WORMapperReadOnlyListBase<C>
		: ReadOnlyListBase<WORMapperReadOnlyListBase<C>, C>, ITypedList
		where C : WORMapperBusinessBase<C>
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

			/// <summary>
			/// The value passed in is not read; this builds a criteria with empty where and sort
			/// clauses.
			/// </summary>
			public Criteria(object val)
				: base("", "")
			{ }

			public Criteria(SQLFilterBuilder builder)
				: base(builder)
			{ }

			public override Type DataObjectType
			{
				get { return typeof(C); }
			}

			public List<Type> ChildTypesToPopulate
			{
				get;
				set;
			}
		}

        #region Factories

        public static WORMapperReadOnlyListBase<C> Create()
        {
            // Built without the data portal, so the new list is empty and read-only.
            return new WORMapperReadOnlyListBase<C>();
        }
        #endregion

		/// <summary>
		/// Any criteria object is supported.  If it's a ObjectQuery, the fetch is done using objectspaces
		/// if it's a WORMapperReadOnlyListBase.Criteria object, the OPath attribute on the container collection
		/// property, will be read, 
		/// if it's a any other type, it will throw {Type} is not supported at this point.
		/// </summary>
		/// <param name="criteria"></param>
		protected override void DataPortal_Fetch(object criteria)
		{
			try
			{
				RaiseListChangedEvents = false;
				// Unlocked for loading; the finally block locks it again and turns events back on
				// even if the query throws.
				IsReadOnly = false;
				TransactionContext transaction = TransactionContext.GetTransactionContext(WORMapperBusinessBase<C>.DatabaseKey);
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
				using (objectReader) 
				{
					Add(objectReader); 
				}
			}
			finally
			{
				IsReadOnly = true;
				RaiseListChangedEvents = true;
			}
		}



        /// <summary>
        /// Populate a list from any IList that contains WMBB objects
        /// </summary>
        /// <param name="list"></param>
        public void Add(IEnumerable list)
        {
            // The list must be unlocked before calling this, as DataPortal_Fetch and Get do. Each
            // element must be a C and gets Init(true) before it is added.
            RaiseListChangedEvents = false;
            foreach (C cslaObject in list)
            {
				cslaObject.Init( true );

                Add(cslaObject);
            }
            RaiseListChangedEvents = true;
        }
		/// <summary>
		/// Return the first item in the list who's key( {Type}.PrimaryKeyName) matches
		/// key passed in.
		/// </summary>
		/// <param name="theKey"></param>
		/// <returns></returns>
		public C FindKey( string theKey )
		{
			C found = default (C);
			foreach ( C item in this )
			{
				// Keys are compared as text ignoring case; a null primary key value throws.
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
				// A non-string key must be a boxed int, or unboxing throws InvalidCastException.
				int int_key = ( int ) key;
				foreach ( C item in this )
				{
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


		public static WORMapperReadOnlyListBase<C> Get(ObjectQueryCriteria criteria)
		{
			return DataPortal.Fetch<WORMapperReadOnlyListBase<C>>(criteria);
		}

		public static WORMapperReadOnlyListBase<C> Get( System.Collections.IEnumerable valueList, string filterField )
		{
			WORMapperReadOnlyListBase<C> listObj = (WORMapperReadOnlyListBase<C>)WORMapperReadOnlyListBase<C>.Create();
			
			// Unlocked only while the batches are appended.
			listObj.IsReadOnly = false;

			// Each filter built from the value list runs as its own query, and the results are
			// appended in order.
			IEnumerable<SQLFilterBuilder> builderList = Utility.EnumerateKeyFilters(valueList, filterField, 25 );
			foreach(SQLFilterBuilder builder in builderList )
			{
				listObj.AddRange( WORMapperBusinessBase<C>.GetReadOnlyList( builder.GetFilterString(), string.Empty, builder.Parameters ) );
			}
				
			listObj.IsReadOnly = true;
			
			return listObj;
		}
		public string DatabaseKey
		{
			get { return WORMapperBusinessBase<C>.DatabaseKey; }
		}
		#region ITypedList Members

		/// <summary>
		/// A separate static cache from the editable list's, shared by every read-only list of the
		/// same C.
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
			// Once cached, calls with no accessors skip looking at the items.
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
	}	
}
