using System;
using System.Collections;
using System.Collections.Generic;

using Wilson.ORMapper;
using Wilson.ORMapper.Internals;

using ValviVik.CribMaster.Util;

using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.DataPortalClient;

namespace Csla.WORMapper
{
	/// <summary>
	/// Summary description for WORMapperNameValueListBase<K, V, T, L>.
	/// Single time default {Type} fetch is used from the DataPortal, because
	/// most NameValue lists just use generic list objects, only one list is
	/// returned for all criteria requests.  Reset() clears the static list, forcing a reload.
	/// request a custom "SelectionCriteria Object"
	/// </summary>
	[Serializable]
	public class WORMapperNameValueListBase<K, V, T, L> : NameValueListBase<K, V>
		where T : INameValueBase<K, V>
		where L : WORMapperNameValueListBase<K, V, T, L>
	{
		/// <summary>
		/// One cached list per closed type L, shared by every caller in the AppDomain.
		/// </summary>
		private static L _list;

		#region Data Access Methods
		protected override void DataPortal_Fetch(object criteria)
		{
			ObjectQuery objectQuery = criteria as ObjectQuery;
            TransactionContext transaction = TransactionContext.GetTransactionContext(this.DatabaseKey);
			
			// With no ObjectQuery every T row is loaded. On Oracle, for a table-mapped T, the
			// primary key is passed as the sort clause.
			if (objectQuery == null)
			{
                string primaryKey = null;
                if (transaction.IsOracleDatabase() && typeof(ITableMappedClass).IsAssignableFrom(typeof(T)))
                    primaryKey = ValviVik.CribMaster.Util.DataHelper.GetPrimaryKey(typeof(T));
				objectQuery = new ObjectQuery<T>(null, primaryKey);
			}

			using (ObjectReader reader = transaction.GetObjectReader(objectQuery))
			{
				Add(reader);
			}
		}
		#endregion

		protected void Add( IEnumerable theList ) 
		{
			RaiseListChangedEvents = false;
			// The list is unlocked only while pairs are added and locked again afterwards.
			IsReadOnly = false;
			foreach( T nv in theList )
			{
				// A null element stops the load with the element type's name in the message.
				if( nv == null ) 
                {
                    throw new FrameworkException( "Object of type '{0}' in WORMapperNameValueListBase was null.", 
                                                    new object[] { typeof( T ).ToString() }); 
                }

				NameValuePair asNameValuePair = nv.ToNameValuePair();
				this.Add( asNameValuePair );
			}
			IsReadOnly = true;
			RaiseListChangedEvents = true;
		}
		
		#region Custom Protected Capabilities

		/// <summary>
		/// Creates a collection of the "System" keys in the collection.
		/// </summary>
		public ICollection<K> Keys
		{
			get
			{
				// Built fresh on each read; changes to the returned collection do not reach the
				// list.
				ICollection<K> keys = new List<K>();
				foreach( NameValuePair nvp in this )
				{
					keys.Add( nvp.Key );
				}
				return keys;
			}
		}

		/// <summary>
		/// Creates a collection of the "Value" values in the collection.
		/// </summary>
		public ICollection<V> Values
		{
			get
			{
				ICollection<V> values = new List<V>();
				foreach( NameValuePair nvp in this )
				{
					values.Add( nvp.Value );
				}
				return values;
			}
		}
		#endregion

		#region Custom Public Capabilities

		protected virtual string DatabaseKey
		{
			get { return "Base"; }
		}

		/// <summary>
		/// You only need to implement this function if the default returning of type
		/// T will return all values needed for the list.  If you need a selection 
        /// criteria class you'll need to do that.
		/// 
		/// The defaults are automatically done.
		/// </summary>
		/// <param name="selectionCriteria"></param>
		/// <param name="WORMapperCriteria"></param>
		protected virtual void SetWORMapperCriteria(object selectionCriteria, OPathQuery WORMapperCriteria)
		{ }
		#endregion

		#region Fetching

		#region Plain GetList, DataPortal default, WORMapperCriteria Type used to fetch single object

		/// <summary>
		/// Static instance methods "per class"
		/// </summary>
		public static L GetList()
		{
			// The first call fetches; later calls reuse the cache until ResetList, InvalidateCache
			// or RefreshList.
			if( _list == null )
			{
				_list = DataPortal.Fetch<L>( new NameValueListBase<K, V>.Criteria( typeof( L ) ) );
			}

			return _list;
		}

		public static void ResetList()
		{
			_list = null;
		}

		public static L RefreshList()
		{
			// Always fetches again and replaces the cache, even if one is already loaded.
			_list = DataPortal.Fetch<L>( new NameValueListBase<K, V>.Criteria( typeof( L ) ) );

			return _list;
		}
		#endregion

		/// <summary>
		/// Is a static method, because we are in a static class.  List is either
		/// fetched once, via DataAccess Loaded, or passed in an existing
		/// block of code for making a "per window" server trip.
		/// </summary>
		/// <param name="key">Integer value of key name.</param>
		/// <returns>The 'Value' attached to key</returns>
		public static V GetDescription(K key)
		{
			// The pair is looked up by its key; a key not in the list returns the default value.
			foreach( NameValuePair nvp in GetList() )
			{
				if( Equals( nvp.Key, key ) )
					return nvp.Value;
			}
			return default( V );
		}

		public static List<NameValuePair> GetKeyValuePairs()
		{
			// Returns a copy, so callers can change it without touching the cached list.
			List<NameValuePair> returnPairs = new List<NameValuePair>( GetList().Count );
			returnPairs.AddRange( GetList() );
			return returnPairs;
		}
		#endregion

		/// <summary>
		/// Clears the cached list, so the next request reloads it.
		/// </summary>
		public static void InvalidateCache()
		{
			_list = null;
		}

		/// <summary>
		/// Any database reset clears the cache; databaseKey is not checked.
		/// </summary>
		public static void OnDatabaseReset(string databaseKey)
		{
			InvalidateCache();
		}
	}	
}
