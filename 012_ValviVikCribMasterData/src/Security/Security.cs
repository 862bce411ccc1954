/*
 * Builds a flat tree of site and crib security nodes from SITEPROFILE joined with CRIB, and runs
 * SQL that seeds employee site and crib access rows. DataPortal.Fetch reaches Load, which applies
 * the optional static filter, reads rows sorted by site and then crib, and adds a site-level node
 * before the first crib row of each site. Reading and writing a node's permission is handed to
 * handlers of the two list events. SecurityCommands runs its inserts and updates through a
 * TransactionContext, and each insert skips rows that already exist.
 */
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using System;
using System.Collections.Generic;
using System.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data.Security {
	#region EmployeeSiteEx LIST Class
	[Serializable]
	public class EmployeeSiteExList : EditableRootListBase<EmployeeSiteEx>
	{
		// this FilterProvider property will be used only when EmployeeSite is being fetched for EmployeISSites view and BusinessSites view
		public static Func<SQLFilterBuilder> FilterProvider;
		/// <summary>
		/// When FilterProvider is null the filter is left unchanged; because the field is static,
		/// one provider applies to every fetch of every list.
		/// </summary>
		public static void AppendFilter(SQLFilterBuilder filter) {
			if (FilterProvider != null)
				filter.AppendWhereSQL("AND", FilterProvider());
		}
		// Default Site security permission event
		#region GetNodePermission Event
		public delegate void GetNodePermissionEventHandler(object sender, SitePermissionEventArgs e);
		public event GetNodePermissionEventHandler GetNodePermissionEvent;
		public event GetNodePermissionEventHandler SetNodePermissionEvent;

		/// <summary>
		/// With no getter subscribed this returns fNone; otherwise all handlers share one args
		/// object, so the last AssignType set wins.
		/// </summary>
		internal PermissionAssignType GetNodePermission(EmployeeSiteEx node, GrantType type) {
			if (GetNodePermissionEvent == null)
				return PermissionAssignType.fNone;
			SitePermissionEventArgs eventArgs = new SitePermissionEventArgs(node, type);
			GetNodePermissionEvent(this, eventArgs);
			return eventArgs.AssignType;
		}

		/// <summary>
		/// Raises the setter only when both events have handlers; true maps to fDirect and false to
		/// fNone, so fInherit is never written from here.
		/// </summary>
		internal void SetNodePermission(EmployeeSiteEx node, GrantType type, bool bPermit) {
			if (GetNodePermissionEvent != null && SetNodePermissionEvent != null) {
				SitePermissionEventArgs eventArgs = new SitePermissionEventArgs(node, type);
				eventArgs.AssignType = (bPermit ? PermissionAssignType.fDirect : PermissionAssignType.fNone);
				SetNodePermissionEvent(this, eventArgs);
			}
		}

		/// <summary>
		/// Deny and Combined both equal 0x03, so they compare equal and a Deny value also tests
		/// true for the Primary and Secondary flags.
		/// </summary>
		[Flags]
		public enum GrantType {
			Default = 0,
			Primary = 0x01,
			Secondary = 0x02,
			Deny = 0x03,
			None = Default,
			Combined = Primary | Secondary
		}

		[Flags]
		public enum PermissionAssignType {
			fNone = 0,
			fDirect = 0x1,
			fInherit = 0x2,
			Unassigned = fNone,
			Assigned = fDirect
		}

		public class SitePermissionEventArgs : EventArgs {
			public readonly GrantType GrantType;
			public readonly EmployeeSiteEx NodeObject;
			private PermissionAssignType _type;
			public PermissionAssignType AssignType {
				get { return _type; }
				set { _type = value; }
			}
			internal SitePermissionEventArgs(EmployeeSiteEx obj, GrantType grantType) {
				NodeObject = obj;
				GrantType = grantType;
			}
		}
		#endregion
		/// <summary>
		/// The null criteria is ignored by DataPortal_Fetch, which always loads the whole list.
		/// </summary>
		public static EmployeeSiteExList GetList() {
			return DataPortal.Fetch<EmployeeSiteExList>(null);
		}

		protected override void DataPortal_Fetch(object criteria)
		{
			Load();
		}

		private void Load() {
			TransactionContext transContext = TransactionContext.GetTransactionContext("Base");
			SQLFilterBuilder filter = new SQLFilterBuilder();
			AppendFilter(filter);
			// Sorting by site and then crib keeps each site's rows together, which the site-change
			// test in the loop depends on.
			ObjectQueryCriteria query = new ObjectQueryCriteria(filter.GetFilterString(), "SITEPROFILE.SITEID, CRIB");
			query.Parameters = filter.Parameters;
			using (IDataReader dataReader = FieldSetHelper.GetDataReader(typeof(EmployeeSiteEx), "SITEPROFILE LEFT JOIN CRIB ON SITEPROFILE.SITEID=CRIB.SITEID", "Base", query)) {
			// Holds the previous row's SiteID so a new site can be detected.
			string strSiteID = String.Empty;
			while (dataReader.Read()) {
				EmployeeSiteEx site = EmployeeSiteEx.CreateChild();
				FieldSetHelper.LoadData(site, dataReader);
				// Example: rows (A, no crib), (B, crib 5), (B, crib 7). A has a crib of 0 after
				// GetValueOrDefault, so it is added alone. B crib 5 differs from the previous site
				// "A", so a site node for B is added before it. B crib 7 repeats site B, so no
				// second site node is added.
				if (!String.Equals(site.SiteID, strSiteID) && site.Crib.GetValueOrDefault() != 0) {
					EmployeeSiteEx parent = EmployeeSiteEx.CreateChild();
					parent.SiteID = site.SiteID;
					parent.SiteName = site.SiteName;
					parent.ParentSiteID = site.ParentSiteID;
					// The site node takes its ParentID from the first crib row's ID.
					parent.ParentID = site.ID;
					parent.Init(this);
					Add(parent);
				}
				strSiteID = site.SiteID;
				site.Init(this);
				Add(site);
			}
			}
		}
	}

	#endregion

	public static class SecurityCommands {

		[Serializable]
		public class InitializeEmployeeSiteAccessCommand : TransactionalCommand<InitializeEmployeeSiteAccessCommand, bool> {
			protected override void Execute(TransactionContext context) {
				// Runs only when the command argument is true; each access row is for the Misc
				// group's Security function or an unnamed function.
				if (_arg) {
					foreach (SecurityGrpAccess access in WORMapperBusinessBase<SecurityGrpAccess>.GetReadOnlyList("EXISTS (SELECT * FROM FUNCTIONNAMES WHERE " +
						" SecurityGrpAccess.FunctionId = FunctionNames.FunctionId AND FunctionGrpName = 'Misc' AND (FunctionName = 'Security' OR FunctionName IS NULL))")) {
						// All three placeholders receive the same group id: employees with a scope
						// 0 or null row for the group get a scope 1 row, unless they already have
						// one.
						context.ExecuteCommand("INSERT INTO EMPLOYEESECURITY (EmployeeID, SecurityGrpId, ScopeType) " +
                            "SELECT DISTINCT EmployeeId, {0}, 1 FROM EmployeeSecurity WHERE EmployeeId IN " +
							"(SELECT EMPLOYEEID FROM EMPLOYEESECURITY WHERE SecurityGrpId = {1} and (ScopeType=0 OR ScopeType IS NULL)) " +
							"AND EMPLOYEEID NOT IN (SELECT EMPLOYEEID FROM EMPLOYEESECURITY WHERE SecurityGrpId = {2} and ScopeType=1)", access.SecurityGrpId,
                            access.SecurityGrpId, access.SecurityGrpId);
					}
				}
			}
		}

		internal static void InitializeDefaultSiteAccessForPerCribSecurity(TransactionContext context) {
			// Employees without a site are moved to DEFAULT first, so every employee has a site
			// before access rows are added.
			context.ExecuteCommand("UPDATE EMPLOYEE SET EMPLOYEESITEID={0} WHERE EMPLOYEESITEID IS NULL", "DEFAULT");
			// Grants DEFAULT access with option 2 to active employees in VEMPLOYEEPERMISSIONS
			// whose access level is not 3, skipping pairs already present.
			context.ExecuteCommand("INSERT INTO EMPLOYEESITE(SITEID, EMPLOYEEID, SITEACCESSOPTION) " +
			                       "SELECT DISTINCT {0}, EMPLOYEEID, {1} FROM VEMPLOYEEPERMISSIONS " +
			                       "WHERE EXISTS (SELECT * FROM EMPLOYEE WHERE ID=EMPLOYEEID AND (EMPLOYEEINACTIVE IS NULL OR EMPLOYEEINACTIVE=0) " +
			                       "AND EMPLOYEEACCESSLEVEL <> {2}) AND NOT EXISTS (SELECT * FROM EMPLOYEESITE WHERE SITEID={0} AND EMPLOYEESITE.EMPLOYEEID=VEMPLOYEEPERMISSIONS.EMPLOYEEID)", 
			                       "DEFAULT", (byte)2, (byte)3);
		}

		internal static void InitializeSiteFilteredPerCribSecurity(TransactionContext context, bool bAddCribSites, int nSiteAccess, bool bApplyPerCribAccess) {
			// Each active employee gets their own site at nSiteAccess; pairs already in
			// EMPLOYEESITE are skipped.
			context.ExecuteCommand("INSERT INTO EMPLOYEESITE(SITEID, EMPLOYEEID, SITEACCESSOPTION) SELECT EMPLOYEESITEID, ID, {0} FROM EMPLOYEE WHERE " +
			                       "(EMPLOYEEINACTIVE IS NULL OR EMPLOYEEINACTIVE=0) AND EMPLOYEESITEID IS NOT NULL " +
			                       "AND NOT EXISTS (SELECT * FROM EMPLOYEESITE WHERE SITEID=EMPLOYEESITEID AND EMPLOYEEID=ID)", nSiteAccess);
			if (bAddCribSites) {
				// Adds option 2 site access for the sites of cribs the employee can reach, meaning
				// CRIBACCESSOPTION is not 0.
				context.ExecuteCommand("INSERT INTO EMPLOYEESITE(SITEID, EMPLOYEEID, SITEACCESSOPTION) " +
                               "SELECT DISTINCT SITEID, EMPLOYEEID, {0} FROM EMPLOYEECRIB LEFT JOIN CRIB ON EMPLOYEECRIB.CRIB=CRIB.CRIB " +
			                       "WHERE SITEID IS NOT NULL AND CRIBACCESSOPTION <> 0 AND NOT EXISTS " +
			                       "(SELECT * FROM EMPLOYEESITE WHERE EMPLOYEESITE.SITEID=CRIB.SITEID AND EMPLOYEESITE.EMPLOYEEID=EMPLOYEECRIB.EMPLOYEEID)", (byte)2);
			}
			// Runs after this method's EMPLOYEESITE inserts and writes option 0 crib rows for
			// every crib in sites whose SITECRIBACCESSOPTION is 1.
			if (bApplyPerCribAccess) {
				// We are adding the CRIB for casewhere SITECRIBACCESSOPTION=1 because it might help some customers if we have crowendLevel & deptLevel
				// filtered segregated by Site (prior version of per-Crib site security design)
				context.ExecuteCommand("INSERT INTO EMPLOYEECRIB(CRIB, EMPLOYEEID, CRIBACCESSOPTION) SELECT DISTINCT CRIB, EMPLOYEEID, {0} FROM " +
			                       "(VEMPLOYEESITE INNER JOIN SITEPROFILE ON VEMPLOYEESITE.SITEID=SITEPROFILE.SITEID) " +
			                       "INNER JOIN CRIB ON CRIB.SITEID=SITEPROFILE.SITEID " +
			                       "WHERE VEMPLOYEESITE.SITEACCESSOPTION <> 0 AND SITECRIBACCESSOPTION=1 AND NOT EXISTS " +
				                   "(SELECT * FROM EMPLOYEECRIB WHERE EMPLOYEECRIB.CRIB = CRIB.CRIB AND EMPLOYEECRIB.EMPLOYEEID=VEMPLOYEESITE.EMPLOYEEID)", 
                                   (byte)0);
			}
		}

	}
}
