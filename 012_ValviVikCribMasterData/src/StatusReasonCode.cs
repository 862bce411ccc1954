using System;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// StatusReasonCode class.<br/>
	/// Represents a single instance of StatusReasonCode.  This class implements the <see cref="Csla.BusinessBase"/> base class.<br/>
	/// Implements a StatusReasonCode as defined by the CribMaster TransactionDefinition:<br/>
	/// <p>
	/// Define collection of Reason Codes.
	/// </p>
	/// <h3>CribMaster TransactionDefinition:</h3>
	/// StatusReasonCode
	/// <p><table class="transaction">
	///   <tr><th class="section" colspan="2">Summary</th></tr>
	///   <tr><th>Version</th><td>7.3</td></tr>
	///   <tr><th>TransactionCode</th><td>MIS</td></tr>
	///   <tr><th>Struct</th><td>Misc</td></tr>
	///   <tr><th>ChangeTransaction</th><td>MIS</td></tr>
	///   <tr><th>SecurityGroup</th><td>Misc</td></tr>
	///   <tr><th>Executable</th><td>Inquiry - Deny,Add,Change,Delete</td></tr>
	///   <tr><th>Table</th><td>StatusReasonCode</td></tr>
	///   <tr><th>Type</th><td>Modal</td></tr>
	///   <tr><th>LayoutID</th><td>Misc</td></tr>
	///   <tr><th>HandleLockError</th><td>false</td></tr>
	///   <tr><th>ClassManaged</th><td>true</td></tr>
	///   <tr><th>CRUD</th><td>All</td></tr>
	///   <tr><th>Transact</th><td>REPLACE INTO SOC.STATUSREASONCODE(STATUSREASONCODE,STATUSREASONDESCRIPTION)
	///VALUES (?,?)</td></tr>
	/// </table>
	/// <b>Description</b>
	/// <p>Methods include GetReasonCodeDescription.</p>
	/// <p>Define collection of Reason Codes.</p>
	/// <b>Value added methods</b>
	/// <p>
	/// <b>AddStatus</b> Add a serial status to the collection of StatusReasonCodeExt
	/// <b>RemoveStatus</b> Mark a serial status of the collection of StatusReasonCodeExt for deletion
	/// </p>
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
	[Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Create, "Misc:Define Status Reason Codes")]
	[Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Delete, "Misc:Define Status Reason Codes")]
	[Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Get, "Misc:Define Status Reason Codes")]
	[Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Save, "Misc:Define Status Reason Codes")]
	public class StatusReasonCode : PersistBase<StatusReasonCode>, Util.IPrimaryDescription, Wilson.ORMapper.IObjectHelper, IComparable<StatusReasonCode>
	{
		#region 	Attributes

		#region Constructors/Destructors
		/// <summary>
		/// Shared by every caller in the process and created on first use, not at type load.
		/// </summary>
		private static Csla.WORMapper.Util.ObjectCache<StatusReasonCode, string> _StatusReasonCodeCache;
		public static Csla.WORMapper.Util.ObjectCache<StatusReasonCode, string> StatusReasonCodeCache {
			get {
				// Auto load  the cache since these come from several different sources
				if (_StatusReasonCodeCache == null) {
					// The lazy check is not locked, so two threads hitting an empty cache at the
					// same moment can each build one and the last write wins.
					_StatusReasonCodeCache = new Csla.WORMapper.Util.ObjectCache<StatusReasonCode,string>();
					// AutoLoad lets ReadCache fetch a code it does not yet hold instead of
					// returning null for everything until a load is run by hand.
					_StatusReasonCodeCache.AutoLoad = true;
				}
				return _StatusReasonCodeCache;
			}
		}
		
		/// <summary>
		/// Runs after every data portal call, but only saves clear anything; fetches and creates
		/// leave both caches as they are.
		/// </summary>
		protected override void DataPortal_OnDataPortalInvokeComplete(Csla.DataPortalEventArgs e)
		{
			base.DataPortal_OnDataPortalInvokeComplete(e);
			// Always reload the ReasonCode Cache since it is rarely updated and there are so many other objects that can update the particulars of a reason code.
			if(e.Operation == Csla.DataPortalOperations.Update || e.Operation == Csla.DataPortalOperations.DeferredUpdate) {
				// The whole cache is dropped rather than the one changed entry, so the next
				// ReadCache of any code reloads it.
				StatusReasonCodeCache.ClearCache();
				// Also clear the SerialStatus Cache
				// because some reason codes are tied to serial numbers ...
				SerialStatus.SerialStatusCache.ClearCache();			
			}
		}

		/// <summary>
		/// Returns an empty string, never null, both for a null or empty code and for a code the
		/// cache cannot find, so callers can show the result directly.
		/// </summary>
		public static string GetReasonCodeDescription(string reasonCode) {
			if(String.IsNullOrEmpty(reasonCode)) return String.Empty;
			// Reads through the shared cache, so a description changed by a save in another
			// process can stay stale here until this process clears its own cache.
			StatusReasonCode rc = StatusReasonCodeCache.ReadCache(reasonCode);
			
			if(rc == null) 
				return String.Empty;
			return rc.StatusReasonDescription;
		}
		

		/// <summary>
		/// Linear scan matching only on SerialStatusNo; entries flagged DeferredDelete are still
		/// found, which is what lets AddStatus revive them.
		/// </summary>
		protected StatusReasonCodeExt FindStatus(int nStatus) {
			foreach (StatusReasonCodeExt ext in StatusReasonCodeExtList)
				if(ext.SerialStatusNo == nStatus) return ext;
			return null;
		}

		/// <summary>
		/// Adding a status that is already present does not make a second row, which keeps the code
		/// and status pair unique within this list before the database rule is checked.
		/// </summary>
		public void AddStatus(int nStatus) {
			StatusReasonCodeExt ext = FindStatus(nStatus);
			if(ext == null) {
				// The new row takes the code's current key; if StatusReasonCodeMember is changed
				// later, rows already added keep the old value.
				ext = StatusReasonCodeExtList.AddNew();
				ext.SerialStatusNo = nStatus;
				ext.StatusReasonCode = StatusReasonCodeMember;
			} else {
				// Undelete it if Marked for deletion and being added back.
				if (ext.DeferredDelete) ext.DeferredDelete = false;
			}
		}
	
		/// <summary>
		/// Only flags the row so it is deleted on save; it stays in the list and FindStatus still
		/// returns it. A status that is not in the list is ignored.
		/// </summary>
		public void RemoveStatus(int nStatus) {
			StatusReasonCodeExt ext = FindStatus(nStatus);
			if(ext !=null) ext.DeferredDelete = true;
		}

		/// Class level
		private static void AddClassReferentialIntegrityRules()
		{
			// Each rule ties a child table's StatusReasonCode column to this code. History and
			// item serial rows use Cascade, while the Ext rows use CascadeDelete, so removing a
			// code also removes its status links.
			IMPLEMENT_RELATEDTABLEEX("SerialStatusHistory", "StatusReasonCode", Csla.WORMapper.Util.IntegrityRule.Cascade);
			IMPLEMENT_RELATEDTABLEEX("StatusReasonCodeExt", "StatusReasonCode", Csla.WORMapper.Util.IntegrityRule.CascadeDelete);
			IMPLEMENT_RELATEDTABLEEX("ItemSerial", "StatusReasonCode", Csla.WORMapper.Util.IntegrityRule.Cascade);
		}

		/// <summary>
		/// Instance hook that forwards to the static rule list so the rules are defined in one
		/// place.
		/// </summary>
		protected override void AddReferentialIntegrityRules()
		{
			AddClassReferentialIntegrityRules();
		}
		#endregion // Constructors/Destructors

		/// <summary>
		/// Hidden from designers and grids; it exists for IPrimaryDescription lookups.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string PrimaryDescription { get { return this.StatusReasonDescription; } }

		/// <summary>
		/// Marked as the key field for data binding, matching GetPrimaryKeyValue.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, false)]
		[DisplayColumn("Reason Code", 0)]
		public string StatusReasonCodeMember {
			get { return _statusReasonCodeMember; }
			set { if (_statusReasonCodeMember != value) {OnPropertyChanging("StatusReasonCodeMember", _statusReasonCodeMember, "_statusReasonCodeMember"); _statusReasonCodeMember = value; PropertyHasChanged("StatusReasonCodeMember");}}
		} private string _statusReasonCodeMember;
	
		[DisplayColumn("Description", 1)]
		public string StatusReasonDescription {
			get { return _statusReasonDescription; }
			set { if (_statusReasonDescription != value) {OnPropertyChanging("StatusReasonDescription", _statusReasonDescription, "_statusReasonDescription"); _statusReasonDescription = value; PropertyHasChanged("StatusReasonDescription");}}
		} private string _statusReasonDescription;
	
		#endregion // Attributes
		
		#region Constructors/Destructors
	
		/// <summary>
		/// Instantiates a new <see cref="StatusReasonCode"/> object.
		/// Pass instance values via the InitializationProperties on the associated TransactionInit.
		/// </summary>
		protected StatusReasonCode()
		{ /* require use of factory methods or data portal */ }

		#endregion // Constructors/Destructors

		#region IObjectHelper Members

		/// <summary>
		/// Implement this method to return the primary key value of the object (if it has one) to support the IObjectHelper interface.
		/// </summary>
		public override object GetPrimaryKeyValue() { return _statusReasonCodeMember; }

		/// <summary>
		/// Returns the name of the primary key property for the object.
		/// </summary>
		protected override string GetPrimaryKeyMember() { return "_statusReasonCodeMember"; }

		/// <summary>
		/// Member names here are field names, not property names, and must match the strings passed
		/// to OnPropertyChanging and GetPrimaryKeyMember; an unknown name throws.
		/// </summary>
		object Wilson.ORMapper.IObjectHelper.this[string memberName]
		{
			get 
			{
				switch (memberName) {
					case "_statusReasonCodeMember": return _statusReasonCodeMember; 
					case "_statusReasonDescription": return _statusReasonDescription; 
					default: throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// While loading, a database null leaves the field at its current value instead of
				// storing null.
				if(value == null && base.IsLoading) return;
				switch (memberName) {
					case "_statusReasonCodeMember": _statusReasonCodeMember = (string)value; break;
					case "_statusReasonDescription": _statusReasonDescription = (string)value; break;
					default: throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}
		#endregion

		#region Related Tables

		/// Related Tables (parent and children)
		[System.ComponentModel.Browsable(false)]
		public Csla.WORMapper.WORMapperBusinessListBase<StatusReasonCodeExt> StatusReasonCodeExtList { get { return GetRelatedChildList<StatusReasonCodeExt>(StatusReasonCodeExtListProperty); } }

		#endregion // Related Tables (parent and children)

		#region IComparable Members

		/// <summary>
		/// Orders by code only, with an ordinal-culture string compare, and a null code sorts
		/// first; other must not be null.
		/// </summary>
		public int CompareTo(StatusReasonCode other)
		{
			return System.String.Compare(_statusReasonCodeMember, other._statusReasonCodeMember);
		}

		#endregion

		#region Private/internal members
	

		/// <summary>
		/// Registered as a managed property so GetRelatedChildList can load and keep the child list
		/// with the object.
		/// </summary>
		private static Csla.PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<StatusReasonCodeExt>> StatusReasonCodeExtListProperty = RegisterProperty<Csla.WORMapper.WORMapperBusinessListBase<StatusReasonCodeExt>>(new Csla.PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<StatusReasonCodeExt>>("StatusReasonCodeExtList"));
	
		#endregion
	}

}
