using System;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;
using Wilson.ORMapper;

namespace ValviVik.CribMaster.Data
{
	#region Primary Class

	/// <summary>
	/// Location record that a work order points at. Deleting one cascades to the work orders and
	/// location history rows that reference it, per the rules below.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DataObject(true)]
	public class WOLocation : PersistBase<WOLocation>, IObjectHelper, IComparable<WOLocation>
	{
		#region Business Properties and Methods

		#region Referential Integrity Methods

		private static void AddClassReferentialIntegrityRules()
		{
			// Cascade means deleting this location also deletes every WO row whose WOLocationID
			// matches, not just clears the link.
			IMPLEMENT_RELATEDTABLEEX("WO", "WOLocationID", Csla.WORMapper.Util.IntegrityRule.Cascade);
			IMPLEMENT_RELATEDTABLEEX("WOLocationHistory", "WOLocationId", Csla.WORMapper.Util.IntegrityRule.Cascade);
		}
		/// <summary>
		/// Called by the base class to register delete rules; the static helper keeps the rule list
		/// in one place.
		/// </summary>
		protected override void AddReferentialIntegrityRules()
		{
			AddClassReferentialIntegrityRules();
		}

		#endregion

		#region Fields

		private System.String _wOLocationId;
		private System.String _description;
		private System.String _comments;

		#endregion

		#region Public Properities

		/// <summary>
		/// The key is assigned by the user rather than generated, so DataObjectField marks it as
		/// key but not identity.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, false)]
		[DisplayColumn("ID", 0)]
		public System.String WOLocationId
		{
			get{ return _wOLocationId; }
			set
			{
				if (_wOLocationId != value)
				{
					OnPropertyChanging("WOLocationId", _wOLocationId, "_wOLocationId");
					_wOLocationId = value;
					OnPropertyChanged("WOLocationId");
				}
			}
		}
		[DisplayColumn("Description", 1)]
		public System.String Description
		{
			get{ return _description; }
			set
			{
				if (_description != value)
				{
					OnPropertyChanging("Description", _description, "_description");
					_description = value;
					OnPropertyChanged("Description");
				}
			}
		}
		[DisplayColumn("Comment", 2)]
		public System.String Comments
		{
			get{ return _comments; }
			set
			{
				if (_comments != value)
				{
					OnPropertyChanging("Comments", _comments, "_comments");
					_comments = value;
					OnPropertyChanged("Comments");
				}
			}
		}

		#endregion

		#region Constructors


		protected WOLocation()
		{
			// prevent direct creation
		}
		#endregion
		
		public override object GetPrimaryKeyValue()
		{			
			return _wOLocationId;		
		
		}
		protected override System.String GetPrimaryKeyMember()
		{
			return "_wOLocationId";
		}
		/// <summary>
		/// Member names here must match the private field names the mapper uses, including case; an
		/// unmatched name throws instead of being ignored.
		/// </summary>
		object IObjectHelper.this[String memberName]
		{
			get
			{
				switch(memberName)
				{				
					case "_wOLocationId":
						return _wOLocationId;									
					case "_description":
						return _description;									
					case "_comments":
						return _comments;									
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
					case "_wOLocationId":
						_wOLocationId = (System.String) value;
						break;				
					case "_description":
						_description = (System.String) value;
						break;				
					case "_comments":
						_comments = (System.String) value;
						break;				
					default:
						// this object was created with a version of the object helper that doesn't agree with the mapper.
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		#endregion
		#region IComparable Members
		/// <summary>
		/// Ordinal comparison of the IDs through String.Compare; a null ID sorts before any other
		/// value.
		/// </summary>
		public int CompareTo(WOLocation other)
		{			 
			return String.Compare(_wOLocationId,other._wOLocationId);
		}

		#endregion
	}

	#endregion // WOLocation

}
