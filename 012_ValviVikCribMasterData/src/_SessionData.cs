/*
 * Persisted string key/value pair for session data, with the key as primary key. The mapper
 * accesses fields through the `IObjectHelper` indexer by backing field name, while callers use the
 * change-notifying properties. Instances sort by key without regard to case.
 */
using System;
using Csla.Core;
using Csla.Validation;
using Csla.Data;
using Csla.Serialization;
using Csla.WORMapper;
using System.Data.SqlClient;
using System.ComponentModel;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// SessionData
	/// </summary>

	[Serializable()]
	[DataObject(true)]
	public class _SessionData : PersistBase<_SessionData>, ISessionData, Wilson.ORMapper.IObjectHelper, IComparable<_SessionData>
	{

		#region Public Properties

		private String _sessionDataKey;
		[DataObjectField(true, false)]
		public String SessionDataKey { 
			get { return _sessionDataKey; }
			// Events are raised only when the value actually changes. `OnPropertyChanging`
			// receives the old value and the field name.
			set {
				if (_sessionDataKey != value) {
					OnPropertyChanging("SessionDataKey", (object) _sessionDataKey, "_sessionDataKey");
					_sessionDataKey = value;
					OnPropertyChanged("SessionDataKey");
				}
			}
		}

		private String _sessionDataValue;

		public String SessionDataValue { 
			get { return _sessionDataValue; }
			set {
				if (_sessionDataValue != value) {
					OnPropertyChanging("SessionDataValue", (object) _sessionDataValue, "_sessionDataValue");
					_sessionDataValue = value;
					OnPropertyChanged("SessionDataValue");
				}
			}
		}
		#endregion

		#region Constructor

		protected _SessionData()
		{ /* require use of factory methods */ }

		#endregion

		#region Primary Key Member
		public override Object GetPrimaryKeyValue()
		{
			return _sessionDataKey;
 		}
		protected override  string GetPrimaryKeyMember()
		{
			return "_sessionDataKey";
 		}
		#endregion


		#region IObjectHelper Object
		/// <summary>
		/// IObjectHelper provides direct access to object members.
		/// </summary>
		object Wilson.ORMapper.IObjectHelper.this[string memberName]
		{ 
			get
			{ 
				switch (memberName)
				{ 
					case "_sessionDataKey":
						return _sessionDataKey;
 
					case "_sessionDataValue":
						return _sessionDataValue;
 
					default:
						throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}",memberName));
				}
			}


			set
			{ 
				// skip EditLevel updating
				if (value == null && this.IsLoading)
				{
					return; 
				}

				switch (memberName)
				{ 
					case "_sessionDataKey":
						// Member names are backing field names, the form `GetPrimaryKeyMember`
						// returns. Unknown names throw.
						_sessionDataKey = (String)value;
						break; 
 
					case "_sessionDataValue":
						_sessionDataValue = (String)value;
						break; 
 
					default:
						throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}",memberName));
				}
			} 
		} 
		#endregion

		#region CompareTo

		public int CompareTo(_SessionData other)
		{
			// Ordinal and case-insensitive, so "ABC" and "abc" compare as 0. A null key sorts
			// before any string, and `other` itself must not be null.
			return String.Compare(_sessionDataKey, other._sessionDataKey, StringComparison.OrdinalIgnoreCase);
        }
		#endregion

	}
} 
