using System;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;
using Wilson.ORMapper;

namespace ValviVik.CribMaster.Data
{
	#region Primary Class

	/// <summary>
	/// Fixed list of work order statuses, also exposed as number and description pairs for list
	/// binding. A status still used by any WO cannot be deleted.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DataObject(true)]
	public class WOStatus : PersistBase<WOStatus>, INameValueBase<short, String>, IObjectHelper, IComparable<WOStatus>

	{
        public Csla.NameValueListBase<Int16, String>.NameValuePair ToNameValuePair()
        {
            // The byte key is widened to short to fit the name value pair type; every byte value
            // fits, so nothing is lost.
            return new Csla.NameValueListBase<short, string>.NameValuePair((short)_wOStatusNo, _wOStatusDescription);
        }

		#region Enums

		/// <summary>
		/// Members count up from zero as Open = 0 through Requested = 8; Max names the last one so
		/// range checks do not need updating if Requested stays last.
		/// </summary>
		public enum Statuses 
		{
			Open,
			Assigned,
			Scheduled,
			Deferred,
			PartsNeeded,
			Closed,
			Offsite,
			Rejected,
			Requested,
			Max = Requested
		}

		#endregion

		#region Referential Integrity Methods

		private static void AddClassReferentialIntegrityRules()
		{
			// RestrictDelete blocks removing a status while any WO row still refers to it by
			// WOStatusNo.
			IMPLEMENT_RELATEDTABLEEX("WO", "WOStatusNo", Csla.WORMapper.Util.IntegrityRule.RestrictDelete);
		}
		protected override void AddReferentialIntegrityRules()
		{
			AddClassReferentialIntegrityRules();
		}

		#endregion

		#region Fields

		private System.Byte _wOStatusNo;
		private System.String _wOStatusDescription;

		#endregion

		#region Public Properities

		/// <summary>
		/// Key is a byte, so status numbers are limited to 0 through 255.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, false)]
		[System.ComponentModel.ReadOnly(true)]
		public System.Byte WOStatusNo
		{
			get{ return _wOStatusNo; }
			internal set
			{
				if (_wOStatusNo != value)
				{
					OnPropertyChanging("WOStatusNo", _wOStatusNo, "_wOStatusNo");
					_wOStatusNo = value;
					OnPropertyChanged("WOStatusNo");
				}
			}
		}
		[System.ComponentModel.ReadOnly(true)]
		public System.String WOStatusDescription
		{
			get{ return _wOStatusDescription; }
			internal set
			{
				if (_wOStatusDescription != value)
				{
					OnPropertyChanging("WOStatusDescription", _wOStatusDescription, "_wOStatusDescription");
					_wOStatusDescription = value;
					OnPropertyChanged("WOStatusDescription");
				}
			}
		}

		#endregion

		#region Constructors


		protected WOStatus()
		{
			// prevent direct creation
		}
		#endregion
		
		public override object GetPrimaryKeyValue()
		{			
			return _wOStatusNo;		
		
		}
		protected override System.String GetPrimaryKeyMember()
		{
			return "_wOStatusNo";
		}
		object IObjectHelper.this[String memberName]
		{
			get
			{
				switch(memberName)
				{				
					case "_wOStatusNo":
						return _wOStatusNo;									
					case "_wOStatusDescription":
						return _wOStatusDescription;									
					default:
						// this object was created with a version of the object helper that doesn't agree with the mapper.
						throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			
			}
			set
			{
				// if we are loading and value is null, we are getting nulls back for value type properties because
				// of a left outer join between two tables. It is safe to just skip these members because the object
				// is populated with defaults when created.
				if(value == null && IsLoading)
					return;

				switch(memberName)
				{				
					case "_wOStatusNo":
						// The boxed value must be exactly a Byte; a boxed int from the data layer
						// would make this cast throw.
						_wOStatusNo = (System.Byte) value;
						break;				
					case "_wOStatusDescription":
						_wOStatusDescription = (System.String) value;
						break;				
					default:
						// this object was created with a version of the object helper that doesn't agree with the mapper.
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		#region IComparable Members
		public int CompareTo(WOStatus other)
		{			 
			if(_wOStatusNo == other._wOStatusNo)
				return 0;
			else if(_wOStatusNo > other._wOStatusNo)
				return 1;
			else
				return -1;
		}

		#endregion
	}

	#endregion // WOStatus

}
