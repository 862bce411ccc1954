using System;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using System.Data;
using ValviVik.CribMaster.Data.Security;

namespace ValviVik.CribMaster.Data.Schema
{
	/// <summary>
	/// Add a new report to the Reports table
	/// </summary>
    [System.SerializableAttribute()]
    class AddReportSchemaChange : SchemaChange
	{
		#region Members
		private bool _bNoSort;
		#endregion

		#region Construction

		/// <summary>
		/// Add a new report to the system
		/// </summary>
		/// <param name="nReportSectionID">The report section of the report</param>
		/// <param name="description">The description name of the report integration</param>
		/// <param name="fileName">The File Name of the report integration</param>
		/// <param name="rev">Revision</param>
		internal AddReportSchemaChange(int nReportSectionID, string description, string fileName, int rev) : this( nReportSectionID, description, fileName, rev, false)
		{
		}

		/// <summary>
		/// Add a new report to the system
		/// </summary>
		/// <param name="nReportSectionID">The report section of the report</param>
		/// <param name="description">The description name of the report integration</param>
		/// <param name="fileName">The File Name of the report integration</param>
		/// <param name="rev">Revision</param>
		/// <param name="bNoSort">Indicates if sorting is disabled for the report</param>
		internal AddReportSchemaChange(int nReportSectionID, string description, string fileName, int rev, bool bNoSort) : base(fileName, ChangeType.DCM_CUSTOM, rev)
		{
			// FieldSize holds the report section id and RefName1 the display name, because the
			// base class keeps only the file name. Update and Description read them back from
			// these slots.
			this.FieldSize = nReportSectionID;
			this.RefName1 = description;
			_bNoSort = bNoSort;
		}
		#endregion

		#region Override Members

		public override void Update(SchemaChangeProxy proxy, TransactionContext transaction)
		{
			// The report file name travels in Table and the section id in FieldSize, so a report
			// is identified by the pair of section and file. A row that already exists is left
			// alone, which lets this change run again without adding a duplicate.
			if (Reports.Count("REPORTSECTIONID={0} AND REPORTFILENAME={1}", this.FieldSize, this.Table) == 0)
			{
				// The sort flag is written as 1 or 0 rather than as a bool, so the same statement
				// works on every provider.
				transaction.ExecuteCommand("INSERT INTO REPORTS(REPORTSECTIONID, REPORTFILENAME, REPORTNAME, REPORTDISABLESORT) VALUES ({0}, {1}, {2}, {3})",this.FieldSize, this.Table, this.RefName1, this._bNoSort ? 1 :0);
			}
		}
		#endregion

		#region Properties
		public override string Description
		{
			get
			{ 
				return String.Format("Add new report '{0}' (file: '{1}')", this.RefName1, this.Table);
			}
		}
		#endregion		
	}

	/// <summary>
	/// Add a new transaction type to the TransType table
	/// </summary>
    [System.SerializableAttribute()]
    class AddTransTypeSchemaChange : SchemaChange
	{
		/// <summary>
		/// Add a new transaction type
		/// </summary>
		/// <param name="type">Transaction type</param>
		/// <param name="description">Description of the transaction type</param>
		/// <param name="rev">Revision</param>
		internal AddTransTypeSchemaChange(string type, string description, int rev) : base(type, description, ChangeType.DCM_ADDTRANSTYPE, DataTypeEnum.dbNone, 0, rev)
		{
		}

		public override void Update(SchemaChangeProxy proxy, TransactionContext transaction)
		{
			// The type is created only when Table holds no existing type, so running the change
			// again adds nothing.
			if (TransType.Get(Table) == null)
			{
                TransType newTrans = TransType.Create() ;
                newTrans.TransTypeMember = this.Table;
                newTrans.TypeDescription = this.Field;
                newTrans.Update( transaction ) ;
			}
		}

		public override string Description
		{
			get { return String.Format("Add new transaction type '{0}' , '{1}'", this.Table, this.Field);}
		}
	}

    [System.SerializableAttribute()]
    internal class ChangeFieldSizeSchemaChange : SchemaChange
	{
		internal ChangeFieldSizeSchemaChange(string tableName, string FieldName, int nSize, int rev):
            base(tableName, FieldName, ChangeType.DCM_CHGFIELDSIZE, DataTypeEnum.dbText, nSize, rev)
		{

		}
		#region Overrides
		/// <summary>
		/// The column's current definition is read once, before the change runs, and kept under
		/// "FIELD_INFO" in the proxy cache. Update compares against this snapshot and never queries
		/// the schema itself.
		/// </summary>
		internal override void OnBeginTrans(SchemaChangeProxy proxy)
		{
			TransactionContext context = TransactionContext.GetTransactionContext(proxy.DatabaseKey);
			if (!(proxy.ValueCache.Contains("FIELD_INFO")))
			{
				proxy.ValueCache["FIELD_INFO"] = DataHelper.GetDataColumnInfo(context, this.Table, this.Field);
			}
		}

		public override void Update(SchemaChangeProxy proxy, TransactionContext transaction)
		{
			DataColumnInfo info = proxy.ValueCache["FIELD_INFO"] as DataColumnInfo;
			// If the column is missing (info is null) or already has the target size, nothing is
			// run. This makes the change idempotent.
			if (info != null && info.ColumnSize != this.FieldSize)
			{
				string strTypeString = GetTypeString(transaction.Provider, this.DataType, this.FieldSize);
				if (transaction.IsSQLDatabase())
				{
                    // On SQL Server, ALTER COLUMN also sets nullability, so the column's current
                    // NULL or NOT NULL setting is stated again to keep it unchanged.
                    if (info.Nullable)
                        transaction.ExecuteCommand(String.Format("ALTER TABLE {0} ALTER COLUMN {1} {2} NULL", this.Table, this.Field, strTypeString));
                    else
                        transaction.ExecuteCommand(String.Format("ALTER TABLE {0} ALTER COLUMN {1} {2} NOT NULL", this.Table, this.Field, strTypeString));
                    
				}
				else if (transaction.IsOracleDatabase())
				{
					// Oracle MODIFY without a NULL clause leaves the column's nullability as it
					// is.
					transaction.ExecuteCommand(String.Format("ALTER TABLE {0} MODIFY({1} {2})", this.Table, this.Field, strTypeString));
				}
				else if(transaction.IsAccessDatabase())
				{
					transaction.ExecuteCommand(String.Format("ALTER TABLE {0} ALTER COLUMN {1} {2} NULL", this.Table, this.Field, strTypeString));
				}
			}
		}
        public override String Description
        {
            get { return String.Format("Change size of field {0}.{1} to {2}", this.Table, this.Field, this.FieldSize); }
        }
		#endregion Overrides
	}
    
    [System.SerializableAttribute()]
    internal class SetFieldNullabilitySchemaChange : SchemaChange
	{
		/// <summary>
		/// Nullability is stored in FieldSize, with 1 meaning nullable and 0 meaning NOT NULL.
		/// GetNullTypeString and Update both read it that way.
		/// </summary>
		internal SetFieldNullabilitySchemaChange(string tableName, string FieldName, DataTypeEnum type, bool bNull, int rev) : 
            base(tableName, FieldName, ChangeType.DCM_SETFIELDTYPENULL, type, bNull ? 1 : 0, rev)
        {
		}
		#region Overrides
		internal override void OnBeginTrans(SchemaChangeProxy proxy)
		{
			TransactionContext context = TransactionContext.GetTransactionContext(proxy.DatabaseKey);
			if (!(proxy.ValueCache.Contains("FIELD_INFO")))
			{
				proxy.ValueCache["FIELD_INFO"] = DataHelper.GetDataColumnInfo(context, this.Table, this.Field);
			}
		}

		public override void Update(SchemaChangeProxy proxy, TransactionContext transaction)
		{
			DataColumnInfo info = proxy.ValueCache["FIELD_INFO"] as DataColumnInfo;
			bool bNull = this.FieldSize == 1;
			if (info != null && info.Nullable != bNull)
			{
				// The existing column size is reused, so only nullability changes and the width
				// stays the same.
				string strTypeString = GetTypeString(transaction.Provider, this.DataType, info.ColumnSize);
				string strNullableString = GetNullTypeString();
				if(!bNull)
				{
					int? cStringNullCount = null;
					// Before NOT NULL is applied, the column is checked for NULL rows so the
					// upgrade stops with a readable message instead of a provider error.
					object oStringNullCount = transaction.ExecuteScalar(string.Format("SELECT COUNT(*) FROM {0} WHERE {1} IS NULL", this.Table, this.Field));
					if (oStringNullCount != null && oStringNullCount != DBNull.Value)
					{
						cStringNullCount = (int)Convert.ChangeType(oStringNullCount, typeof (int));
					}
					// If the count came back null or DBNull, cStringNullCount stays null, the
					// comparison is false, and the ALTER is attempted anyway.
					if(cStringNullCount > 0)
					{
						throw new InvalidOperationException(String.Format("Field '{0}' in the Table '{1}' can not set 'NOT NULL' since it has NULL field(s)", this.Field, this.Table));
					}
				}
				
				if (transaction.IsOracleDatabase())
				{
					transaction.ExecuteCommand(String.Format("ALTER TABLE {0} MODIFY({1} {2} {3})", this.Table, this.Field, strTypeString, strNullableString));

				}
				else
				{
					transaction.ExecuteCommand(String.Format("ALTER TABLE {0} ALTER COLUMN {1} {2} {3}", this.Table, this.Field, strTypeString, strNullableString));
				}
			}
		}

		private string GetNullTypeString()
		{
			if(this.FieldSize != 1)
			{
				return "NOT NULL";
			}
			return "NULL";
		}

		public override String Description
		{
			get { return String.Format("Change nullability of field {0}.{1} to {2}", this.Table, this.Field, GetNullTypeString()); }
		}
		#endregion Overrides
	}

    static class CustomChanges
    {
		/// <summary>
		/// A couple of the schema files updated the revision on upgrade (and they shouldn't have), leaving
		/// 3 builds that will make incorrect assumptions about the revision of the database. Prior to 3160, if the 
		/// version number of the database is above 700, it means the revision has been changed already and needs to be fixed.
		/// </summary>
        public static void CorrectLegacyUpdateRevision(SchemaChangeProxy proxy, TransactionContext context)
        {
			// Do a little housekeeping for the corrupted update revision
			if (GlobalSettings.ReadSetting("Database", "UpdateRevision", -1) > 700)
			{
				GlobalSettings.WriteSetting("Database", "UpdateRevision", 631);
			}
        }
        public static void AddReportScheduleInterval(SchemaChangeProxy proxy, TransactionContext context)
        {
            // FieldSize carries the explicit interval number and Table carries its description.
            // Nothing is inserted when that number already exists.
            if (!(ReportScheduleInterval.Exists(proxy.SchemaChange.FieldSize))) // Can't use 'exec(dynamicsql)' - sp_executesql, so we have to disable the identity column explicitly before adding those 4 records
            {
                if (context.IsSQLDatabase())
                {
                    // SQL Server rejects explicit values in an identity column unless
                    // IDENTITY_INSERT is on for that table.
                    context.ExecuteCommand("SET IDENTITY_INSERT REPORTSCHEDULEINTERVAL ON");
                }
                try
                {
                    context.ExecuteCommand<ReportScheduleInterval>("INSERT INTO REPORTSCHEDULEINTERVAL(REPORTSCHEDULEINTERVALNO, INTERVALDESCRIPTION) VALUES({0}, {1})",proxy.SchemaChange.FieldSize, proxy.SchemaChange.Table);			
                }
                finally
                {
                    // Identity insert is switched off even when the insert fails. Any error from
                    // switching it off is ignored, so it cannot hide the original exception.
                    if (context.IsSQLDatabase())
                    {
                        try
                        {
                            context.ExecuteCommand("SET IDENTITY_INSERT REPORTSCHEDULEINTERVAL OFF");
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }
        public static void CleanRecoveryBillingChanges(SchemaChangeProxy proxy, TransactionContext context)
        {
            WORMapperBusinessListBase<FunctionNames> recoveryBillingList = FunctionNames.GetList("FunctionGrpName={0}", String.Empty, "Recovery Billing");
            // fix Recovery billing - Remove existing functions and recreate them
            if (recoveryBillingList.Count > 0)
            {
                // The bypass lets the function rows be deleted even though other records may still
                // refer to them.
                using (new BypassRequiredReferences(typeof(FunctionNames)))
                {
                    // Clearing the list and then saving it deletes the existing "Recovery Billing"
                    // function rows.
                    recoveryBillingList.Clear();
                    recoveryBillingList.Update(context);
                }
            }
            // Each table is dropped only if it still has its identifying column, so a table that
            // is absent or has a different layout is left alone.
            if (SchemaChange.IsExistentField(context, "RecoveryBill", "RecVendorNumber"))
            {
                context.ExecuteCommand("DROP TABLE RECOVERYBILL");
            }
            if (SchemaChange.IsExistentField(context, "RecoveryBillDetail", "RecCribBin"))
            {
                context.ExecuteCommand("DROP TABLE RECOVERYBILLDETAIL");
            }
        }
        public static void AddWebLicenseType(SchemaChangeProxy proxy, TransactionContext context)
        {
            // License type 6 is added only when it is missing, which keeps reruns harmless.
            if (LicenseType.Get(6) == null)
            {
                LicenseType newLicenseType = LicenseType.Create();
                newLicenseType.LicenseTypeMember = 6;
                newLicenseType.Description = "Web Client";
                newLicenseType.Update(context);
            }
        }
        public static void InstallVEmployeePermissions(SchemaChangeProxy proxy, TransactionContext context)
        {
            string name = "VEmployeePermissions.sql";
            // A product version that starts with "8." is SQL Server 2000, which needs its own
            // version of the view script.
            if (context.IsSQLDatabase() && context.ExecuteScalar("SELECT SERVERPROPERTY('PRODUCTVERSION')").ToString().StartsWith("8."))
            {
                name = "VEmployeePermissions_2000.sql";
            }
            SchemaChange.ExecuteSQLFile(context, name);
        }
        public static void RenameCMServerLicenseType(SchemaChangeProxy proxy, TransactionContext context)
        {
            context.ExecuteCommand("UPDATE LICENSETYPE SET DESCRIPTION = 'CM Agent' WHERE LICENSETYPE={0}", 5);
        }
        public static void RemoveDuplicateFunctionNames(SchemaChangeProxy proxy, TransactionContext context)
        {
            FunctionNames.RemoveDuplicates();
        }
        /// <summary>
        /// Access levels are assigned in layers, and the order matters because each later UPDATE
        /// overwrites the ones before it. First, any active employee with security gets 2. Then,
        /// when site filtering is on, employees outside the DEFAULT site get 1. Finally, holders of
        /// the 'Misc:Security' function get 3. Inactive employees are never touched.
        /// </summary>
        public static void InitializeEmployeeAccessLevel(SchemaChangeProxy proxy, TransactionContext context)
        {
			// +-------------------+
			// | GET ADMINISTRATOR |
			// +-------------------+
			// Check '_settings.master' for administrator
			FunctionNames.Cache.CacheObj adminSetting;
			// If the 'Misc:Security' function cannot be found, the method throws before anything
			// is updated.
			if (FunctionNames.GetCache.StringLookupTable.TryGetValue("Misc:Security", out adminSetting))
            {
				// Found administrator => use its function-Id
				Int32 administratorFunctionId = adminSetting._cacheObj.FunctionId;

				// Both flags default to 0, so when a setting is absent the global, non-per-crib
				// path is taken.
				bool bPerSiteSecurity = GlobalSettings.ReadSetting("Options", "EnableSiteFiltering", 0) != 0;
				bool bPerCribSecurity = GlobalSettings.ReadSetting("Options", "CribSecurity", 0) != 0;
				if (bPerSiteSecurity)
				{
					// Per site, each crib in user's assigned site can potentially use a different security privilege

	                // Step 1: traditional security - any employee in assigned site with some security will be treated as full access till categorized further down below
					context.ExecuteCommand(
						"UPDATE EMPLOYEE SET EMPLOYEEACCESSLEVEL = {0} " +
						"WHERE EMPLOYEESITEID = {1} " +
						    "AND (EMPLOYEEINACTIVE IS NULL OR EMPLOYEEINACTIVE <> 1) " +
							"AND (EXISTS (SELECT * FROM EMPLOYEESECURITY es1 INNER JOIN SECURITYGRPACCESS sga1 " +
						                                "on es1.SecurityGrpId = sga1.SecurityGrpId WHERE es1.EmployeeID = EMPLOYEE.ID) " +
							      "OR EXISTS (SELECT * FROM EMPLOYEESECURITYEXT ese1 where ese1.EmployeeID = EMPLOYEE.ID and ese1.SecurityType = {2}))",
						(byte)2, "DEFAULT", (byte)2);
					// Step 2: assign anyone who has some security in other sites to view-only
					context.ExecuteCommand(
						"UPDATE EMPLOYEE SET EMPLOYEEACCESSLEVEL = {0} " +
						"WHERE EMPLOYEESITEID <> {1} " +
							"AND (EMPLOYEEINACTIVE IS NULL OR EMPLOYEEINACTIVE <> 1) " +
							"AND (EXISTS (SELECT * FROM EMPLOYEESECURITY es1 INNER JOIN SECURITYGRPACCESS sga1 " +
						                                "on es1.SecurityGrpId = sga1.SecurityGrpId WHERE es1.EmployeeID = EMPLOYEE.ID) " +
							      "OR EXISTS (SELECT * FROM EMPLOYEESECURITYEXT ese1 where ese1.EmployeeID = EMPLOYEE.ID and ese1.SecurityType = {2}))",
						(byte)1, "DEFAULT", (byte)2);

					// Step 3: Per Crib, update in-site users with Administrator privilege in one (or more) Crib
					if (bPerCribSecurity)
					{
						// With per-crib security on, administrator rights are looked up at scope
						// type 1; with it off, at scope type 0.
						context.ExecuteCommand(
							"UPDATE EMPLOYEE SET EMPLOYEEACCESSLEVEL = {0} " +
							"WHERE EMPLOYEESITEID = {1} " +
								"AND (EMPLOYEEINACTIVE IS NULL OR EMPLOYEEINACTIVE <> 1) " +
								"AND EXISTS (SELECT * FROM VEmployeePermissions WHERE EMPLOYEEID = EMPLOYEE.ID " +
							             "AND FUNCTIONID={2} AND SCOPETYPE={3}) ",
							(byte)3, "DEFAULT", administratorFunctionId, (byte)1);
					}
					else
					{
						// This is the same upgrade to level 3 as above, but it matches permissions
						// granted at scope type 0.
						context.ExecuteCommand(
							"UPDATE EMPLOYEE SET EMPLOYEEACCESSLEVEL = {0} " +
							"WHERE EMPLOYEESITEID = {1} " +
								"AND (EMPLOYEEINACTIVE IS NULL OR EMPLOYEEINACTIVE <> 1) " +
								"AND EXISTS (SELECT * FROM VEmployeePermissions WHERE EMPLOYEEID = EMPLOYEE.ID " +
							             "AND FUNCTIONID={2} AND SCOPETYPE={3}) ",
							(byte)3, "DEFAULT", administratorFunctionId, (byte)0);
					}

				}
				else
				{
					// Global/System-Wide for all Sites (thid-party sold with CribMaster) w/ or w/o Per Crib per employee within each site

					// Step 1: traditional security - any employee with some security will be treated as full access till categorized further down below
					context.ExecuteCommand(
						"UPDATE EMPLOYEE SET EMPLOYEEACCESSLEVEL = {0} " +
						"WHERE (EMPLOYEEINACTIVE IS NULL OR EMPLOYEEINACTIVE <> 1) " +
							"AND (EXISTS (SELECT * FROM EMPLOYEESECURITY es1 INNER JOIN SECURITYGRPACCESS sga1 " +
						                                "on es1.SecurityGrpId = sga1.SecurityGrpId WHERE es1.EmployeeID = EMPLOYEE.ID) " +
								  "OR EXISTS (SELECT * FROM EMPLOYEESECURITYEXT ese1 where ese1.EmployeeID = EMPLOYEE.ID and ese1.SecurityType = {1}))",
						(byte)2, (byte)2);

					// avoid disturb legacy behavior when ownership was reused for 'LegacySecurityCompatibility'
					if (GlobalSettings.ReadSetting("Options", "LegacySecurityCompatibility", 0) == 0)
					{
						// Step 2: Per Crib, update in-site users that don't qualify for 'EmplACC.ViewOnly' or 'EmplACC.FullAccess' above but
						//         for any Crib.
						if (bPerCribSecurity)
						{
							context.ExecuteCommand(
								"UPDATE EMPLOYEE SET EMPLOYEEACCESSLEVEL = {0} " +
								"WHERE (EMPLOYEEINACTIVE IS NULL OR EMPLOYEEINACTIVE <> 1) " +
									"AND EXISTS (SELECT * FROM VEmployeePermissions WHERE EMPLOYEEID = EMPLOYEE.ID " +
								             "AND FUNCTIONID={1} AND SCOPETYPE={2})",
								(byte)3, administratorFunctionId, (byte)1);
						}
						else
						{
							context.ExecuteCommand(
								"UPDATE EMPLOYEE SET EMPLOYEEACCESSLEVEL = {0} " +
								"WHERE (EMPLOYEEINACTIVE IS NULL OR EMPLOYEEINACTIVE <> 1) " +
									"AND EXISTS (SELECT * FROM VEmployeePermissions WHERE EMPLOYEEID = EMPLOYEE.ID " +
								             "AND FUNCTIONID={1} AND SCOPETYPE={2}) ",
								(byte)3, administratorFunctionId, (byte)0);
						}
					}

				}
				// STEP 5: Copy information from the now obsolete tables EMPLOYEESECURITY's 'ScopeType' and EMPLOYEESECURITYEXT's 'ScopeType' to the new tables
				//         NOTE: Only Employees can have non-zero EmployeeSecurity.ScopeType/EmployeeSecurityEXT.ScopeType fields
				context.ExecuteCommand(
					"INSERT INTO EMPLOYEESECURITY(EmployeeID, SecurityGrpId, ScopeType) SELECT DISTINCT EmployeeId, SecurityGrpId, {0} " +
					"FROM EmployeeSecurity " +
					"WHERE ScopeType={1} AND EXISTS (SELECT * FROM EMPLOYEE WHERE ID=EMPLOYEEID AND EMPLOYEEACCESSLEVEL={2}) AND " +
						"NOT EXISTS (SELECT * FROM EMPLOYEESECURITY t2 WHERE t2.EMPLOYEEID = EMPLOYEESECURITY.EMPLOYEEID AND t2.SecurityGrpId = EMPLOYEESECURITY.SecurityGrpId " +
						"AND T2.SCOPETYPE={3})",
					(byte)0, (byte)1, (byte)3, (byte)0);
				// This mirrors the EMPLOYEESECURITY copy above. Scope-1 rows for level-3 employees
				// are copied as scope-0 rows, and NOT EXISTS skips rows already copied, so running
				// it again adds no duplicates.
				context.ExecuteCommand(
					"INSERT INTO EMPLOYEESECURITYEXT(EmployeeID, FunctionId, SecurityType, ScopeType) SELECT DISTINCT EmployeeId, FunctionId, SecurityType, {0} " +
					 "FROM EmployeeSecurityExt " +
					"WHERE ScopeType={1} AND EXISTS (SELECT * FROM EMPLOYEE WHERE ID=EMPLOYEEID AND EMPLOYEEACCESSLEVEL={2}) AND " +
						"NOT EXISTS (SELECT * FROM EMPLOYEESECURITYEXT t2 WHERE t2.EMPLOYEEID = EMPLOYEESECURITYEXT.EMPLOYEEID AND t2.FunctionId = EMPLOYEESECURITYEXT.FunctionId " +
						"AND T2.SCOPETYPE={3})",
					(byte)0, (byte)1, (byte)3, (byte)0);

            }
            else
            {
				// This stops the upgrade because the administrator function id is needed for every
				// level-3 assignment.
				throw new InvalidOperationException("Unable to retrieve ID for 'Misc:Security' administrator privilege");
            }
        }
        public static void InitializeParentSiteID(SchemaChangeProxy proxy, TransactionContext context)
        {
            // The DEFAULT site is excluded so it is not made its own parent. Rows that already
            // have a parent keep it.
            context.ExecuteCommand("UPDATE SITEPROFILE SET PARENTSITEID = {0} WHERE PARENTSITEID IS NULL AND SITEID <> {1}", "DEFAULT", "DEFAULT");
        }
        /// <summary>
        /// Initializes per crib security when crib security has been turned on.
        /// </summary>
        public static void UpgradePerCribSecurity(SchemaChangeProxy proxy, TransactionContext context)
        {
            // Per crib security is enabled
            if (GlobalSettings.ReadSetting("Options", "CribSecurity", 0) != 0)
            {
					// Per site, each crib in user's assigned site can potentially use a different security privilege
					if (GlobalSettings.ReadSetting("Options", "EnableSiteFiltering", 0) != 0)
					{
						// Sites Are Enabled - FOR EACH EMPLOYEE (!)
						// ---
						//       Step 1a: Strip off from every employee any crib permission
						//				  EXCEPT for the only permission in which a Full-Access employee may have had in SITECRIBJOIN (if any)
						//       Step 1b: NOTE: Walk over individual 'Crib_NNNNN' menu permissions loosely - Changing these gives
						//              access to a crib from within a menu unless SITECRIBJOIN disallows it
						ValviVik.CribMaster.Data.Security.SecurityCommands.InitializeSiteFilteredPerCribSecurity(context,true, 
                                    2, false);
                    }
					else
					{
						// No Sites - OR only one dedicated '_DEFAULT' Site for every employee
						ValviVik.CribMaster.Data.Security.SecurityCommands.InitializeDefaultSiteAccessForPerCribSecurity(context);
					}
			}
        }
        /// <summary>
        /// Add the data manager sizing fields to the inventory table and fill the toolbox coil type table
        /// </summary>
        /// <param name="proxy"></param>
        /// <param name="context"></param>
        public static void EnableDataManagerFields(SchemaChangeProxy proxy, TransactionContext context)
        {
            // Enabled the creation of custom fields on the locals
            if (Cfg.IsEmptyDatabaseConfiguration("Pending"))
            {
                // This check runs before any custom field is created, so a missing "Pending"
                // connection leaves the schema unchanged.
                throw new InvalidOperationException("\"Pending Database\" is not defined. Please provide a connection string for the \"Pending\" database in the <connectionStrings> section of your configuration file");
            }

            // create and initialize the UDTToolboxType table to include the standard types - don't worry about the custom values, wil be added when the database gets synced
            TransactionContext classicDBContext = new TransactionContext("Base");

            // The custom fields are added to INVENTRY through the configured database context. The
            // coil-type rows below go to the "Base" database through a separate context.
            DataDictionary.CreateCustomField("INVENTRY", "ProStockSlotSize", "Slot Size", 2, true, true, "ProStock Sizing Information", null, 2);
            DataDictionary.CreateCustomField("INVENTRY", "ToolboxCoilDepth", "Coil Depth", 2, true, true, "Toolbox Sizing Information", null, 2);
            DataDictionary.CreateCustomField("INVENTRY", "ToolboxCoilType", "Coil Type", 10, true, true, "Toolbox Sizing Information", "UDTToolBoxCoilType");
            DataDictionary.CreateCustomField("INVENTRY", "WeighStationItemWeight", "Item Weight (lbs)", 2, true, true, "Weigh Station Sizing Information", null, 2);
            DataDictionary.CreateCustomField("INVENTRY", "ProlockCount", "Locker Count", 2, true, true, "ProLock Sizing Information", null, 2);

            // The table is emptied first so that running this again gives exactly the three
            // standard coil types. Custom values are added later by sync.
            classicDBContext.ExecuteCommand("TRUNCATE TABLE UDTToolboxCoilType");
            classicDBContext.ExecuteCommand("INSERT INTO UDTToolboxCoilType VALUES('SMALL','SMALL Coil')");
            classicDBContext.ExecuteCommand("INSERT INTO UDTToolboxCoilType VALUES('DUAL','DUAL Coil')");
            classicDBContext.ExecuteCommand("INSERT INTO UDTToolboxCoilType VALUES('LARGE','LARGE Coil')");
        }

        /// <summary>
        /// Update the pSalesItem for catalog synchronization.
        /// </summary>
        /// <param name="proxy"></param>
        /// <param name="context"></param>
        public static void UpdatepSalesItem(SchemaChangeProxy proxy, TransactionContext context)
        {
            // The rename uses sp_rename, so it runs only on SQL Server. The column drops below run
            // on every provider.
            if (context.IsSQLDatabase())
                context.ExecuteCommand("EXEC sp_rename 'pSalesItem.Description1' , 'ItemDescription', 'COLUMN'");
            
            context.ExecuteCommand("ALTER TABLE pSalesItem DROP COLUMN AnnualUsage");
            context.ExecuteCommand("ALTER TABLE pSalesItem DROP COLUMN IssueUoM");
            context.ExecuteCommand("ALTER TABLE pSalesItem DROP COLUMN IssueUoMPkgQtyRate");
            context.ExecuteCommand("ALTER TABLE pSalesItem DROP COLUMN IssueUoMWeight");
        }

        public static void AddSolGenUsageTypes(SchemaChangeProxy proxy, TransactionContext context)
        {
            context.ExecuteCommand("INSERT INTO SYSTEMVALUE VALUES(1,0,'UsageType','Usage Type')");
            context.ExecuteCommand("INSERT INTO SYSTEMVALUE VALUES(0,1,'Weekly','Weekly Usage')");
            context.ExecuteCommand("INSERT INTO SYSTEMVALUE VALUES(1,1,'Monthly','Monthly Usage')");
            context.ExecuteCommand("INSERT INTO SYSTEMVALUE VALUES(2,1,'Annual','Annual Usage')");
        }

        public static void AddSolGenStockLevelTypes(SchemaChangeProxy proxy, TransactionContext context)
        {
            context.ExecuteCommand("INSERT INTO SYSTEMVALUE VALUES(2,0,'Safety Stock', NULL)");
            context.ExecuteCommand("INSERT INTO SYSTEMVALUE VALUES(0,2,'Two Weeks', NULL)");
            context.ExecuteCommand("INSERT INTO SYSTEMVALUE VALUES(1,2,'Three Weeks', NULL)");
            context.ExecuteCommand("INSERT INTO SYSTEMVALUE VALUES(2,2,'One Month', NULL)");
        }

        /// <summary>
        /// The database routing hardcoded all LPR devices to PORTDEVICE devicetype. This caused problems, so now they will be
        /// treated as having a TCELPRSAV devicetype until they start being created as such as a part of the LPR startup routine
        /// </summary>
        /// <param name="proxy"></param>
        /// <param name="context"></param>
        public static void UpdateLPRDeviceRoutingType(SchemaChangeProxy proxy, TransactionContext context)
        {
            // The LIKE pattern matches device ids with three dots, such as IP addresses. Only rows
            // whose type is null or 0 are changed, so a device type that is already set is kept.
            context.ExecuteCommand("UPDATE DEVICEROUTING SET DEVICETYPE = 3 WHERE (DEVICETYPE IS NULL OR DEVICETYPE = 0) AND DEVICEID LIKE '%.%.%.%'");
        }
    }
}
