/*
 * Persisted work-order type: a byte number as primary key and a description, mapped through
 * Wilson's ORMapper on a CSLA-style `PersistBase`. The mapper reads and writes fields by member
 * name through the `IObjectHelper` indexer, while application code goes through the
 * change-notifying properties. `WO` and `WODef` records reference it by `WOTypeNo`, which the
 * integrity rules declare. Instances sort by number and can become name/value pairs for lists.
 */
using System;
using Csla.Core;
using Csla.Validation;
using Csla.Data;
using Csla.Serialization;
using Csla.WORMapper;
using System.Data.SqlClient;
using System.ComponentModel;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// WOType
	/// </summary>

	[Serializable()]
	[DataObject(true)]
	public class WOType : PersistBase<WOType>, INameValueBase<Int16, string>, Wilson.ORMapper.IObjectHelper, IComparable<WOType>
	{
		#region fields
		private Byte _wOTypeNo;
		private String _wOTypeDescription;
		#endregion

		#region NameValue Filtering
		public Csla.NameValueListBase<Int16, string>.NameValuePair ToNameValuePair()
		{
			// The byte number is widened to `Int16` for the pair's key.
			return new Csla.NameValueListBase<Int16, string>.NameValuePair(_wOTypeNo, _wOTypeDescription);
		}
#endregion

		#region Class Business And Validation
		#region AddClassReferentialIntegrityRules

		static void AddClassReferentialIntegrityRules()
		{
			
				// Declares each table holding a `WOTypeNo` reference, with the `StopMsg` rule from
				// `IntegrityRule`, for the base class's referential integrity rules.
				IMPLEMENT_RELATEDTABLEEX("WO","WOTypeNo", Csla.WORMapper.Util.IntegrityRule.StopMsg );
			
				IMPLEMENT_RELATEDTABLEEX("WODef","WOTypeNo", Csla.WORMapper.Util.IntegrityRule.StopMsg );
			
		}
		#endregion

		/// <summary> 
		/// Add user referential integrity rules 
		/// </summary>
		protected override void AddReferentialIntegrityRules() { AddClassReferentialIntegrityRules(); }

		#endregion


		#region Public Properties

		[DataObjectField(true, false)]
		[ReadOnly (true)]
		public Byte WOTypeNo { 
			get { return _wOTypeNo; }
			// Setters raise events only on a real change. `OnPropertyChanging` receives the old
			// value and the backing field name.
			internal set {
				if ( _wOTypeNo != value) {
					OnPropertyChanging("WOTypeNo", (object) _wOTypeNo, "_wOTypeNo");
					_wOTypeNo = value;
					OnPropertyChanged("WOTypeNo");
				}
			}
		}
		[ReadOnly (true)]
		public String WOTypeDescription { 
			get { return _wOTypeDescription; }
			internal set {
				if ( _wOTypeDescription != value) {
					OnPropertyChanging("WOTypeDescription", (object) _wOTypeDescription, "_wOTypeDescription");
					_wOTypeDescription = value;
					OnPropertyChanged("WOTypeDescription");
				}
			}
		}
		#endregion

		#region Constructor

		protected WOType()
		{ /* require use of factory methods */ }

		#endregion

		#region Primary Key Member
		public override Object GetPrimaryKeyValue()
		{
			return _wOTypeNo;
 		}
		protected override  string GetPrimaryKeyMember()
		{
			return "_wOTypeNo";
 		}
		#endregion


		#region IObjectHelper Object
		/// <summary>
		/// IObjectHelper provides direct access to object members.
		/// </summary>
		object Wilson.ORMapper.IObjectHelper.this[string memberName]
		{ 
			// Member names are backing field names, such as the one `GetPrimaryKeyMember` returns.
			// Any other name throws.
			get
			{ 
				switch (memberName)
				{ 
					case "_wOTypeNo":
						return _wOTypeNo;
 
					case "_wOTypeDescription":
						return _wOTypeDescription;
 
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
					case "_wOTypeNo":
						// Unboxing needs a boxed `Byte` exactly; for example, a boxed int throws
						// `InvalidCastException`.
						_wOTypeNo = (Byte)value;
						break; 
 
					case "_wOTypeDescription":
						_wOTypeDescription = (String)value;
						break; 
 
					default:
						throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}",memberName));
				}
			} 
		} 
		#endregion

		#region CompareTo

		public int CompareTo(WOType other)
		{
			int rtn;
			// Orders by number alone, ignoring the description. `other` must not be null.
			if (_wOTypeNo == other._wOTypeNo)
			{
				rtn = 0; 
			}
			else
			{
				if (_wOTypeNo > other._wOTypeNo)
				{
				    rtn = 1;
				}
				else
				{
				    rtn = -1;
				}
			}
			return rtn;
		}
		#endregion

	}
} 
