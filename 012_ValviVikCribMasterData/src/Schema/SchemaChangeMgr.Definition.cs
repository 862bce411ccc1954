
/*
 * Declares the four change lists that SchemaChangeMgr picks from in its constructor, one each for
 * the WH, CNS, Base and Pending categories. Each entry pairs an operation with a revision number.
 * The operations include running a SQL script, adding a field, view, system value, access right,
 * report section, report or transaction type, enabling auditing, resizing a field or calling a
 * custom function. The manager treats the last entry's revision as the target and the first
 * entry's revision minus one as the lowest revision it can upgrade from. Its automatic path
 * applies every entry from the first one whose revision exceeds the stored revision through to the
 * end.
 */
namespace ValviVik.CribMaster.Data.Schema
{
    public partial class SchemaChangeMgr
    {
        /// <summary>
        /// Revisions run 1, 2, 3, 5, 6, 7 and 8, so MinimumRevision is 0 and NewUpdateRevision is
        /// 8. A database with no recorded revision (-1) passes the minimum check through the
        /// MinimumRevision == 0 exception. The gap at 4 does no harm because the scan looks for the
        /// first revision greater than the stored one. For example, a stored 3 resumes at
        /// WH_vBinType.sql (revision 5).
        /// </summary>
        public static SchemaChange[] WHSchemaChangeList = {
			new SQLFileSchemaChange("cSiteTransfers.sql", ChangeType.DCM_EXECFILE, 1), // create new Database tables and views.
			new SQLFileSchemaChange("vSiteInfo.sql", ChangeType.DCM_EXECFILE, 2),

            new SQLFileSchemaChange("cTransferStatus.sql", ChangeType.DCM_EXECFILE, 3),

			//Bin Type
			new SQLFileSchemaChange("WH_vBinType.sql", ChangeType.DCM_EXECFILE, 5),

            // Assembly Header Status
            new SQLFileSchemaChange("WH_VAssemblyStatus.sql", ChangeType.DCM_EXECFILE, 6),

            // Reservation Type
            new SQLFileSchemaChange("WH_VReservationType.sql", ChangeType.DCM_EXECFILE, 7),

            // vCribItemSummary addtional fields
            new SQLFileSchemaChange("WH_vCribItemSummary2.sql", ChangeType.DCM_EXECFILE, 8)
          
	};
        /// <summary>
        /// Six scripts share revision 1 and the three added fields share revision 2, so entries
        /// with the same number are picked up in the same run. A database already at 8 skips any
        /// new entry appended at 8, because the scan only starts at a revision above the stored
        /// one; a new entry needs 9 or more to run there. CheckGlobalSettingsTable also runs the
        /// three TableAudit scripts, at revision 0, for a CNS database that has no GLOBALSETTINGS
        /// table.
        /// </summary>
        public static SchemaChange[] CNSSchemaChangeList = {
			//AttributeDef - WORMapper
			new SQLFileSchemaChange("cAttributeDef.sql", ChangeType.DCM_EXECFILE, 1),
			//AttributeType - WORMapper
			new SQLFileSchemaChange("cAttributeType.sql", ChangeType.DCM_EXECFILE, 1),
			
			//AttributeValue
			new SQLFileSchemaChange("cAttributeValue.sql", ChangeType.DCM_EXECFILE, 1),
            
			//AttributeValueList
			new SQLFileSchemaChange("cAttributeValueList.sql", ChangeType.DCM_EXECFILE, 1),
            
			//ClassDef
			new SQLFileSchemaChange("cClassDef.sql", ChangeType.DCM_EXECFILE, 1),
            
			//CommonItem
			new SQLFileSchemaChange("cCommonItem.sql", ChangeType.DCM_EXECFILE, 1),

			
			//AttributeValueList
            new SchemaChange("AttributeValueList", "AVLFValue", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDouble, 0, 2),
            
			//AttributeValueList
            new SchemaChange("AttributeValueList", "AVLOvrFValue",  ChangeType.DCM_ADDFIELD, DataTypeEnum.dbBoolean, 0, 2),
		
			//AttributeValue
            new SchemaChange("AttributeValue", "OvrFValue", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbBoolean, 0, 2),
			//ClassKeyword
			new SQLFileSchemaChange("cClassKeyword.sql", ChangeType.DCM_EXECFILE, 3),

			//AuditClassDef - WORMapper
			new SQLFileSchemaChange("uAuditClassDef.sql", ChangeType.DCM_EXECFILE, 4),

			//AuditAttributeDef - WORMapper
			new SQLFileSchemaChange("uAuditAttributeDef.sql", ChangeType.DCM_EXECFILE, 5),

			//AuditCommonItem - WORMapper
			new SQLFileSchemaChange("uAuditCommonItem.sql", ChangeType.DCM_EXECFILE, 6),

			new SchemaChange("AttributeDef", "NonUnique", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbBoolean, 0, 7),

			new SQLFileSchemaChange("cTableAudit.sql", ChangeType.DCM_EXECFILE, 8),
			new SQLFileSchemaChange("cTableAuditField.sql", ChangeType.DCM_EXECFILE, 8),
			new SQLFileSchemaChange("cTableAuditHistory.sql", ChangeType.DCM_EXECFILE, 8),

			new EnableAuditSchemaChange("AttributeDef", ChangeType.DCM_ENABLEAUDIT, 8, SchemaCategory.CNS),
			new EnableAuditSchemaChange("ClassDef", ChangeType.DCM_ENABLEAUDIT, 8, SchemaCategory.CNS),
			new EnableAuditSchemaChange("CommonItem", ChangeType.DCM_ENABLEAUDIT, 8, SchemaCategory.CNS)
		};

        /// <summary>
        /// The first revision, 604, equals MIN_GEN1_REVISION, so MinimumRevision is 603 and any
        /// lower stored revision, including -1, is rejected. The last revision, 932, becomes
        /// NewUpdateRevision. Revisions never decrease here, which is what the greater-than scan
        /// depends on. The jump from 623 to 700 is never matched by the scan. Example: a database
        /// at 931 gets only the two revision-932 entries, the LockKitBOM field and the Lock/Unlock
        /// KitBOM access right. Entries with an object initializer also set FieldSize, Table or
        /// RefName1 after construction.
        /// </summary>
        public static SchemaChange[] BaseSchemaChangeList = {
			new SQLFileSchemaChange("VKitBOM1-9.sql", ChangeType.DCM_ADDVIEW, 604), // value function used in vKitBom
			new SQLFileSchemaChange("VKitBOM.sql", ChangeType.DCM_ADDVIEW, 605),
 			new SQLFileSchemaChange("VKitBOMCost.sql", ChangeType.DCM_ADDVIEW, 606),
			new SQLFileSchemaChange("VItemCostWithBOM.sql", ChangeType.DCM_ADDVIEW, 607),

			new SQLFileSchemaChange("VAsmblyTfrAdjQtyIn.sql", ChangeType.DCM_ADDVIEW, 608),
			new SQLFileSchemaChange("VAsmblyTfrAdjQtyOut.sql", ChangeType.DCM_ADDVIEW, 609),
			new SQLFileSchemaChange("VAsmblyTfrAdjQtyInOut.sql", ChangeType.DCM_ADDVIEW, 610),
			new SQLFileSchemaChange("VAsmblyTfrAdjQtyTotals.sql", ChangeType.DCM_ADDVIEW, 611),
			new SQLFileSchemaChange("VAsmblyTfrAdjQtyOut.sql", ChangeType.DCM_ADDVIEW, 612),
			new SQLFileSchemaChange("VAsmblyTfrAdjValues.sql", ChangeType.DCM_ADDVIEW, 612),

			new SchemaChange("Inventry", "AutoScrapOption", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 614),
			new SystemValueSchemaChange("Auto-scrap Option", ChangeType.DCM_ADDSYSTEMVALUE, 0, 37, 615),
			new SystemValueSchemaChange("None", ChangeType.DCM_ADDSYSTEMVALUE, 37, 0, 615),
			new SystemValueSchemaChange("Due date", ChangeType.DCM_ADDSYSTEMVALUE, 37, 1, 615),
			new SystemValueSchemaChange("Immediately", ChangeType.DCM_ADDSYSTEMVALUE, 37, 2, 615),
			/* Views Added */
			new SQLFileSchemaChange("VAutoScrapOption.sql", ChangeType.DCM_ADDVIEW, 616),
			new SQLFileSchemaChange("VItemPrice.sql", ChangeType.DCM_ADDVIEW, 616),

			new SQLFileSchemaChange("VKitBOMPrice.sql", ChangeType.DCM_ADDVIEW, 617),
			new SQLFileSchemaChange("VItemPriceWithBOM.sql", ChangeType.DCM_ADDVIEW, 618),
			
			new SQLFileSchemaChange("VBinPrice.sql", ChangeType.DCM_ADDVIEW, 619),
			
			new SQLFileSchemaChange("VAsmblyTfrAdjPrices.sql", ChangeType.DCM_ADDVIEW, 620),
			new SQLFileSchemaChange("VAsmblyTfrAdjPricesByBin.sql", ChangeType.DCM_ADDVIEW, 621),
			new SQLFileSchemaChange("VRFIDStatus2.sql", ChangeType.DCM_ADDVIEW, 622),

			new EnableAuditSchemaChange("Kit", ChangeType.DCM_ENABLEAUDIT, 623, SchemaCategory.Base),

			new SchemaChange("Employee", "WindowsUserName", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 64, 700),
     		new SchemaChange("ASN", "ShipmentNumber", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 701),
     		new SchemaChange("Database Utilities", "RFID Definitions (View)", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 702, "Database Utilities", "RFID Definitions", null),
     		new SchemaChange("ASNDetail", "ShipmentNumber", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 703),
     		new SchemaChange("ASN", "PackingListNumber", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 704),

     		new SchemaChange("Start Page", string.Empty, ChangeType.DCM_ADDREPORTSECTION, DataTypeEnum.dbNone, 71, 705), 
     		new ExecuteFunctionSchemaChange(CustomChanges.CorrectLegacyUpdateRevision,"CorrectLegacyUpdateRevision",ChangeType.DCM_EXECFUNCTION,706),

		    new SchemaChange("Employee", "EmployeeSiteID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 707),
		    new SchemaChange("User1", "UserSiteID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 707),
		    new SchemaChange("User2", "UserSiteID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 707),
		    new SchemaChange("User3", "UserSiteID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 707),
		    new SchemaChange("User4", "UserSiteID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 707),
		    new SchemaChange("User5", "UserSiteID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 707),
		    new SchemaChange("User6", "UserSiteID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 707),

            new SchemaChange("Station", "UnitWeight", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDouble, 0, 708),
            new SchemaChange("RFIDLastSeenHistory", "RFIDDateFirstSeen", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDate, 0, 708),

            new SQLFileSchemaChange("VAltVendorWithBlanketPO.sql", ChangeType.DCM_ADDVIEW, 709),

            new SQLFileSchemaChange("VPendingWithAltVendor.sql", ChangeType.DCM_ADDVIEW, 710),

            new SQLFileSchemaChange("VItemWithRelatedCribBin.sql", ChangeType.DCM_ADDVIEW, 711),

	        new SchemaChange("Vendor", "OverrideRptRexPO", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 30, 712),

            new AddReportSchemaChange(12, "Export Transactions (Csv)", "Transactions.Rex", 713),
            new AddReportSchemaChange(12, "Export P21", "P21.Rex", 713), 
            new AddReportSchemaChange(13, "Export Receipts (Csv)", "POReceipts.Rex", 713), 
            new AddReportSchemaChange(29, "Export PO (Csv)", "POFull.Rex", 713), 

	        new ExecuteFunctionSchemaChange(CustomChanges.AddReportScheduleInterval, string.Empty, ChangeType.DCM_EXECFUNCTION, 714) { FieldSize = 15, Table = "Hourly", RefName1 = "Add 'Hourly' report schedule interval" },

	        new SQLFileSchemaChange("VCribRelatedItemSummary.sql", ChangeType.DCM_ADDVIEW, 716),

	        new EnableAuditSchemaChange("RFID", ChangeType.DCM_ENABLEAUDIT, 717, SchemaCategory.Base),
            new SchemaChange("CRIBTYPE", "CribMaster AccuPort", ChangeType.DCM_ADDSTATUS, DataTypeEnum.dbNone, 6, 718, "CRIBTYPE", "DESCRIPTION"),
            new SchemaChange("CRIBTYPE", "CribMaster AccuCab", ChangeType.DCM_ADDSTATUS, DataTypeEnum.dbNone, 7, 718, "CRIBTYPE", "DESCRIPTION"), 
            new SchemaChange("CRIBTYPE", "CribMaster AccuDrawer", ChangeType.DCM_ADDSTATUS, DataTypeEnum.dbNone, 8, 718, "CRIBTYPE", "DESCRIPTION"),
            new SchemaChange("CRIBTYPE", "CribMaster MultiStore", ChangeType.DCM_ADDSTATUS, DataTypeEnum.dbNone, 9, 718, "CRIBTYPE", "DESCRIPTION"),
            new SchemaChange("CRIBTYPE", "CribMaster ProStock", ChangeType.DCM_ADDSTATUS, DataTypeEnum.dbNone, 10, 718, "CRIBTYPE", "DESCRIPTION"),
            new SchemaChange("CRIBTYPE", "CribMaster Weigh Station", ChangeType.DCM_ADDSTATUS, DataTypeEnum.dbNone, 11, 718, "CRIBTYPE", "DESCRIPTION"),
            new SchemaChange("CRIBTYPE", "CribMaster MultiLock", ChangeType.DCM_ADDSTATUS, DataTypeEnum.dbNone, 12, 718, "CRIBTYPE", "DESCRIPTION"),

	        new EnableAuditSchemaChange("Vendor", ChangeType.DCM_ENABLEAUDIT, 719, SchemaCategory.Base),

            // Device Crib
            new SchemaChange("DeviceRouting", "DeviceCrib", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 720),

            // Settings - device configuration
            new SQLFileSchemaChange("cDeviceSettings.sql", ChangeType.DCM_EXECFILE, 721),

            // Station - WeighStation consignment info
            new SchemaChange("STATION", "ConsignedQuantity", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 722),
            new SchemaChange("STATION", "ConsignedPrice", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDouble, 0, 723),
            new SchemaChange("STATION", "BurnQuantity", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 724),
            new SchemaChange("STATION", "ConsignmentOption", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 725),

            // Password length
            new ChangeFieldSizeSchemaChange("EMPLOYEE", "EmployeePassword", 32, 726),
                
            new SQLFileSchemaChange("VPendingWithAltVendor.sql", ChangeType.DCM_ADDVIEW, 727),
				
            new ChangeFieldSizeSchemaChange("BinLabel", "CribBin", 30, 730),

            new ExecuteFunctionSchemaChange(CustomChanges.CleanRecoveryBillingChanges, string.Empty, ChangeType.DCM_EXECFUNCTION, 731),
            new SystemValueSchemaChange("Recovery Bill Status", ChangeType.DCM_CHGFIELDSIZE | ChangeType.DCM_REMOVEINDEXES | ChangeType.DCF_RESET, 0, 38, 731),
            new SystemValueSchemaChange("Open", ChangeType.DCM_ADDSYSTEMVALUE, 38, 0, 731),
            new SystemValueSchemaChange("Review", ChangeType.DCM_ADDSYSTEMVALUE, 38, 1, 731),
            new SystemValueSchemaChange("Approved", ChangeType.DCM_ADDSYSTEMVALUE, 38, 2, 731),
            new SystemValueSchemaChange("Rejected", ChangeType.DCM_ADDSYSTEMVALUE, 38, 3, 731),
            new SystemValueSchemaChange("Closed", ChangeType.DCM_ADDSYSTEMVALUE, 38, 4, 731),
            new SystemValueSchemaChange("Paid", ChangeType.DCM_ADDSYSTEMVALUE, 38, 5, 731),
            new SQLFileSchemaChange("VRecoveryBillStatus.sql", ChangeType.DCM_ADDVIEW, 731),
            new SchemaChange("Recovery Bill", "Add", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 732),
            new SchemaChange("Recovery Bill", "Edit", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 732),
            new SchemaChange("Recovery Bill", "Delete", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 732),
            new SchemaChange("Recovery Bill", "View", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 732),
            new SchemaChange("Recovery Bill", "Approve", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 732),
            new SchemaChange("Recovery Bill", "Close", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 732),
            new SchemaChange("SiteProfile", "RecoveryVendorNumber", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 733),
            new SchemaChange("SiteProfile", "NextRecoveryBillNumber", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 734),
            new AddTransTypeSchemaChange("TOBRN", "Change to Burn Quantity", 735),
            new SQLFileSchemaChange("cRecoveryBill.sql", ChangeType.DCM_ADDSYSTEMVALUE, 736),
            new SQLFileSchemaChange("cRecoveryBillDetail.sql", ChangeType.DCM_ADDSYSTEMVALUE, 737),
            new AddReportSchemaChange(24, "Recovery Bill", "Recovery Bill.rpt", 738),
            new AddReportSchemaChange(24, "Recovery Bill Detail", "Recovery Bill Detail.rpt", 738),
                                                                      
            new SchemaChange("SiteProfile", "SiteOvrAutoPurchaseDays", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 739),
            new SchemaChange("RecoveryBill", "RecBillDateOption", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 740),
            new SchemaChange("BlanketPO", "BlanketPOSiteID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 741),

            new SchemaChange("SiteProfile", "SitePOApprovalOption", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 742),
            new SchemaChange("ReportSection", "ReportSectionSchemaId", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 743),

            new SchemaChange("SiteProfile", "SitePOApproverID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 744, "EMPLOYEE", "ID"),
            new SchemaChange("SiteProfile", "SitePOEMailAddress", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 255, 745),
            new SQLFileSchemaChange("uReportsSection92.sql", ChangeType.DCM_EXECFILE, 746),

            new AddReportSchemaChange(24, "RFID Items Out", "RFIDItemsOut.rpt", 747),
            new AddReportSchemaChange(24, "RFID Items Out Landscape", "RFIDItemsOut Wide.rpt", 748),
            new AddReportSchemaChange(24, "RFID List", "RFIDList.rpt", 749),
            new AddReportSchemaChange(24, "Last Point Read By SerialID", "LPRbySerialID.rpt", 750),
            new AddReportSchemaChange(24, "Last Point Read By Station", "LPRbyStation.rpt", 751),
             
            new SchemaChange("Misc", "ATR Options", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 752),

            new SchemaChange("SiteProfile", "SiteWebLicenseCount", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 753),
            new ExecuteFunctionSchemaChange(CustomChanges.AddWebLicenseType, string.Empty, ChangeType.DCM_EXECFUNCTION, 754),
            new SchemaChange("License", "LicenseSiteID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 755),

            //Schedule Audits
            new SchemaChange("NETSTATX", "LastSyncDate", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDate, 0, 756),
            new SchemaChange("NETSTATX", "ClientVersion", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 30, 757), 

            //Request PO
            new SchemaChange("PendingOrder", "ReqDetNo", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 758),
            new SchemaChange("PODETAIL", "ReqDetNo", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 759),
            new SQLFileSchemaChange("cRequest.sql", ChangeType.DCM_ADDSYSTEMVALUE, 760),
            new SQLFileSchemaChange("cRequestDetail.sql", ChangeType.DCM_ADDSYSTEMVALUE, 761),
            new SQLFileSchemaChange("cRequestStatusHistory.sql", ChangeType.DCM_ADDSYSTEMVALUE, 762),
            new SQLFileSchemaChange("cRequestRemarkHistory.sql", ChangeType.DCM_ADDSYSTEMVALUE, 763),
            new SystemValueSchemaChange("Request Status", ChangeType.DCM_CHGFIELDSIZE | ChangeType.DCM_REMOVEINDEXES | ChangeType.DCF_RESET, 0, 39, 764),
            new SystemValueSchemaChange("New", ChangeType.DCM_ADDSYSTEMVALUE, 39, 0, 764),
            new SystemValueSchemaChange("Researching", ChangeType.DCM_ADDSYSTEMVALUE, 39, 1, 764),
            new SystemValueSchemaChange("Clarification", ChangeType.DCM_ADDSYSTEMVALUE, 39, 2, 764),
            new SystemValueSchemaChange("Partially Released", ChangeType.DCM_ADDSYSTEMVALUE, 39, 3, 764),
            new SystemValueSchemaChange("Released", ChangeType.DCM_ADDSYSTEMVALUE, 39, 4, 764),
            new SystemValueSchemaChange("Rejected", ChangeType.DCM_ADDSYSTEMVALUE, 39, 5, 764),
            new SystemValueSchemaChange("Closed", ChangeType.DCM_ADDSYSTEMVALUE, 39, 6, 764),
            new SQLFileSchemaChange("VRequestStatus.sql", ChangeType.DCM_ADDVIEW, 764),
         
            
            new SchemaChange("Purchasing", "Research Requests", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 766),
            new SchemaChange("Purchasing", "Approve Requests", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 766),
          

            new SchemaChange("Employee", "EmployeeLocalID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 767, "Employee", "ID"),
            new SchemaChange("User1", "UserLocalID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 768, "User1", "ID"),
            new SchemaChange("User2", "UserLocalID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 769, "User2", "ID"),
            new SchemaChange("User3", "UserLocalID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 770, "User3", "ID"),
            new SchemaChange("User4", "UserLocalID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 771, "User4", "ID"),
            new SchemaChange("User5", "UserLocalID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 772, "User5", "ID"),
            new SchemaChange("User6", "UserLocalID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 773, "User6", "ID"),

            new SchemaChange("SiteProfile", "SitePrefix", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 3, 774),
            new SchemaChange("RFID", "ParentRFIDNo", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 775),

            new SQLFileSchemaChange("VPendingWithAltVendor2.sql", ChangeType.DCM_ADDVIEW, 776),

            new SchemaChange("SiteProfile", "SiteGroupID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 777),

            new SQLFileSchemaChange("VRFIDStatus3.sql", ChangeType.DCM_ADDVIEW, 778),

            new AddReportSchemaChange(1, "DataMax 3x1 CribBin Bar Code", @"DataMax 3x1 CribBin Bar Code.rpt", 779),
            new AddReportSchemaChange(1, "DataMax 3x1 Item Bar Code", @"DataMax 3x1 Item Bar Code.rpt", 780), 
            new AddReportSchemaChange(18, "Label DataMax 3x1 CribBin Bar Code", @"Label DataMax 3x1 CribBin Bar Code.rpt", 781), 
            new AddReportSchemaChange(18, "Label DataMax 3x1 Item Bar Code", @"Label DataMax 3x1 Item Bar Code.rpt", 782),

            new SchemaChange("Request Detail", string.Empty, ChangeType.DCM_ADDREPORTSECTION, DataTypeEnum.dbNone, 72, 783), 
            new AddReportSchemaChange(72, "Request Detail", "Request Detail.rpt", 784),

            new SchemaChange("RequestDetail", "ReqDetStatusDate", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDate, 0, 785),

	        new SQLFileSchemaChange("cReqDetReasonCode.sql", ChangeType.DCM_ADDSYSTEMVALUE, 788),
	        new SchemaChange("RequestDetail", "ReqDetReasonCode", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 4, 789), // size of ReasonCode.ReasonCode

            new AddReportSchemaChange(1, "Bin Item Bar Code Listing", "Bin Item Bar.rpt", 790, true),

            new SchemaChange("SiteProfile", "SiteInactive", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbBoolean, 0, 794),

            // COD PO
            new SchemaChange("RequestDetail", "ReqDetOrderType", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 795),
            new SystemValueSchemaChange("Request Detail Status", ChangeType.DCM_CHGFIELDSIZE | ChangeType.DCM_REMOVEINDEXES | ChangeType.DCF_RESET, 0, 40, 796),
            new SystemValueSchemaChange("Pending", ChangeType.DCM_ADDSYSTEMVALUE, 40, 0, 796),
            new SystemValueSchemaChange("Rejected", ChangeType.DCM_ADDSYSTEMVALUE, 40, 1, 796),
            new SystemValueSchemaChange("Deferred", ChangeType.DCM_ADDSYSTEMVALUE, 40, 2, 796),
            new SystemValueSchemaChange("Released", ChangeType.DCM_ADDSYSTEMVALUE, 40, 3, 796),
            new SystemValueSchemaChange("Cancelled", ChangeType.DCM_ADDSYSTEMVALUE, 40, 4, 796),
            new SystemValueSchemaChange("Ordered", ChangeType.DCM_ADDSYSTEMVALUE, 40, 5, 796),
            new SystemValueSchemaChange("Received", ChangeType.DCM_ADDSYSTEMVALUE, 40, 6, 796),
            new SystemValueSchemaChange("Closed", ChangeType.DCM_ADDSYSTEMVALUE, 40, 7, 796),
            new SQLFileSchemaChange("VRequestDetailStatus.sql", ChangeType.DCM_ADDVIEW, 796),
            new AddReportSchemaChange(72, "Request", "Request.rpt", 797),
            new SystemValueSchemaChange("Partially Received", ChangeType.DCM_ADDSYSTEMVALUE, 40, 8, 798),
            new SystemValueSchemaChange("Unknown", ChangeType.DCM_ADDSYSTEMVALUE, 40, 9, 798),

            new EnableAuditSchemaChange("Request", ChangeType.DCM_ENABLEAUDIT, 799, SchemaCategory.Base, EnableAuditSchemaChange.ChangeOption.Fields),
            new EnableAuditSchemaChange("RequestDetail", ChangeType.DCM_ENABLEAUDIT, 800, SchemaCategory.Base, EnableAuditSchemaChange.ChangeOption.Fields),

            //ATR Override Crib
            new SchemaChange("RFID", "OverrideCrib", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbInteger, 0, 801),

            new SQLFileSchemaChange("VRFIDStatus4.sql", ChangeType.DCM_ADDVIEW, 802),

            new SchemaChange("Reports", "Request", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 803),
            
			new ExecuteFunctionSchemaChange(CustomChanges.AddReportScheduleInterval, string.Empty, ChangeType.DCM_EXECFUNCTION, 804) { FieldSize = 16, Table = "Plus 5 Mins", RefName1 = "Add 'Plus 5 Mins' report schedule interval" },
			new ExecuteFunctionSchemaChange(CustomChanges.AddReportScheduleInterval, string.Empty, ChangeType.DCM_EXECFUNCTION, 804) { FieldSize = 17, Table = "Plus 10 Mins", RefName1 = "Add 'Plus 10 Mins' report schedule interval" },
		
            //multi-locale
            new SchemaChange("Employee", "DefaultLocale", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 805),
 
            new SchemaChange("Camera", "UserName", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 806),
            new SchemaChange("Camera", "ImageURL", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 255, 807),

            new SchemaChange("Camera", "Crib", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbInteger, 0, 808),

            new ChangeFieldSizeSchemaChange("Camera", "Password", 30, 808),

		    new SchemaChange("Request", "ReqAllowChangeOption", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 809),

            new SchemaChange("SiteProfile", "SiteDefaultLocale", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 810),

            new SchemaChange("Station", "UnitWeightQuantity", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbInteger, 0, 811),
            new SchemaChange("Station", "ScaleCapacity", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbInteger, 0, 811),

            new SchemaChange("ItemLimit", "ItemLimitOption", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 812),

            new SchemaChange("Misc", "RFID Assignments", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 813, "Database Utilities", "RFID Definitions"),
            new SchemaChange("SiteProfile", "SiteTimeZoneID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 32, 814),

            new SchemaChange("SiteProfile", "SiteCribAccessOption", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 50, 815),

            new SchemaChange("SiteProfile", "ParentSiteID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 816),
            new SchemaChange("SiteProfile", "SiteOvrBroadcastMsg", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 255, 817),

            // Electronic Time Sheets
            new SchemaChange("License", "LicenseEmployeeID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 818),

            new SchemaChange("RFID", "TID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 32, 819),

            // BarCodeMapping
            new SQLFileSchemaChange("cBarCodeMapping.sql", ChangeType.DCM_ADDSYSTEMVALUE, 820),

            // Report Site
            new SchemaChange("Reports", "ReportSiteOption", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 821),
            new SQLFileSchemaChange("cReportSite.sql", ChangeType.DCM_ADDSYSTEMVALUE, 821),

            // Check List History
            new SQLFileSchemaChange("cCheckListHistory.sql", ChangeType.DCM_ADDSYSTEMVALUE, 822),

            //VendorNumber 
            new SchemaChange("Employee", "VendorNumber", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 823),

            //User Override
            new SQLFileSchemaChange("cUserOverride.sql", ChangeType.DCM_ADDSYSTEMVALUE, 824),

            new SchemaChange("DataDictionary", "Category", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 50, 825),
            new SchemaChange("UPDATE DATADICTIONARY SET CATEGORY='General'", string.Empty, ChangeType.DCM_EXECSQL, DataTypeEnum.dbNone, 0, 826),


            new SQLFileSchemaChange("cSettingsTemplate.sql", ChangeType.DCM_ADDSYSTEMVALUE, 827),
            new SQLFileSchemaChange("cATRSettings.sql", ChangeType.DCM_ADDSYSTEMVALUE, 828),

            // Site Default Setting Template
            new SchemaChange("SiteProfile", "SiteUserOverrideNo", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 829),
            new SchemaChange("Crib", "CribUserOverrideNo", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 830),
            new SchemaChange("SiteProfile", "SiteSettingsTemplateNo", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 831),
            new SchemaChange("Crib", "CribSettingsTemplateNo", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 832),

            // ATR, add employee crib access option
            new SchemaChange("EmployeeCrib", "CribAccessOption", ChangeType.DCM_ADDFIELD | ChangeType.DCF_DEFAULTVALUE, DataTypeEnum.dbByte, 1, 833),

            // Receiving ECM
            new SchemaChange("Crib", "DeviceCrib", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 834),
            new SQLFileSchemaChange("uBatchLogDeviceID.sql", ChangeType.DCM_EXECFILE, 835), 

            // ATR and mobile App
            new SQLFileSchemaChange("cEmployeeSite.sql", ChangeType.DCM_ADDSYSTEMVALUE, 836),

	        // Billing Code Option
            new SchemaChange("Crib", "CribBillingOption", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 838),
            new SchemaChange("Station", "StationBillingOption", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 838),
            new SchemaChange("TransDetail", "ConfirmationNumber", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 50, 838),

            //Request Approver can be Blank
            new SetFieldNullabilitySchemaChange("Request", "ReqApproverID", DataTypeEnum.dbText, true, 839),

            //Reports - Crib Statistics
            new SchemaChange("Station", "AvgBinQuantity", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDecimal, 0, 840),
            new SystemValueSchemaChange("Crib Statistics Type", ChangeType.DCM_ADDSYSTEMVALUE, 0, 41, 841),
            new SystemValueSchemaChange("Weekly Total Value (Crib)", ChangeType.DCM_ADDSYSTEMVALUE, 41, 1, 841),
            new SystemValueSchemaChange("Weekly Dead Stock (Crib)", ChangeType.DCM_ADDSYSTEMVALUE, 41, 2, 841),
            new SystemValueSchemaChange("Weekly Over Stock (Crib)", ChangeType.DCM_ADDSYSTEMVALUE, 41, 3, 841),
            new SystemValueSchemaChange("Weekly Average Quantity (Bin)", ChangeType.DCM_ADDSYSTEMVALUE, 41, 4, 841),
            new SystemValueSchemaChange("Monthly Total Value (Crib)", ChangeType.DCM_ADDSYSTEMVALUE, 41, 11, 841),
            new SystemValueSchemaChange("Monthly Dead Stock (Crib)", ChangeType.DCM_ADDSYSTEMVALUE, 41, 12, 841),
            new SystemValueSchemaChange("Monthly Over Stock (Crib)", ChangeType.DCM_ADDSYSTEMVALUE, 41, 13, 841),
            new SystemValueSchemaChange("Monthly Average Quantity (Bin)", ChangeType.DCM_ADDSYSTEMVALUE, 41, 14, 841),
            new SQLFileSchemaChange("VStatisticsType.sql", ChangeType.DCM_ADDVIEW, 841),


            //ATR new license type
            new SchemaChange("CribStatistics", "CribBin", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 842, "STATION", "CribBin"),
            new ExecuteFunctionSchemaChange(CustomChanges.RenameCMServerLicenseType, string.Empty, ChangeType.DCM_EXECFUNCTION, 843) { RefName1 = "Rename license type from 'CM Server' to 'CM Agent'" },
            new SchemaChange("Reports", "ReportInactive", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbBoolean, 0, 844),

            //Pending Order Quote
            new SchemaChange("SiteProfile", "SiteSalesTaxPercent", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDecimal, 0, 845),
       	    new SchemaChange("PendingOrder","PendingOrderDate",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbDate,0,846),
       	    new SQLFileSchemaChange("VPendingWithAltVendor3.sql",ChangeType.DCM_ADDVIEW, 847),

            // BarCodeMapping
            new SchemaChange("SiteProfile", "BarCodeMappingOption", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 848),
            new SchemaChange("CribStatistics", "ItemNumber", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 849, "INVENTRY", "ItemNumber"),

            new ExecuteFunctionSchemaChange(CustomChanges.InstallVEmployeePermissions, string.Empty, ChangeType.DCM_EXECFUNCTION, 850) { RefName1 = "Add database view VEmployeePermissions" },

            new ExecuteFunctionSchemaChange(CustomChanges.RemoveDuplicateFunctionNames, string.Empty, ChangeType.DCM_EXECFUNCTION, 851) { RefName1 = "Remove duplicate entries from FUNCTIONNAMES table" },

            new SchemaChange("Employee", "EmployeeAccessLevel", ChangeType.DCM_ADDFIELD | ChangeType.DCF_DEFAULTVALUE, DataTypeEnum.dbByte, 0, 852),
            new SystemValueSchemaChange("Employee Access Level Type", ChangeType.DCM_ADDSYSTEMVALUE, 0, 42, 853),
            new SystemValueSchemaChange("Restricted", ChangeType.DCM_ADDSYSTEMVALUE, 42, 0, 853),
            new SystemValueSchemaChange("Limited", ChangeType.DCM_ADDSYSTEMVALUE, 42, 1, 853),
            new SystemValueSchemaChange("General", ChangeType.DCM_ADDSYSTEMVALUE, 42, 2, 853),
            new SystemValueSchemaChange("Global", ChangeType.DCM_ADDSYSTEMVALUE, 42, 3, 853),

            new SchemaChange("Misc", "Data Manager (CMWeb)", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 854),
       	    new SchemaChange("TRANS", "LocalTransDate", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDate, 0,855),

            new AddTransTypeSchemaChange("STOCK", "Stock items in bin", 856),

            new SchemaChange("ReportSecurity", "ReportSecurityType", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 857),
            new SchemaChange("ReportSite", "SiteAccessOption", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 858),

   	        new SQLFileSchemaChange("cItemLimitGrp.sql", ChangeType.DCM_ADDSYSTEMVALUE, 859),
	        new SQLFileSchemaChange("cItemLimitGrpExt.sql", ChangeType.DCM_ADDSYSTEMVALUE, 860),

            new SchemaChange("CraftCode", "CraftCodeSiteID",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 861),
            new SQLFileSchemaChange("VEmployeeSite.sql", ChangeType.DCM_ADDVIEW, 862),
            new SQLFileSchemaChange("VEmployeeSiteCrib.sql", ChangeType.DCM_ADDVIEW, 863),

            new ExecuteFunctionSchemaChange(CustomChanges.InitializeEmployeeAccessLevel, string.Empty, ChangeType.DCM_EXECFUNCTION, 864) { RefName1 = "Initialize employee access level" },
            new ExecuteFunctionSchemaChange(CustomChanges.InitializeParentSiteID, string.Empty, ChangeType.DCM_EXECFUNCTION, 865) { RefName1 = "Initialize Parent Site ID" },

            new SQLFileSchemaChange("cSiteInventory.sql", ChangeType.DCM_ADDSYSTEMVALUE, 866),
            
            new ExecuteFunctionSchemaChange(CustomChanges.UpgradePerCribSecurity, string.Empty, ChangeType.DCM_EXECFUNCTION, 867) { RefName1 = "Upgrade site access for per crib security (if applicable)" },

            //Dashboards - Summary tables
            new SQLFileSchemaChange("cDashboardSummaryTables.sql", ChangeType.DCM_ADDSYSTEMVALUE, 868),
            new SQLFileSchemaChange("VUsageSum_Crib_Item.sql", ChangeType.DCM_EXECFILE, 870),
            new SQLFileSchemaChange("VOnHandAvgSum_Item_Crib.sql", ChangeType.DCM_EXECFILE, 871),

            new AddReportSchemaChange(24, "Last 6 Months Turns by Crib", @"AddRpts\Last6MonthsTurns by Crib.rpt", 872, true),
            new AddReportSchemaChange(24, "Last 6 Months Turns by Item", @"AddRpts\Last6MonthsTurns by Item.rpt", 872, true),
            new AddReportSchemaChange(24, "Last Year Turns by Crib", @"AddRpts\LastYearTurns by Crib.rpt", 872, true),
            new AddReportSchemaChange(24, "Last Year Turns by Item", @"AddRpts\LastYearTurns by Item.rpt", 872, true),
            new AddReportSchemaChange(24, "4th Quarter Turns by Crib", @"AddRpts\4th QtrTurns by Crib.rpt", 872, true),
            new AddReportSchemaChange(24, "3rd Quarter Turns by Crib", @"AddRpts\3rd QtrTurns by Crib.rpt", 872, true),
            new AddReportSchemaChange(24, "2nd Quarter Turns by Crib", @"AddRpts\2nd QtrTurns by Crib.rpt", 872, true),
            new AddReportSchemaChange(24, "1st Quarter Turns by Crib", @"AddRpts\1st QtrTurns by Crib.rpt", 872, true), 
            new AddReportSchemaChange(24, "Last Month Turns by Crib", @"AddRpts\LastMonthTurns by Crib.rpt", 872, true),
            new AddReportSchemaChange(24, "Last Month Turns by Item", @"AddRpts\LastMonthTurns by Item.rpt", 872, true),

            //Dashboard
            new SchemaChange("Dashboards", "View", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 873),

            new SQLFileSchemaChange("cItemLimitGrpLimit.sql", ChangeType.DCM_ADDSYSTEMVALUE, 874),
            new SQLFileSchemaChange("VTransExceededLimit.sql", ChangeType.DCM_ADDVIEW, 875),

            new AddReportSchemaChange(12, "Transactions Exceeding Item Limits", "ItemLimitsExceeded.rpt", 875),
            new AddReportSchemaChange(24, "Transactions Exceeding Item Limits", @"AddRpts\ItemLimitOverrides.rpt", 875),

            new SQLFileSchemaChange("cTransReceipt.sql", ChangeType.DCM_ADDSYSTEMVALUE, 876),
            new AddReportSchemaChange(12, "Credit Card Transaction Receipt", "TransCreditReceipt.rpt", 877),

            //v16
            new SchemaChange("TransReceipt", "CardNumber", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 30, 878),
            new SchemaChange("TransReceipt", "CardType", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 879),
            new SchemaChange("TransReceipt", "OrderID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 50, 880),
            new SchemaChange("TransReceipt", "AuthorizationType", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 881), 
            new SchemaChange("TransReceipt", "Tax1Label", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 882),
            new SchemaChange("TransReceipt", "Tax2Label", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 883),
            new SchemaChange("TransReceipt", "Tax3Label", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 884),

            new SchemaChange("SecAuditHistory", "SiteID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 885),
            new SystemValueSchemaChange("Add Crib Access", ChangeType.DCM_ADDSYSTEMVALUE, 30, 9, 886),
            new SystemValueSchemaChange("Remove Crib Access", ChangeType.DCM_ADDSYSTEMVALUE, 30, 10, 886),
            new SystemValueSchemaChange("Add Site Access", ChangeType.DCM_ADDSYSTEMVALUE, 30, 11, 886),
            new SystemValueSchemaChange("Remove Site Access", ChangeType.DCM_ADDSYSTEMVALUE, 30, 12, 886),
            new SQLFileSchemaChange("VSecAuditHistory2.sql", ChangeType.DCM_ADDVIEW, 887),

            new SchemaChange("SiteProfile", "DefaultTheme", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 100, 888),

            //Dashboard2
            new SchemaChange("XTransDay", "User1",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 889, "TRANS","User1"),
            new SchemaChange("XTransDay", "User2",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 889, "TRANS","User2"),
            new SchemaChange("XTransDay", "User3",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 889, "TRANS","User3"),
            new SchemaChange("XTransDay", "User4",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 889, "TRANS","User4"),
            new SchemaChange("XTransDay", "User5",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 889, "TRANS","User5"),
            new SchemaChange("XTransDay", "User6",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 889, "TRANS","User6"),

            new SchemaChange("XTransMonth", "User1",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 889, "TRANS","User1"),
            new SchemaChange("XTransMonth", "User2",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 889, "TRANS","User2"),
            new SchemaChange("XTransMonth", "User3",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 889, "TRANS","User3"),
            new SchemaChange("XTransMonth", "User4",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 889, "TRANS","User4"),
            new SchemaChange("XTransMonth", "User5",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 889, "TRANS","User5"),
            new SchemaChange("XTransMonth", "User6",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 889, "TRANS","User6"),

            new SchemaChange("XEmployeeDay", "User1",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 890, "TRANS","User1"),
            new SchemaChange("XEmployeeDay", "User2",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 890, "TRANS","User2"),
            new SchemaChange("XEmployeeDay", "User3",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 890, "TRANS","User3"),
            new SchemaChange("XEmployeeDay", "User4",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 890, "TRANS","User4"),
            new SchemaChange("XEmployeeDay", "User5",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 890, "TRANS","User5"),
            new SchemaChange("XEmployeeDay", "User6",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 890, "TRANS","User6"),

            new SchemaChange("XEmployeeMonth", "User1",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 890, "TRANS","User1"),
            new SchemaChange("XEmployeeMonth", "User2",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 890, "TRANS","User2"),
            new SchemaChange("XEmployeeMonth", "User3",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 890, "TRANS","User3"),
            new SchemaChange("XEmployeeMonth", "User4",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 890, "TRANS","User4"),
            new SchemaChange("XEmployeeMonth", "User5",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 890, "TRANS","User5"),
            new SchemaChange("XEmployeeMonth", "User6",ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 20, 890, "TRANS","User6"),

            new SQLFileSchemaChange("p_GenerateDashboardSummaries.sql", ChangeType.DCM_EXECFILE, 891),

            new SQLFileSchemaChange("VGrpItemLimit.sql", ChangeType.DCM_ADDVIEW, 892),
            new SchemaChange("Crib", "ATRAlertEmailAddress", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 255, 893),

            new SQLFileSchemaChange("VEmployeeSiteCrib2.sql", ChangeType.DCM_ADDVIEW, 894),

            new SchemaChange("DataDictionary", "LookupField", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 50, 895),
            new SchemaChange("DataDictionary", "LookupTable", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 50, 896),
            new SchemaChange("DataDictionary", "LookupKey", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 50, 896),

            //Transfers - Date Initiated
            new SchemaChange("Transfers", "DateInitiated", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDate, 0, 897),

            //New RFID Report Section
            new SchemaChange("RFID", string.Empty, ChangeType.DCM_ADDREPORTSECTION, DataTypeEnum.dbNone, 73, 898),

            new SQLFileSchemaChange("VEmployeePermissions2.sql", ChangeType.DCM_ADDVIEW, 899),
            new SQLFileSchemaChange("p_GenerateDashboardSummaries_Opt.sql", ChangeType.DCM_EXECFILE, 900), 

            new SchemaChange("Item Analyzer", "Manage Opportunities", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 901),
            new SchemaChange("Item Analyzer", "Manage Item Repository", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 901),
            new SchemaChange("Misc", "Item Analyzer (CMWeb)", ChangeType.DCM_REMOVEACCESS, DataTypeEnum.dbNone, 0, 901),

            // Create Index SQL Server 2016 and later
            new SQLFileSchemaChange("XTablesCreateIndexes.sql", ChangeType.DCM_EXECFILE, 902), 

            new SQLFileSchemaChange("xp_GenerateDashboardSummaries.sql", ChangeType.DCM_EXECFILE, 903),

	        // Renamed to Solution Generator and Created sub entries
            new SchemaChange("Solution Generator", string.Empty, ChangeType.DCM_RENAMEACCESS, DataTypeEnum.dbNone, 0, 904, "Item Analyzer", string.Empty),
            new SchemaChange("Solution Generator", "Manage Opportunities", ChangeType.DCM_RENAMEACCESS, DataTypeEnum.dbNone, 0, 904, "Item Analyzer", "Manage Opportunities"),
            new SchemaChange("Solution Generator", "Manage Item Repository", ChangeType.DCM_RENAMEACCESS, DataTypeEnum.dbNone, 0, 904, "Item Analyzer", "Manage Item Repository"),

            // Dashboards - Edit
          	new SchemaChange("Dashboards", "Edit", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 905),
          	new SchemaChange("Dashboard", string.Empty, ChangeType.DCM_ADDREPORTSECTION, DataTypeEnum.dbNone, 74, 906),
          
            // Latitude and Longitude for Site Locations
            new SchemaChange("SiteProfile", "Latitude", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDouble, 0, 907),
            new SchemaChange("SiteProfile", "Longitude", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDouble, 0, 907),
   
            // Dashboards - Modify Data Source
            new SchemaChange("Dashboards", "Modify Data Source", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 908),

            new SQLFileSchemaChange("cToolBag.sql", ChangeType.DCM_EXECFILE, 909),
            new SQLFileSchemaChange("cToolBagDetail.sql", ChangeType.DCM_EXECFILE, 909),

            new SchemaChange("Misc", "Toolbag Management", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 910),

            new SchemaChange("Misc", "Keyword Management", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 911),

            new SQLFileSchemaChange("cKeyword.sql", ChangeType.DCM_EXECFILE, 911),
            new SQLFileSchemaChange("cLinkedKeyword.sql", ChangeType.DCM_EXECFILE, 911),

            new SQLFileSchemaChange("xp_GenerateDashboardSummaries_20170419.sql", ChangeType.DCM_EXECFILE, 912),

            new AddReportSchemaChange(74, "ATR Status", "ATR Status.xml", 913),
            new AddReportSchemaChange(74, "ATR Status Europe", "ATR Status Europe.xml", 913),
            new AddReportSchemaChange(74, "Inventory Health", "Inventory Health.xml", 913),
            new AddReportSchemaChange(74, "Item Performance", "Item Performance.xml", 913),
            new AddReportSchemaChange(74, "Ordering Trends", "Ordering Trends.xml", 913),
            new AddReportSchemaChange(74, "Performance", "Performance.xml", 913),

            new SchemaChange("Crib", "CribStopOrdering", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbBoolean, 0, 914),
            new SQLFileSchemaChange("cDeviceStatus.sql", ChangeType.DCM_EXECFILE, 915),
            new SchemaChange("DeviceRouting", "Status", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 915),
            new ExecuteFunctionSchemaChange(CustomChanges.UpdateLPRDeviceRoutingType, string.Empty, ChangeType.DCM_EXECFUNCTION, 916) { RefName1 = "Update LPR records" },

            new SchemaChange("Reports", "RenderCount", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbLong, 0, 917),
    
            new SchemaChange("Crib", "ReturnOption", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbByte, 0, 918),

            // Change Password separated from Administration
            new SchemaChange("Employee", "Change Password", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 919),

            // Delayed Issue Interval
            new SchemaChange("INVENTRY", "DelayedIssueInterval", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbInteger, 0, 920),
            new SchemaChange("STATION", "DelayedIssueInterval", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbInteger, 0, 920),
            new AddReportSchemaChange(74, "ATR Status Asia SE", "ATR Status Asia SE.xml", 921),

            // Erratic/Unstable Scales Reports
            new SQLFileSchemaChange("VErraticScales_Last24hr.sql", ChangeType.DCM_ADDVIEW, 922),
            new SQLFileSchemaChange("VErraticScales_LastWeek.sql", ChangeType.DCM_ADDVIEW, 922),
            new SQLFileSchemaChange("VUnstableScales_LastWeek.sql", ChangeType.DCM_ADDVIEW, 922),
            new AddReportSchemaChange(69, "Erratic Scale Report (Last 24 hours)", "Erratic Scale Report.rpt", 922),
            new AddReportSchemaChange(69, "Erratic Scale Report (Last Week)", "Erratic Scale Report_Last Week.rpt", 922),
            new AddReportSchemaChange(69, "Unstable Scale Report (Last Week)", "Unstable Scale Report_Last Week.rpt", 922),

            new AddReportSchemaChange(69, "Transactions at Startup Outside of Normal Process", "TransStartup_AccessedOutside.rpt", 922), 

            // WeighStation Overcapacity
            new AddReportSchemaChange(69, "WeighStation Over Capacity", "WEIGHSTATION_OVERCAPACITY.RPT", 922),

            new SchemaChange("NETSTATX", "DeviceComputerName", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 50, 923),
            new SchemaChange("NETSTATX", "BatteryLevel", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbInteger, 0, 923),

            // Crib RestrictQtyChangeToATR
            new SchemaChange("CRIB", "RestrictQtyChangeToATR", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbBoolean, 0, 924),

            new EnableAuditSchemaChange("BatchLog", ChangeType.DCM_ENABLEAUDIT, 925, SchemaCategory.Base, EnableAuditSchemaChange.ChangeOption.Fields),

			// procedure sp_ModifyAccessCodes
			new SQLFileSchemaChange("u_ModifyAccessCodes.sql", ChangeType.DCM_ADDVIEW, 926),

            //Kit Reservation With Date Range
            new SchemaChange("ReservationDetail", "ReservedFromDate", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDate, 0, 927),
            new SchemaChange("ReservationDetail", "ReservedToDate", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDate, 0, 927),
            new SchemaChange("ReservationDetail", "WarnIfIssuedDays", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbInteger, 0, 927),

			// Finger Print
            new SchemaChange("EMPLOYEE", "FingerPrintTemplate", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbVarBinary, 0, 928),

            new SchemaChange("TRANS", "CribOutOfStock", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbBoolean, 0, 929),

            // BarcodeMapping - Scan Filter Designator
			new SchemaChange("BarcodeMapping", "ScanFilter", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 25, 930),

            // Approximate Quantity
            new SchemaChange("STATION", "ApproximateQuantity", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbInteger, 0, 931),
            new SchemaChange("STATION", "SensorCapacity", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbInteger, 0, 931),
            new SchemaChange("STATION", "OvrFillThreshold", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbInteger, 0, 931),

            new SchemaChange("INVENTRY", "LockKitBOM", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbBoolean, 0, 932),
            new SchemaChange("Kit", "Lock/Unlock KitBOM", ChangeType.DCM_ADDACCESS, DataTypeEnum.dbNone, 0, 932),

        };     
        /// <summary>
        /// This list starts at revision 1, so MinimumRevision is 0 and an unset revision of -1 is
        /// accepted. The last entry sits at 17, and that value becomes NewUpdateRevision. Many
        /// entries share a revision, such as the block of pSalesItem fields and scripts at 3, and
        /// such entries are applied in the same run. The CheckGlobalSettingsTable path also creates
        /// the TableAudit tables for this category when GLOBALSETTINGS is missing.
        /// </summary>
        public static SchemaChange[] PendingSchemaChangeList = {
            new SQLFileSchemaChange("c_CreateCMPendingDB.sql", ChangeType.DCM_EXECFILE, 1), 
            new ExecuteFunctionSchemaChange(CustomChanges.EnableDataManagerFields, string.Empty, ChangeType.DCM_EXECFUNCTION, 1) { RefName1 = "Add custom fields for Item Size" },

            // Add type to employee table
            new SchemaChange("pEmployee", "EmployeeAccessLevel", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, 12, 2),

   	        new SQLFileSchemaChange("cSystemValue.sql",ChangeType.DCM_ADDSYSTEMVALUE,3),
   	        new SQLFileSchemaChange("cSalesItemStatus.sql",ChangeType.DCM_ADDSYSTEMVALUE,3),
   	        new SQLFileSchemaChange("cSalesItemDetail.sql",ChangeType.DCM_ADDSYSTEMVALUE,3),
   	        new SQLFileSchemaChange("cOpportunity.sql",ChangeType.DCM_ADDSYSTEMVALUE,3),
   	        new SQLFileSchemaChange("cOpportunityItem.sql",ChangeType.DCM_ADDSYSTEMVALUE,3),
   	        new SQLFileSchemaChange("cOpportunityItemDetail.sql",ChangeType.DCM_ADDSYSTEMVALUE, 3),

            new ExecuteFunctionSchemaChange(CustomChanges.UpdatepSalesItem,string.Empty, ChangeType.DCM_EXECFUNCTION,3){RefName1 = "Remove unused columns in pSalesItem"},

            new SchemaChange("pSalesItem", "PSBinSize",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 20, 3),
            new SchemaChange("pSalesItem", "TBCoilSize",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 20, 3),
            new SchemaChange("pSalesItem", "TBCoilSlot",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 20, 3),
            new SchemaChange("pSalesItem", "TBAccessories",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 20, 3),
            new SchemaChange("pSalesItem", "TBType",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbInteger, 0, 3),
            new SchemaChange("pSalesItem", "WSBinSize",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 20, 3),
            new SchemaChange("pSalesItem", "PLLockerSize",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 20, 3),
            new SchemaChange("pSalesItem", "PLMaxLockerCapacity",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 3),
            new SchemaChange("pSalesItem", "DefaultIssueType",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 12, 3),
            new SchemaChange("pSalesItem", "CustomerItemNumber", ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 30, 3),

			new SchemaChange("pSalesItem", "PSPieBin",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbBoolean, 0, 4),

			new ExecuteFunctionSchemaChange(CustomChanges.AddSolGenUsageTypes, string.Empty, ChangeType.DCM_EXECFUNCTION, 3)
        	{ RefName1 = "Add Usage Types to Solution Generator" },

            new SchemaChange("OpportunityItem", "PLPushover",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbBoolean, 0, 4),
            new SchemaChange("Opportunity", "SafetyStockLevel", ChangeType.DCM_ADDFIELD,DataTypeEnum.dbByte, 0, 5),
            new SchemaChange("OpportunityItem", "PSPieBin",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbBoolean, 0, 4),
			new ExecuteFunctionSchemaChange(CustomChanges.AddSolGenStockLevelTypes, string.Empty, ChangeType.DCM_EXECFUNCTION, 5)
				{ RefName1 = "Add Safety Stock Level types to Solution Generator" },

            new SchemaChange("OpportunityItem", "OvrWeeklyReplen",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 6),
            new SchemaChange("OpportunityItem", "UsePSLocker",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbBoolean, 0, 6),

            new SchemaChange("Opportunity", "MachineType",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 20, 7),

            new SchemaChange("OpportunityItem", "EndUserNumber",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 30, 8),

            new SchemaChange("OpportunityItem", "PSLockerSizeType",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 20, 9),
            new SchemaChange("OpportunityItem", "PSNoOfLockers",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbInteger, 0, 9),

            new SchemaChange("OpportunityItem", "TBRiser",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbBoolean, 0, 10),
            new SchemaChange("OpportunityItem", "TBFlipBar",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbBoolean, 0, 10),
            new SchemaChange("OpportunityItem", "TBVerticalPartition",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbBoolean, 0, 10),
            new SchemaChange("pSalesItem", "TBRiser",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbBoolean, 0, 10),
            new SchemaChange("pSalesItem", "TBFlipBar",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbBoolean, 0, 10),
            new SchemaChange("pSalesItem", "TBVerticalPartition",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbBoolean, 0, 10),

            new SchemaChange("OpportunityItem", "BiWeeklyReplen",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 11),
            new SchemaChange("OpportunityItem", "PSBiWeeklyBinsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 11),
            new SchemaChange("OpportunityItem", "TBBiWeeklyCoilsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 11),
            new SchemaChange("OpportunityItem", "WSBinSizeBiWeekly",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 24, 11),
            new SchemaChange("OpportunityItem", "WSBiWeeklyBinsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 11),
            new SchemaChange("OpportunityItem", "PLBiWeeklyBinsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 11),

            new SchemaChange("pSalesItem", "Notes",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 255,12),
            new SchemaChange("pSalesItem", "ItemLength",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbDecimal, 0, 13),
            new SchemaChange("pSalesItem", "ItemWidth",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbDecimal, 0, 13),
            new SchemaChange("pSalesItem", "ItemHeight",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbDecimal, 0, 13),
            new SchemaChange("pSalesItem", "ItemWeight",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbDecimal, 0, 13),
            new SchemaChange("OpportunityItem", "ItemLength",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbDecimal, 0, 13),
            new SchemaChange("OpportunityItem", "ItemWidth",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbDecimal, 0, 13),
            new SchemaChange("OpportunityItem", "ItemHeight",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbDecimal, 0, 13),
            new SchemaChange("OpportunityItem", "ItemWeight",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbDecimal, 0, 13),
            new SchemaChange("Opportunity", "Notes",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 255, 14),

            new SchemaChange("Opportunity", "ApprovedBy",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbText, 50,15),
            new SchemaChange("Opportunity", "ApprovedDate",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbDate, 0,15),

            new SchemaChange("OpportunityItem", "PSSizingComplete",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbBoolean, 0, 16),
            new SchemaChange("OpportunityItem", "WSSizingComplete",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbBoolean, 0, 16),

            new SchemaChange("OpportunityItem", "X3CoilSize",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbInteger, 0, 17),
            new SchemaChange("OpportunityItem", "X3WeeklyCoilsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 17),
            new SchemaChange("OpportunityItem", "X3BiWeeklyCoilsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 17),
            new SchemaChange("OpportunityItem", "X32xCoilsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 17),
            new SchemaChange("OpportunityItem", "X33xCoilsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 17),
            new SchemaChange("OpportunityItem", "X34xCoilsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 17),
            new SchemaChange("OpportunityItem", "X35xCoilsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 17),
            new SchemaChange("OpportunityItem", "X3WeeklySlotsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 17),
            new SchemaChange("OpportunityItem", "X3BiWeeklySlotsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 17),
            new SchemaChange("OpportunityItem", "X32xSlotsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 17),
            new SchemaChange("OpportunityItem", "X33xSlotsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 17),
            new SchemaChange("OpportunityItem", "X34xSlotsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 17),
            new SchemaChange("OpportunityItem", "X35xSlotsNeeded",ChangeType.DCM_ADDFIELD,DataTypeEnum.dbLong, 0, 17),
            new SchemaChange("pSalesItem", "X3CoilSize", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbInteger, 0, 17)
       	};
}
}
