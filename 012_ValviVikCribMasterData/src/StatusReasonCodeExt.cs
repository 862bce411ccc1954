using System;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// StatusReasonCodeExt class.<br/>
	/// Represents a single instance of StatusReasonCodeExt.  This class implements the <see cref="Csla.BusinessBase"/> base class.<br/>
	/// Implements a StatusReasonCodeExt as defined by the CribMaster TransactionDefinition:<br/>
	/// <p>
	/// See StatusReasonCode
	/// </p>
	/// <h3>CribMaster TransactionDefinition:</h3>
	/// StatusReasonCodeExt
	/// <p><table class="transaction">
	///   <tr><th class="section" colspan="2">Summary</th></tr>
	///   <tr><th>Version</th><td>11.0</td></tr>
	///   <tr><th>TransactionCode</th><td>MIS</td></tr>
	///   <tr><th>Struct</th><td>Misc</td></tr>
	///   <tr><th>ChangeTransaction</th><td>MIS</td></tr>
	///   <tr><th>SecurityGroup</th><td>Misc</td></tr>
	///   <tr><th>Executable</th><td>Inquiry - Deny,Add,Change,Delete</td></tr>
	///   <tr><th>Table</th><td>StatusReasonCodeExt</td></tr>
	///   <tr><th>Type</th><td>Modal</td></tr>
	///   <tr><th>LayoutID</th><td>Misc</td></tr>
	///   <tr><th>HandleLockError</th><td>false</td></tr>
	///   <tr><th>ClassManaged</th><td>true</td></tr>
	///   <tr><th>CRUD</th><td>All</td></tr>
	///   <tr><th>Transact</th><td>REPLACE INTO soc.statusreasoncodeext(STATUSREASONCODE,SERIALSTATUSNO)
	///VALUES (?,?)</td></tr>
	/// </table>
	/// <b>Description</b>
	/// <p>See StatusReasonCode: Define collection of Reason Codes.</p>
	/// <h3>Service support:</h3>
	/// <p><table class="support">
	/// 	<tr><td colspan="2">This type supports the following ServiceAssembly methods:</td></tr>
	/// 	<tr><td class="heading"><b>Data Portal (static)</b></td><td>Supported</td></tr>
	/// 	<tr><th class="subheading">Method</th><th class="subheading">Support</th></tr>
	/// 	<tr>
	/// <td>DataPortal_Create</td>
	/// <td>Implicit static methods provided by CslaDataPortal.</td>
	/// </tr>
	/// 	<tr>
	/// <td>DataPortal_Fetch</td>
	/// <td>Supported through the use of one or more custom static methods or ctors.</td>
	/// </tr>
	/// 	<tr>
	/// <td>DataPortal_Insert</td>
	/// <td>Implicit static methods provided by CslaDataPortal.</td>
	/// </tr>
	/// 	<tr>
	/// <td>DataPortal_Update</td>
	/// <td>Implicit static methods provided by CslaDataPortal.</td>
	/// </tr>
	/// 	<tr>
	/// <td>DataPortal_Delete</td>
	/// <td>Implicit static methods provided by CslaDataPortal.</td>
	/// </tr>
	/// </table>
	/// </p>
	///</summary>
	[Serializable]
	[System.ComponentModel.DataObject(true)]
	public class StatusReasonCodeExt : PersistBase<StatusReasonCodeExt>, Csla.WORMapper.Util.IDeferredDelete, Wilson.ORMapper.IObjectHelper, IComparable<StatusReasonCodeExt>
	{
		#region 	Attributes

		/// DeferredDelete flag
		private static Csla.PropertyInfo<bool> DeferredDeleteProperty = RegisterProperty<bool>(new Csla.PropertyInfo<bool>("DeferredDelete"));

		/// <summary>
		/// Status Record needs to be deleted. 
		/// </summary>
		public bool DeferredDelete {
			// Stored as a managed property, so setting it marks the object dirty and it is saved
			// like the other fields.
			get { return GetProperty(DeferredDeleteProperty); }
			set { SetProperty(DeferredDeleteProperty, value); }
		}
		#region Constructors/Destructors
		/// <summary>
		/// Goes through the shared code cache on every access, so it can start a load when AutoLoad
		/// finds a missing code, and it returns null for an unknown code.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public StatusReasonCode ReasonCode {get {return global::ValviVik.CribMaster.Data.StatusReasonCode.StatusReasonCodeCache.ReadCache(StatusReasonCode);}}
	
		/// <summary>
		/// Returns an empty string, never null, when the code is not found, the same as
		/// GetReasonCodeDescription.
		/// </summary>
		public string StatusReasonDescription {
			get {
				if(ReasonCode != null) return ReasonCode.StatusReasonDescription;
				return String.Empty;
			}
		}

		/// <summary>
		/// The identity joins both key parts, so code "A" with status 5 gives "A,5". That is
		/// distinct per pair, unlike GetPrimaryKeyValue, which returns only the code.
		/// </summary>
		protected override object GetIdValue()
		{
			return _statusReasonCode + "," + _serialStatusNo.ToString();
		}

		protected override void AddKeyValidationRules()
		{
			// The same rule is attached to both key fields so that editing either one checks the
			// pair again.
			ValidationRules.AddRule<StatusReasonCodeExt>(UniqueRecord, "StatusReasonCode");
			ValidationRules.AddRule<StatusReasonCodeExt>(UniqueRecord, "SerialStatusNo");
		}

		protected static bool UniqueRecord(StatusReasonCodeExt target, Csla.Validation.RuleArgs e)
		{
			// Saved rows that have not changed are skipped, since they would always count
			// themselves as a match.
			if (target.IsNew || target.IsDirtyProperty("StatusReasonCode") || target.IsDirtyProperty("SerialStatusNo")) {
				// Counts rows already stored in the database, so two new unsaved rows with the
				// same pair in one list are not caught here; AddStatus avoids making them.
				if(StatusReasonCodeExt.Count("STATUSREASONCODE={0} AND SERIALSTATUSNO={1}", target.StatusReasonCode, target.SerialStatusNo) > 0)
				{
					e.Description = string.Format("Record of type {0} with {1} key/value '{2};{3}' already exists_. Value must be unique.", "STATUSREASONCODEEXT", "STATUSREASONCODE;SERIALSTATUSNO", target.StatusReasonCode, target.SerialStatusNo);
					return false;
				}
			}
			return true; 
		}

		#endregion // Constructors/Destructors

		[System.ComponentModel.DataObjectField(true, false)]
		public string StatusReasonCode {
			get { return _statusReasonCode; }
			set { if (_statusReasonCode != value) {OnPropertyChanging("StatusReasonCode", _statusReasonCode, "_statusReasonCode"); _statusReasonCode = value; PropertyHasChanged("StatusReasonCode");}}
		} private string _statusReasonCode;
	
		[System.ComponentModel.DataObjectField(true, false)]
		public int SerialStatusNo {
			get { return _serialStatusNo; }
			set { if (_serialStatusNo != value) {OnPropertyChanging("SerialStatusNo", _serialStatusNo, "_serialStatusNo"); _serialStatusNo = value; PropertyHasChanged("SerialStatusNo");}}
		} private int _serialStatusNo;
	
		#endregion // Attributes
		
		#region Constructors/Destructors
	
		/// <summary>
		/// Instantiates a new <see cref="StatusReasonCodeExt"/> object.
		/// Pass instance values via the InitializationProperties on the associated TransactionInit.
		/// </summary>
		protected StatusReasonCodeExt()
		{ /* require use of factory methods or data portal */ }
	

		#endregion // Constructors/Destructors

		#region IObjectHelper Members

		/// <summary>
		/// Implement this method to return the primary key value of the object (if it has one) to support the IObjectHelper interface.
		/// </summary>
		public override object GetPrimaryKeyValue() { return _statusReasonCode; }

		/// <summary>
		/// Returns the name of the primary key property for the object.
		/// </summary>
		protected override string GetPrimaryKeyMember() { return "_statusReasonCode"; }

		object Wilson.ORMapper.IObjectHelper.this[string memberName]
		{
			get 
			{
				switch (memberName) {
					case "_statusReasonCode": return _statusReasonCode; 
					case "_serialStatusNo": return _serialStatusNo; 
					default: throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// As in StatusReasonCode, nulls are ignored during load; any other non-int value
				// for _serialStatusNo would throw on the cast.
				if(value == null && base.IsLoading) return;
				switch (memberName) {
					case "_statusReasonCode": _statusReasonCode = (string)value; break;
					case "_serialStatusNo": _serialStatusNo = (int)value; break;
					default: throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}
		#endregion

		#region IComparable Members

		/// <summary>
		/// Orders by code only, so rows that share a code but differ in status compare as equal.
		/// </summary>
		public int CompareTo(StatusReasonCodeExt other)
		{
			return System.String.Compare(_statusReasonCode, other._statusReasonCode);
		}

		#endregion
	}

}
