/*
 * Represents one request detail status row, with a number, name and description, as a read-only
 * object filled through the IObjectHelper indexer. A shared static cache keyed by int is built on
 * first access. The ReqDetReasonCodes property lazily fetches the reason codes linked to this
 * status through a filter that embeds SVNumber. Ordering and the primary key both use SVNumber.
 */
using System;
using System.ComponentModel;
using Csla;
using System.Data.SqlClient;
using Wilson.ORMapper;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data{
	[Serializable()]
	[DataObject(true)]
	public class VRequestDetailStatus:RetrieveBase<VRequestDetailStatus>, IObjectHelper
		, IComparable<VRequestDetailStatus> {
		#region IComparable Members
		/// <summary>
		/// Compares by SVNumber only; equal numbers give 0.
		/// </summary>
		public int CompareTo(VRequestDetailStatus other) {
			int retval;
		
			if (this._sVNumber == other._sVNumber)
				retval = 0;
			else if (this._sVNumber > other._sVNumber)
				retval = 1;
			else
				retval = -1;
		
			return retval;
		}
		#endregion
		/// <summary>
		/// Backing field for the shared cache; it stays null until the property below is first
		/// read.
		/// </summary>
		private static ObjectCache<VRequestDetailStatus,int> _VRequestDetailStatusCache;
		public static ObjectCache<VRequestDetailStatus,int> VRequestDetailStatusCache {
			get {
				if (_VRequestDetailStatusCache == null) {
					ObjectCache<VRequestDetailStatus,int> c = new ObjectCache<VRequestDetailStatus,int>();
					// AutoLoad is set before the cache is stored in the static field, so later
					// callers get the cache already configured.
					c.AutoLoad = true;
					_VRequestDetailStatusCache = c;
				}

				return _VRequestDetailStatusCache;
			}
		}
	#region Methods:






		#region Reason Codes attached to status...



		/// <summary>
		/// Registers the managed property under the name "ReqDetReasonCodeList", which the field
		/// manager uses to store the loaded list per instance.
		/// </summary>
		private static PropertyInfo<WORMapperReadOnlyListBase<ReqDetReasonCode>> ReqDetReasonCodeListProperty = RegisterProperty<WORMapperReadOnlyListBase<ReqDetReasonCode>>(new PropertyInfo<WORMapperReadOnlyListBase<ReqDetReasonCode>>("ReqDetReasonCodeList"));
		[Browsable(false)]
		public WORMapperReadOnlyListBase<ReqDetReasonCode> ReqDetReasonCodes{
			get{
				// Loads only when the field was never set or holds null; once a non-null list is
				// stored, later reads return that same list without querying again.
				if (!FieldManager.FieldExists(ReqDetReasonCodeListProperty) || ReadProperty(ReqDetReasonCodeListProperty) == null) {
					// The {0} placeholder receives SVNumber, so status 3 keeps only reason codes
					// that have a REQDETREASONCODEEXT row with ReqDetStatusNo=3.
					LoadProperty(ReqDetReasonCodeListProperty, ReqDetReasonCode.GetReadOnlyList(
						"EXISTS (SELECT * FROM REQDETREASONCODEEXT WHERE REQDETREASONCODEEXT.REQDETREASONCODE = REQDETREASONCODE.REQDETREASONCODE AND ReqDetStatusNo={0})",
						"ReqDetReasonCode", SVNumber));				
				}
				return GetProperty(ReqDetReasonCodeListProperty);
			}
		}


		#endregion



		#endregion	// Methods
		#region Constructor:
		/// <summary>
		/// empty constructor keeps VRequestDetailStatus from being created unnecessarily
		/// </summary>
		protected VRequestDetailStatus () {
			// prevent direct creation
		}
		#endregion	// Constructor
		#region custom properties
		/// <summary>
		/// SVNumber is both the primary key for data binding and the value CompareTo and
		/// GetPrimaryKeyValue use.
		/// </summary>
		[System.ComponentModel.DataObjectField(true,false)]
		[ReadOnlyAttribute(true)]
		public int SVNumber { 
			get { 
				return _sVNumber;}
		}
		#region NonPersistent
		[ReadOnlyAttribute(true)]
		public string SVName { 
			get { 
				return this._sVName;
			}
		}
		#endregion
		#region NonPersistent
		[ReadOnlyAttribute(true)]
		public string SVDescription { 
			get { 
				return this._sVDescription;
			}
		}
		#endregion
		#endregion	// custom properties
		#region public methods
		/// <summary>
		/// implement GetPrimaryKeyValue of RetrieveBase
		/// </summary>
		public override System.Object GetPrimaryKeyValue() {
			return _sVNumber;
		}
		#endregion	// public methods
		#region database methods
		#region member properties



		private int _sVNumber;

		private string _sVName;

		private string _sVDescription;

		/// <summary>
		/// Must match the field name and its indexer case exactly.
		/// </summary>
		protected override string GetPrimaryKeyMember() {
			return "_sVNumber";
		}
		#region IObjectHelper
		/// <summary>
		/// This method is used to expose "object" property values. It is 
		/// required for implementation of the IObjectHelper interface.
		/// </summary>
		object IObjectHelper.this[string memberName] { 
			get {
				switch(memberName) {
					case "_sVNumber": return _sVNumber;
					case "_sVName": return _sVName;
					case "_sVDescription": return _sVDescription;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
		                
				}
			}
			// A null arriving while IsLoading is skipped, so the field keeps its current value;
			// outside loading, a null for _sVNumber fails when unboxed to int.
			set {
				//  do not save incoming null values when object is being loaded
				if(value == null  &&  IsLoading) return;

				switch(memberName) {
					case "_sVNumber":
						_sVNumber = (int)value;
						break;
					case "_sVName":
						_sVName = (string)value;
						break;
					case "_sVDescription":
						_sVDescription = (string)value;
						break;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
		                
				}
			}
		}
		#endregion
		#endregion	// member properties
		#endregion	// database methods
	}
}
