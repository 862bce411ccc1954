using System;
using System.Collections.Generic;
using Csla;

namespace Csla.WORMapper
{
	/// <summary>
	/// Provides the methods to support the Enable and Disable dynamic data portal behavior.
	/// </summary>
	public static class DynamicDataPortal
	{
		/// <summary>
		/// Caches the force-local answer per type; it is filled only while the portal is enabled
		/// and is not cleared on disable.
		/// </summary>
		private static Dictionary<Type, bool> _lookupTable = null;
		private static Dictionary<Type, bool> LookupTable
		{
			get
			{
				if (_lookupTable == null)
				{
					_lookupTable = new Dictionary<Type, bool>();
				}
				return _lookupTable;
			}
		}
	
		/// <summary>
		/// Determines if the DynamicDataPortal is enabled.
		/// </summary>
		public static bool IsEnabled { get { return _bEnabled; } }
		private static bool _bEnabled = false;

		/// <summary>
		/// Toggles switch to enable dynamic data portal and register an event handler.
		/// </summary>
		/// <param name="bEnable">Determines if the DynamicDataPortal should be enabled.</param>
		/// <remarks>If enabled, the checked objects are not initiated within the dynamic data portal.
		/// If not enabled, all objects are eligible to be created in the dynamic data portal.</remarks>
		public static void Enable(bool bEnable)
		{
			// The enabled flag prevents subscribing the handler twice; unsubscribing a handler
			// that is not attached does nothing.
			if (bEnable && !_bEnabled)
			{
				DataPortal.OnGetDataPortalEvent += new Csla.DataPortal.GetDataPortalProxyEventHandler(DataPortal_OnGetDataPortalEvent);
				_bEnabled = true;
			}
			else if (!bEnable)
			{
				DataPortal.OnGetDataPortalEvent -= new Csla.DataPortal.GetDataPortalProxyEventHandler(DataPortal_OnGetDataPortalEvent);
				_bEnabled = false;
			}
		}
	
		/// <summary>
		/// Event handler for dynamic data portal events.
		/// </summary>
		/// <param name="sender">Object that raised the event.</param>
		/// <param name="e">Event argument structure.</param>
		private static void DataPortal_OnGetDataPortalEvent(object sender, DataPortal.GetDataPortalProxyEventArgs e)
		{
			if (e.ObjectType != null)
			{
				// Decides local execution for every portal request whose object type is known.
				e.ForceLocal = CheckForceLocal(e.ObjectType);
			}
		}

		/// <summary>
		/// Checks the specified type to determine if force local is enabled.
		/// </summary>
		/// <param name="objectType">Type of Business Object to check.</param>
		/// <returns>True if the type must be executed locally.</returns>
		public static bool CheckForceLocal(Type objectType)
		{
			bool forceLocal = false;
			// While disabled, the answer is always false and the cache is not consulted.
			if (objectType != null && _bEnabled)
			{
				lock (LookupTable)
				{
					if (!LookupTable.TryGetValue(objectType, out forceLocal))
					{
						// The assignment inside the call both stores and returns the computed
						// value.
						LookupTable.Add(objectType, forceLocal = IsForceLocal(objectType));
					}
				}
			}
			return forceLocal;
		}
	
		/// <summary>
		/// Checks if the current object is decorated with the ForceLocal attribute. This check also checks
		/// to see if the object is generic or not in order to check the type of the object. For example, if
		/// the there is a BusinessBase&lt;MyBusinessClass&gt;, this check will return whether or not the MyBusinessClass
		/// has a ForceLocal attribute on it.
		/// </summary>
		/// <param name="type">Type to check for a Dynamic Data Portal ForceLocal attribute.</param>
		public static bool IsForceLocal(Type type)
		{
			bool forceLocal = false;

			// Verify that the type is not null and that we are not more than 100 levels deep
			for (int i = 0; type != null && i < 100; i++)
			{
				// Check to see if this type has the DynamicDataPortal.ForceLocal attribute on it.
				if (Attribute.IsDefined(type, typeof(ForceLocalAttribute), false))
				{
					forceLocal = true;
					break;
				}

				// Determine if the type passed in was a generic type, if it was, go through each of its generic type parameters and determine
				// if one of those has the ForceLocal attribute on it.
				if (type.IsGenericType)
				{
					Type[] genericTypes = type.GetGenericArguments();
					if (genericTypes.Length == 0)
					{
						break;
					}
					// Only the first generic argument is followed, e.g. BusinessBase<MyClass>
					// moves on to MyClass.
					type = genericTypes[0];
				}
				// Check to see if this is a nested class, determine if this class is nested within itself and is generic.
				else if (type.DeclaringType != null)
				{
					// A nested class defers to its enclosing class, so a ForceLocal outer class
					// covers its nested criteria and commands.
					type = type.DeclaringType;
				}
				else if (type.DeclaringType == null)
				{
					break;
				}
			}

			return forceLocal;
		}
		}
	
	/// <summary>
	/// Provide an enum based list of values for referenced enum.
	/// </summary>
	/// <typeparam name="K">Enum type to utilize for list references.</typeparam>
	/// <typeparam name="T">Type matching underlying implicit value for enum.</typeparam>
	/// <typeparam name="L">List type to support collection inheritance from base class (e.g. itself).</typeparam>
	[Serializable]
	public abstract class EnumNameValueListBase<K, T, L> : NameValueListBase<T, string> where L : EnumNameValueListBase<K, T, L>
	{
		/// <summary>
		/// Static per closed generic type, so each list type L holds one shared instance.
		/// </summary>
		private static L _list;

		/// <summary>
		/// Returns the implicit indicator of enum values.
		/// </summary>
		public System.Collections.Generic.ICollection<T> Keys
		{
			get
			{
				System.Collections.Generic.ICollection<T> retValue = new System.Collections.Generic.List<T>();
				foreach (NameValuePair nvp in this)
				{
					retValue.Add(nvp.Key);
				}
				return retValue;
			}
		}

		/// <summary>
		/// Returns a collection of values with names corresponding to their enum equivalents.
		/// </summary>
		public System.Collections.Generic.ICollection<string> Values
		{
			get
			{
				System.Collections.Generic.ICollection<string> retValue = new System.Collections.Generic.List<string>();
				foreach (NameValuePair nvp in this)
				{
					retValue.Add(nvp.Value);
				}
				return retValue;
			}
		}

		/// <summary>
		/// Override of base to create data for local list.
		/// </summary>
		[RunLocal]
		protected override void DataPortal_Fetch(object criteria)
		{
			AddItems();
		}

		/// <summary>
		/// Retrieve a static instance of object of type L.
		/// </summary>
		/// <returns>An initialized object of type L.</returns>
		public static L GetList()
		{
			// The first call builds the list through DataPortal_Fetch, which is RunLocal and fills
			// it from the enum; later calls reuse it.
			if (_list == null)
				_list = Csla.DataPortal.Fetch<L>(null);
		
			return _list;
		}

		/// <summary>
		/// Add items based on enum value list descriptions.
		/// </summary>
		protected void AddItems()
		{
			RaiseListChangedEvents = false;
			IsReadOnly = false;
		
			foreach (K key in Enum.GetValues(typeof(K)))
			{
				// The cast through object unboxes the enum; T must be exactly the enum's
				// underlying type, or an InvalidCastException is thrown.
				Add(new NameValuePair((T) ((object) key), GetKeyDescription(key)));
			}

			RaiseListChangedEvents = true;
			IsReadOnly = false;
		}

		/// <summary>
		/// Return string corresponding to name of the value.
		/// </summary>
		/// <param name="key">Value to retrieve name for.</param>
		/// <returns>String corresponding to name of the value.</returns>
		protected virtual string GetKeyDescription(K key)
		{
			return Enum.GetName(typeof(K), key);
		}

		/// <summary>
		/// Return string corresponding to name of the value.
		/// </summary>
		/// <param name="key">Value to retrieve name for.</param>
		/// <returns>String corresponding to name of the value.</returns>
		protected virtual string GetKeyDescription(T key)
		{
			// Enum.GetName accepts the underlying value as well as the enum value, so T keys
			// resolve to the same names.
			return Enum.GetName(typeof(K), key);
		}

		/// <summary>
		/// Retrieve a collection of key value pairs.
		/// </summary>
		/// <returns>A collection of key value pairs (same as enumerated items).</returns>
		public static System.Collections.Generic.List<NameValuePair> GetKeyValuePairs()
		{
			// Returns a copy, so changes by the caller do not touch the shared cached list.
			System.Collections.Generic.List<NameValuePair> results = 
				new System.Collections.Generic.List<NameValuePair>(GetList().Count);
			
			results.AddRange(GetList());
			
			return results;
		}

	}
}
