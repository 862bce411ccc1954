-- Tables of the data layer's entities for the SQLite stand-in database (one column per mapped member, and the
-- columns the schema changes up to revision 932 add).
CREATE TABLE IF NOT EXISTS "ACCESSCODE" (
  "AccessCode" TEXT NOT NULL PRIMARY KEY,
  "AccessCodeDescription" TEXT
);

CREATE TABLE IF NOT EXISTS "ACCESSCODEEX" (
  "AccessCode" TEXT NOT NULL PRIMARY KEY,
  "AccessCodeDescription" TEXT
);

CREATE TABLE IF NOT EXISTS "CribStatistics" (
  "CribStatisticsNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "StatisticsType" INTEGER,
  "Crib" INTEGER,
  "BinCount" INTEGER,
  "StatisticsDate" TEXT,
  "StatisticsValue" NUMERIC,
  "CribBin" TEXT,
  "ItemNumber" TEXT
);

CREATE TABLE IF NOT EXISTS "ATRSettings" (
  "ATRSettingsNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "SettingsTemplateNo" INTEGER,
  "SiteID" TEXT,
  "Crib" INTEGER,
  "KeyName" TEXT,
  "Int" INTEGER,
  "String" TEXT,
  "LockOption" INTEGER
);

CREATE TABLE IF NOT EXISTS "ActionCode" (
  "ActionCode" TEXT NOT NULL PRIMARY KEY,
  "ActionCodeDescription" TEXT,
  "IssueOption" INTEGER,
  "OvrOrderOption" INTEGER
);

CREATE TABLE IF NOT EXISTS "AltVendor" (
  "RecNumber" INTEGER PRIMARY KEY,
  "ItemNumber" TEXT,
  "VendorNumber" TEXT,
  "Comments" TEXT,
  "VendorItemNumber" TEXT,
  "MinOrder" INTEGER,
  "CaseSize" INTEGER,
  "PriceExpiration" DATETIME,
  "Cost" NUMERIC,
  "BreakQuantity1" INTEGER,
  "Cost1" NUMERIC,
  "BreakQuantity2" INTEGER,
  "Cost2" NUMERIC,
  "BreakQuantity3" INTEGER,
  "Cost3" NUMERIC,
  "BreakQuantity4" INTEGER,
  "Cost4" NUMERIC,
  "BreakQuantity5" INTEGER,
  "Cost5" NUMERIC,
  "BreakQuantity6" INTEGER,
  "Cost6" NUMERIC,
  "SalesTaxable" INTEGER,
  "AutoPurchase" INTEGER,
  "DistCost" NUMERIC,
  "UnitOfMeasure" TEXT,
  "AltvendorAdddate" DATETIME,
  "AltvendorAdduid" TEXT,
  "AltvendorUpdatedate" DATETIME,
  "AltvendorUpdateuid" TEXT,
  "BlanketPONo" INTEGER,
  "AllowAsSubstitute" INTEGER
);

CREATE TABLE IF NOT EXISTS "Asset" (
  "AssetNo" INTEGER PRIMARY KEY,
  "AssetID" TEXT,
  "AssetTypeNo" INTEGER,
  "AssetDescription" TEXT,
  "AssetLocation" TEXT,
  "AssetUser1" TEXT,
  "AssetUser2" TEXT,
  "AssetUser3" TEXT,
  "AssetUser4" TEXT,
  "AssetUser5" TEXT,
  "AssetUser6" TEXT,
  "AssetModelNumber" TEXT,
  "AssetSerialNumber" TEXT,
  "AssetInactive" INTEGER,
  "AssetManufacturer" TEXT,
  "AssetRunUnits" INTEGER,
  "LockOutTagOut" TEXT,
  "AssetDateInService" DATETIME,
  "AssetWarrantyDate" DATETIME,
  "AssetMaxRunUnits" INTEGER,
  "AssetMTBF" NUMERIC,
  "AssetAdddate" DATETIME,
  "AssetAdduid" TEXT,
  "AssetUpdatedate" DATETIME,
  "AssetUpdateuid" TEXT
);

CREATE TABLE IF NOT EXISTS "AttributeDef" (
  "AttributeDefNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "AttributeClassNo" INTEGER,
  "AttributeName" TEXT,
  "AttributeTypeNo" INTEGER,
  "AttributeIDCode" TEXT,
  "AttributeSequence" INTEGER,
  "AttributeDesc1Code" TEXT,
  "AttributeDesc2Code" TEXT,
  "ValueIDGenType" INTEGER,
  "ValueIDLen" INTEGER,
  "ValueDesc1GenType" INTEGER,
  "ValueDesc1Len" INTEGER,
  "ValueDesc2GenType" INTEGER,
  "ValueDesc2Len" INTEGER,
  "AttributeComments" TEXT,
  "AttributeDefinition" TEXT,
  "ValueOptional" INTEGER,
  "UseValueList" INTEGER,
  "AttributeMinValue" NUMERIC,
  "AttributeMaxValue" NUMERIC,
  "OvrAVLAttributeDefNo" INTEGER,
  "AttributedefAdddate" DATETIME,
  "AttributedefAdduid" TEXT,
  "AttributedefUpdatedate" DATETIME,
  "AttributedefUpdateuid" TEXT,
  "NonUnique" INTEGER
);

CREATE TABLE IF NOT EXISTS "AttributeType" (
  "AttributeTypeNo" INTEGER PRIMARY KEY,
  "AttributeTypeName" TEXT
);

CREATE TABLE IF NOT EXISTS "AttributeValue" (
  "AttributeValueNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "AttributeDefNo" INTEGER,
  "AttributeCINo" INTEGER,
  "CValue" TEXT,
  "FValue" NUMERIC,
  "OvrFValue" INTEGER
);

CREATE TABLE IF NOT EXISTS "AttributeValueList" (
  "AttributeValueListNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "AVLAttributeDefNo" INTEGER,
  "AVLText" TEXT,
  "AVLAbbreviation" TEXT,
  "AVLSequence" INTEGER,
  "AVLFValue" NUMERIC,
  "AVLOvrFValue" INTEGER
);

CREATE TABLE IF NOT EXISTS "BINFIFO" (
  "BinFIFOTransNo" INTEGER,
  "BinFIFOCribBin" TEXT,
  "BinFIFOType" INTEGER,
  "BinFIFOQuantity" INTEGER,
  "BinFIFODate" DATETIME,
  "BinFIFOStatus" INTEGER,
  "BinFIFOCost" NUMERIC,
  "BinFIFONo" INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE IF NOT EXISTS "BINFIFOTYPE" (
  "BinFIFOType" INTEGER PRIMARY KEY,
  "BinFIFOTypeDescription" TEXT
);

CREATE TABLE IF NOT EXISTS "BarCodeMapping" (
  "BarCodeMappingNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "SourceMask" TEXT,
  "DestinationMask" TEXT,
  "Sequence" INTEGER,
  "MappingType" INTEGER,
  "SiteID" TEXT,
  "ScanFilter" TEXT
);

CREATE TABLE IF NOT EXISTS "BatchLog" (
  "BatchLogNo" INTEGER PRIMARY KEY,
  "BatchDeviceId" TEXT,
  "BatchSequenceNo" INTEGER,
  "BatchEmployee" TEXT,
  "BatchMode" TEXT,
  "BatchIssuedTo" TEXT,
  "BatchWOID" TEXT,
  "BatchUser1" TEXT,
  "BatchUser2" TEXT,
  "BatchUser3" TEXT,
  "BatchUser4" TEXT,
  "BatchUser5" TEXT,
  "BatchUser6" TEXT,
  "BatchItemQualifier" TEXT,
  "BatchQuantity" INTEGER,
  "BatchStatusCode" INTEGER,
  "BatchStatusDate" DATETIME,
  "BatchTransDate" DATETIME,
  "BatchPONumber" INTEGER,
  "BatchLogMsg" TEXT,
  "BatchLogBatchId" INTEGER,
  "BatchCrib" INTEGER,
  "BatchReasonCode" TEXT,
  "BatchTransferID" TEXT,
  "BatchHomeCrib" INTEGER,
  "BatchRFIDTransNo" INTEGER,
  "BatchRFIDNo" INTEGER,
  "BatchLogAdddate" DATETIME,
  "BatchLogAdduid" TEXT,
  "BatchLogUpdatedate" DATETIME,
  "BatchLogUpdateuid" TEXT
);

CREATE TABLE IF NOT EXISTS "BinLabel" (
  "BinLabelNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "CribBin" TEXT,
  "DateOfRun" DATETIME,
  "BatchId" INTEGER
);

CREATE TABLE IF NOT EXISTS "BinaryImage" (
  "BinaryImageNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ImageSourceType" INTEGER,
  "RetentionType" INTEGER,
  "ImageSize" INTEGER,
  "ImageDataCRC" INTEGER,
  "FileName" TEXT,
  "FileExt" TEXT,
  "ImageDescription" TEXT,
  "DateCreated" DATETIME,
  "ImageData" BLOB,
  "EmployeeID" TEXT
);

CREATE TABLE IF NOT EXISTS "BlanketPO" (
  "BlanketPONo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "BlanketNumber" TEXT,
  "VendorNumber" TEXT,
  "ExpirationDate" DATETIME,
  "InactiveBlanketPO" INTEGER,
  "BlanketPOSiteID" TEXT
);

CREATE TABLE IF NOT EXISTS "BuyerGroup" (
  "BuyerGroupID" INTEGER PRIMARY KEY AUTOINCREMENT,
  "BuyerGroupDescription" TEXT
);

CREATE TABLE IF NOT EXISTS "CAMERA" (
  "CameraID" TEXT NOT NULL PRIMARY KEY,
  "Crib" INTEGER,
  "ImageURL" TEXT,
  "UserName" TEXT,
  "CameraPassword" TEXT
);

CREATE TABLE IF NOT EXISTS "CHECKOUT" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Employee" TEXT,
  "Item" TEXT,
  "Quantity" INTEGER,
  "CribBin" TEXT,
  "SerialID" TEXT,
  "User1" TEXT,
  "User3" TEXT,
  "User4" TEXT,
  "Cost" NUMERIC,
  "User5" TEXT,
  "DateIssued" DATETIME,
  "User2" TEXT,
  "User6" TEXT,
  "Consignment" INTEGER,
  "DATEDUE" DATETIME,
  "LotNo" INTEGER,
  "CheckoutFODControl" INTEGER,
  "CheckOutRFIDNo" INTEGER,
  "Description1" TEXT,
  "Description2" TEXT,
  "ItemType" INTEGER,
  "Serialized" INTEGER
);

CREATE TABLE IF NOT EXISTS "CMAXREQUESTS" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Status" INTEGER,
  "ComputerName" TEXT,
  "RequestDate" DATETIME,
  "Requestor" TEXT,
  "Action" TEXT,
  "CribBin" TEXT,
  "Quantity" INTEGER,
  "BinQuantity" INTEGER,
  "BatchID" INTEGER,
  "Instructions" TEXT
);

CREATE TABLE IF NOT EXISTS "CalibrationReference" (
  "CalibrationReferenceID" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Revision" INTEGER,
  "CreationDate" DATETIME
);

CREATE TABLE IF NOT EXISTS "Check" (
  "CheckNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Key" TEXT,
  "Value" TEXT
);

CREATE TABLE IF NOT EXISTS "ASN" (
  "ASNID" INTEGER PRIMARY KEY AUTOINCREMENT,
  "RecordType" INTEGER,
  "PackingListNumber" INTEGER,
  "VendorNumber" TEXT,
  "ShipmentNumber" INTEGER
);

CREATE TABLE IF NOT EXISTS "ASNDETAIL" (
  "ASNDetailID" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ASNID" INTEGER,
  "PODOriginalSeqNo" INTEGER,
  "Quantity" INTEGER,
  "UnitCost" NUMERIC,
  "ScanCode" TEXT,
  "CurrentStatus" INTEGER,
  "RecdQuantity" INTEGER,
  "ShipmentNumber" INTEGER
);

CREATE TABLE IF NOT EXISTS "CheckList" (
  "CheckListNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ItemNumber" TEXT,
  "CheckListProcess" INTEGER,
  "CheckListID" TEXT,
  "CheckListInstruction" TEXT,
  "CheckListSequence" INTEGER,
  "CheckListScanRequired" INTEGER
);

CREATE TABLE IF NOT EXISTS "ClassDef" (
  "ClassNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ParentClassNo" INTEGER,
  "ClassIDCode" TEXT,
  "ClassDesc1Code" TEXT,
  "ClassDesc2Code" TEXT,
  "DefaultItemTypeNo" INTEGER,
  "DefaultSerialized" INTEGER,
  "UseSeqID" INTEGER,
  "NextSeqID" INTEGER,
  "MinSeqDigits" INTEGER,
  "ClassName" TEXT,
  "DefaultItemClass" TEXT,
  "ClassComments" TEXT,
  "ClassDefinition" TEXT
);

CREATE TABLE IF NOT EXISTS "ClassKeyword" (
  "ClassKeywordNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ClassNo" INTEGER,
  "Keyword" TEXT
);

CREATE TABLE IF NOT EXISTS "CommonItem" (
  "CINo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "CINumber" TEXT,
  "CIDescription1" TEXT,
  "CIDescription2" TEXT,
  "ClassNo" INTEGER,
  "CIDateCreated" DATETIME,
  "CIDateLastModified" DATETIME,
  "CIRevision" INTEGER,
  "CILocked" INTEGER,
  "CINumberOvr" INTEGER,
  "CIDescription1Ovr" INTEGER,
  "CIDescription2Ovr" INTEGER,
  "CIGenSequence" INTEGER,
  "CommonitemAdddate" DATETIME,
  "CommonitemAdduid" TEXT,
  "CommonitemUpdatedate" DATETIME,
  "CommonitemUpdateuid" TEXT
);

CREATE TABLE IF NOT EXISTS "CraftCode" (
  "CraftCode" TEXT NOT NULL PRIMARY KEY,
  "CraftDescription" TEXT,
  "CraftHourlyRate" NUMERIC,
  "CraftCodeSiteID" TEXT
);

CREATE TABLE IF NOT EXISTS "Crib" (
  "Crib" INTEGER PRIMARY KEY,
  "Name" TEXT,
  "CribType" INTEGER,
  "Comments" TEXT,
  "User1" INTEGER,
  "User2" INTEGER,
  "LabelPrinterName" TEXT,
  "CribArea" TEXT,
  "SiteID" TEXT,
  "ReturnToCrib" INTEGER,
  "AlertEMailAddress" TEXT,
  "CribOrderType" INTEGER,
  "CribStockFromCrib" INTEGER,
  "CribTelephone" TEXT,
  "TransferInPackageSize" INTEGER,
  "RequireWOForIssue" INTEGER,
  "EnableSiteTransfers" INTEGER,
  "CribCheckOutTimeLimit" INTEGER,
  "OrderReviewOption" INTEGER,
  "TrackSpaceOption" INTEGER,
  "PrimaryCrib" INTEGER,
  "ItemCentricOption" INTEGER,
  "BinTypeOption" INTEGER,
  "AutoDeleteOption" INTEGER,
  "CribVendorNumber" TEXT,
  "CribVendorOption" INTEGER,
  "CribAdddate" DATETIME,
  "CribAdduid" TEXT,
  "CribUpdatedate" DATETIME,
  "CribUpdateuid" TEXT,
  "CribFODOption" INTEGER,
  "NextSeqBin" TEXT,
  "DeviceComputerName" TEXT,
  "CribUserOverrideNo" INTEGER,
  "CribSettingsTemplateNo" INTEGER,
  "DeviceCrib" INTEGER,
  "ATRAlertEmailAddress" TEXT,
  "ReturnOption" INTEGER,
  "CribStopOrdering" INTEGER,
  "RestrictQtyChangeToATR" INTEGER,
  "CribBillingOption" INTEGER
);

CREATE TABLE IF NOT EXISTS "CribGroup" (
  "Name" TEXT,
  "GroupId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Description" TEXT
);

CREATE TABLE IF NOT EXISTS "CribGroupCribJunction" (
  "CribId" INTEGER,
  "GroupId" INTEGER,
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE IF NOT EXISTS "CribGroupEmployeeJunction" (
  "EmployeeId" TEXT,
  "GroupId" INTEGER,
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE IF NOT EXISTS "CribSpace" (
  "CribSpaceNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Crib" INTEGER,
  "CribSpaceDescription" TEXT,
  "CribBinPrefix" TEXT,
  "BoxSize" TEXT,
  "FreeSpace" INTEGER
);

CREATE TABLE IF NOT EXISTS "CribType" (
  "CribType" INTEGER PRIMARY KEY,
  "Description" TEXT
);

CREATE TABLE IF NOT EXISTS "CustomDateRange" (
  "CustomDateRangeNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "RangeType" INTEGER,
  "RangeName" TEXT,
  "BeginDate" DATETIME,
  "EndDate" DATETIME
);

CREATE TABLE IF NOT EXISTS "CustomDateType" (
  "CustomDateTypeNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "TypeDescription" TEXT,
  "AllowRptScheduling" INTEGER
);

CREATE TABLE IF NOT EXISTS "CycleCountClass" (
  "CycleCountClassNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "CycleCountClassID" TEXT,
  "Description" TEXT,
  "Comments" TEXT,
  "CyclecountclassAdddate" DATETIME,
  "CyclecountclassAdduid" TEXT,
  "CyclecountclassUpdatedate" DATETIME,
  "CyclecountclassUpdateuid" TEXT
);

CREATE TABLE IF NOT EXISTS "CycleCountDetail" (
  "CycleCountDetailNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "CribBin" TEXT,
  "SerialID" TEXT,
  "DateCounted" DATETIME
);

CREATE TABLE IF NOT EXISTS "CycleCountSettings" (
  "CycleCountSettingsNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "CycleCountClassNo" INTEGER,
  "Crib" INTEGER,
  "CycleDuration" INTEGER,
  "CycleEndDate" DATETIME,
  "OvrCycleStartDate" DATETIME,
  "CycleEndDay" INTEGER,
  "SubCycleType" INTEGER,
  "BinSequenceOption" INTEGER,
  "ExpectedAccuracy" INTEGER,
  "AutoScheduleOption" INTEGER,
  "AutoUpdateSerialIDOption" INTEGER,
  "AutoCountSerialIDBinOption" INTEGER,
  "HideExpectedCountOption" INTEGER,
  "CyclecountsettingsAdddate" DATETIME,
  "CyclecountsettingsAdduid" TEXT,
  "CyclecountsettingsUpdatedate" DATETIME,
  "CyclecountsettingsUpdateuid" TEXT
);

CREATE TABLE IF NOT EXISTS "DataDef" (
  "IDData" TEXT NOT NULL PRIMARY KEY,
  "Type" TEXT,
  "Minimum" INTEGER,
  "Maximum" INTEGER
);

CREATE TABLE IF NOT EXISTS "DataDictionary" (
  "DictionaryID" INTEGER PRIMARY KEY AUTOINCREMENT,
  "BaseTable" TEXT,
  "JoinedTable" TEXT,
  "ColumnName" TEXT,
  "ColumnDataType" INTEGER,
  "ColumnLabel" TEXT,
  "ColumnSequence" INTEGER,
  "DataSrcTable" TEXT,
  "DataSrcField" TEXT,
  "FieldSecEnforced" INTEGER,
  "DisplayOption" INTEGER,
  "Category" TEXT,
  "LookupField" TEXT,
  "LookupTable" TEXT,
  "LookupKey" TEXT
);

CREATE TABLE IF NOT EXISTS "DeviceRouting" (
  "DeviceID" TEXT NOT NULL PRIMARY KEY,
  "HostID" TEXT,
  "DeviceInactive" INTEGER,
  "HostPortNumber" INTEGER,
  "Comments" TEXT,
  "DeviceCrib" INTEGER,
  "DeviceType" INTEGER,
  "Status" INTEGER
);

CREATE TABLE IF NOT EXISTS "DeviceSettings" (
  "DeviceSettingsNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "DeviceID" TEXT,
  "KeyName" TEXT,
  "Int" INTEGER,
  "String" TEXT
);

CREATE TABLE IF NOT EXISTS "DeviceStatus" (
  "HostName" TEXT,
  "Status" INTEGER,
  "LastCheckIn" DATETIME,
  "Comments" TEXT,
  "DeviceType" TEXT,
  "DeviceStatusNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "NotifyStatus" INTEGER,
  "NotifyStatusDate" DATETIME
);

CREATE TABLE IF NOT EXISTS "EMPLOYEE" (
  "ID" TEXT NOT NULL PRIMARY KEY,
  "Name" TEXT,
  "EmployeeSiteID" TEXT,
  "Supervisor" TEXT,
  "EmployeeAccessLevel" INTEGER,
  "EmployeeFODControl" INTEGER,
  "EmployeeLaborRate" NUMERIC,
  "BadgeNumber" TEXT,
  "User1" TEXT,
  "User2" TEXT,
  "User3" TEXT,
  "User4" TEXT,
  "User5" TEXT,
  "User6" TEXT,
  "MonthToDate" NUMERIC,
  "WeekToDate" NUMERIC,
  "YearToDate" NUMERIC,
  "EmployeePassword" TEXT,
  "AccessCode" TEXT,
  "AccessCodeEx" TEXT,
  "EmployeeLocalID" TEXT,
  "DefaultLocale" TEXT,
  "PasswordExpiration" DATETIME,
  "LoginDisabled" INTEGER,
  "SupplierLogin" INTEGER,
  "EmployeeEMailAddress" TEXT,
  "EmployeeInactive" INTEGER,
  "FingerPrintTemplate" BLOB,
  "WindowsUserName" TEXT,
  "VendorNumber" TEXT,
  "BeginTime" DATETIME,
  "EndTime" DATETIME,
  "POApprovalLimit" NUMERIC
);

CREATE TABLE IF NOT EXISTS "EmployeeCraft" (
  "EmployeeCraftNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "EmployeeID" TEXT,
  "CraftCode" TEXT
);

CREATE TABLE IF NOT EXISTS "EmployeeCrib" (
  "EmployeeCribNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "EmployeeID" TEXT,
  "Crib" INTEGER,
  "CribAccessOption" INTEGER
);

CREATE TABLE IF NOT EXISTS "Events" (
  "EventsNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "EventType" INTEGER,
  "EventDate" DATETIME,
  "CribBin" TEXT,
  "ItemNumber" TEXT,
  "Description" TEXT,
  "BonusKey" TEXT
);

CREATE TABLE IF NOT EXISTS "IMAGES" (
  "ImagesNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "CameraID" TEXT,
  "CaptureDate" DATETIME,
  "FileName" TEXT,
  "Sequence" INTEGER
);

CREATE TABLE IF NOT EXISTS "EmployeeBuyerGroup" (
  "EmployeeBuyerGroupNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "EmployeeID" TEXT,
  "BuyerGroupID" TEXT
);

CREATE TABLE IF NOT EXISTS "ExtendUserData" (
  "ExtendUserDataNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "TableType" INTEGER,
  "UDKEY1" TEXT,
  "UDKEY2" TEXT,
  "TemplateID" INTEGER,
  "Data1" TEXT,
  "Data2" TEXT,
  "Data3" TEXT,
  "Data4" TEXT,
  "Data5" TEXT,
  "Data6" TEXT,
  "Data7" TEXT,
  "Data8" TEXT,
  "Data9" TEXT,
  "Data10" TEXT,
  "Data11" TEXT,
  "Data12" TEXT,
  "Data13" TEXT,
  "Data14" TEXT,
  "Data15" TEXT,
  "Data16" TEXT,
  "Data17" TEXT,
  "Data18" TEXT
);

CREATE TABLE IF NOT EXISTS "EmployeeSecurity" (
  "EmployeeID" TEXT,
  "SecurityGrpId" INTEGER,
  "ScopeType" INTEGER
);

CREATE TABLE IF NOT EXISTS "EmployeeSecurityExt" (
  "EmployeeSecurityExtNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "EmployeeID" TEXT,
  "FunctionID" INTEGER,
  "Crib" INTEGER,
  "SiteID" TEXT
);

CREATE TABLE IF NOT EXISTS "EmployeeSite" (
  "EmployeeSiteNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "EmployeeID" TEXT,
  "SiteID" TEXT,
  "SiteAccessOption" INTEGER,
  "CribAccessOption" INTEGER
);

CREATE TABLE IF NOT EXISTS "EmployeeSiteEx" (
  "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
  "SiteID" TEXT,
  "SiteName" TEXT,
  "ParentID" INTEGER,
  "ParentSiteID" TEXT,
  "Crib" INTEGER,
  "SiteInactive" INTEGER
);

CREATE TABLE IF NOT EXISTS "EventLog" (
  "EventLogNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "EventLogDate" DATETIME,
  "EventLogType" INTEGER,
  "EventLogMessage" TEXT,
  "EventLogComputerName" TEXT,
  "EventLogKey" TEXT,
  "EventLogProgramName" TEXT,
  "EventLogAction" TEXT,
  "EventLogUserID" TEXT
);

CREATE TABLE IF NOT EXISTS "FunctionNames" (
  "FunctionId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "FunctionGrpName" TEXT,
  "FunctionName" TEXT,
  "FunctionType" INTEGER
);

CREATE TABLE IF NOT EXISTS "Gauge" (
  "SerialId" TEXT NOT NULL PRIMARY KEY,
  "RecType" INTEGER,
  "LastCertifyDate" DATETIME,
  "NextCertifyDate" DATETIME,
  "SpecialCertifyDate" DATETIME,
  "DateOutOfService" DATETIME,
  "CertifyIntervalBaseDate" DATETIME,
  "OvrCertifyInterval" INTEGER,
  "OvrUsageBeforeNextCertify" INTEGER,
  "UsageSinceLastCertify" INTEGER,
  "OvrReminderDays" INTEGER,
  "CertifyPending" INTEGER,
  "DateClockStart" DATETIME,
  "GeneralNote" TEXT,
  "DateClockStop" DATETIME,
  "InactiveDays" INTEGER,
  "OvrCertifyIntervalType" INTEGER,
  "OvrMaxInactiveDays" INTEGER,
  "GaugeAdddate" DATETIME,
  "GaugeAdduid" TEXT,
  "GaugeUpdatedate" DATETIME,
  "GaugeUpdateuid" TEXT,
  "DelayedDatingOption" INTEGER
);

CREATE TABLE IF NOT EXISTS "GaugeCertify" (
  "SerialID" TEXT,
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "CertifyDate" DATETIME,
  "CertifiedBy" TEXT,
  "ReviewedBy" TEXT,
  "CertifyReason" INTEGER,
  "OpeningStatus" INTEGER,
  "EndingStatus" INTEGER,
  "GeneralNotes" TEXT,
  "PreviousInactiveDays" INTEGER,
  "PreviousUsage" INTEGER,
  "CalibrationReferenceID" INTEGER,
  "MasterGaugeID" TEXT,
  "DateRecorded" DATETIME,
  "AltMasterGaugeID" TEXT
);

CREATE TABLE IF NOT EXISTS "GaugeCertifyDetail" (
  "GaugeMeasureID" INTEGER,
  "GaugeCertifyDetailNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "GaugeCertifyID" INTEGER,
  "MinValue" NUMERIC,
  "MaxValue" NUMERIC,
  "PreMeasurement" NUMERIC,
  "PostMeasurement" NUMERIC
);

CREATE TABLE IF NOT EXISTS "GaugeMeasurement" (
  "Standard" NUMERIC,
  "GaugeMeasurementNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "CalibrationReferenceID" INTEGER,
  "MinValue" NUMERIC,
  "MaxValue" NUMERIC
);

CREATE TABLE IF NOT EXISTS "GlobalSettings" (
  "KeyName" TEXT NOT NULL PRIMARY KEY,
  "Int" INTEGER,
  "String" TEXT,
  "GlobalSettings_AddDate" DATETIME,
  "GlobalSettings_AddUID" TEXT,
  "GlobalSettings_UpdateDate" DATETIME,
  "GlobalSettings_UpdateUID" TEXT
);

CREATE TABLE IF NOT EXISTS "INVENTRY" (
  "ItemNumber" TEXT NOT NULL PRIMARY KEY,
  "Description1" TEXT,
  "Description2" TEXT,
  "Price" NUMERIC,
  "MonthToDate" NUMERIC,
  "YearToDate" NUMERIC,
  "WeekToDate" NUMERIC,
  "MonthlyRedFlag" NUMERIC,
  "YearlyRedFlag" NUMERIC,
  "WeeklyRedFlag" NUMERIC,
  "LastYear" NUMERIC,
  "ShortDesc" TEXT,
  "AccessCode" TEXT,
  "VendorNumber" TEXT,
  "ItemType" INTEGER,
  "ItemClass" TEXT,
  "ReworkedItemNumber" TEXT,
  "UPCCode" TEXT,
  "Comments" TEXT,
  "Serialized" INTEGER,
  "PriceType" INTEGER,
  "Manufacturer" TEXT,
  "MfrNumber" TEXT,
  "DefaultQty" INTEGER,
  "UseInPlantQuantity" INTEGER,
  "IncludeReworked" INTEGER,
  "Special" TEXT,
  "Restricted" INTEGER,
  "ReceiveNewAsRework" INTEGER,
  "AllowMaintenance" INTEGER,
  "TrackUsage" INTEGER,
  "ItemStatusCode" TEXT,
  "CheckOutTimeLimit" INTEGER,
  "AllowOvrTimeLimit" INTEGER,
  "TrackLotNumber" INTEGER,
  "CINo" INTEGER,
  "ClassNo" INTEGER,
  "CIRevision" INTEGER,
  "CINumber" TEXT,
  "LinkCINumber" INTEGER,
  "LinkCIDescription1" INTEGER,
  "LinkCIDescription2" INTEGER,
  "NoInterSiteTransfers" INTEGER,
  "ItemStockFromCrib" INTEGER,
  "UseCheckList" INTEGER,
  "BuyerGroupID" TEXT,
  "InventryAdddate" DATETIME,
  "InventryAdduid" TEXT,
  "InventryUpdatedate" DATETIME,
  "InventryUpdateuid" TEXT,
  "ItemFODControl" INTEGER,
  "AltVendorNo" INTEGER,
  "RequiresInspection" INTEGER,
  "CertifiedSystem" INTEGER,
  "CriticalItemOption" INTEGER,
  "Locked" INTEGER,
  "InactiveItem" INTEGER,
  "CycleCountClassNo" INTEGER,
  "IssueUnitOfMeasure" TEXT,
  "AutoScrapOption" INTEGER,
  "DelayedIssueInterval" INTEGER,
  "AccessCodeEx" TEXT,
  "LockKitBOM" INTEGER
);

CREATE TABLE IF NOT EXISTS "ITEMCLASS" (
  "ItemClassNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ItemClass" TEXT,
  "ItemClassDescription" TEXT,
  "DefaultBuyerGroupID" TEXT,
  "ItemRestrictionOption" INTEGER
);

CREATE TABLE IF NOT EXISTS "ITEMLIMIT" (
  "ItemLimitNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "CraftCode" TEXT,
  "ItemNumber" TEXT,
  "ItemLimit" INTEGER,
  "ItemLimitInterval" INTEGER,
  "ItemLimitIntervalType" INTEGER,
  "ItemLimitOption" INTEGER
);

CREATE TABLE IF NOT EXISTS "IntervalType" (
  "IntervalTypeNo" INTEGER PRIMARY KEY,
  "IntervalTypeDescription" TEXT
);

-- The schedule interval types the code takes by number (WO.IntervalTypes; IntervalTypeList is looked up by key).
INSERT OR IGNORE INTO "IntervalType" ("IntervalTypeNo", "IntervalTypeDescription") VALUES
  (0, 'Days'), (1, 'Weeks'), (2, 'Months'), (3, 'Years'), (4, 'Semimonthly'), (5, 'Meter'), (6, 'Once'), (7, 'OnRequest');

CREATE TABLE IF NOT EXISTS "InventryGauge" (
  "ItemNumber" TEXT NOT NULL PRIMARY KEY,
  "GaugeType" TEXT,
  "Manufacturer" TEXT,
  "Model" TEXT,
  "CertifyInterval" INTEGER,
  "UsageBeforeNextCertify" INTEGER,
  "ReminderDays" INTEGER,
  "CertifyCost" NUMERIC,
  "CertifyAverageTime" INTEGER,
  "CertifyStandards" TEXT,
  "CertifyNotes" TEXT,
  "CalibrationReferenceID" INTEGER,
  "CertifyIntervalType" INTEGER,
  "MaxInactiveDays" INTEGER
);

CREATE TABLE IF NOT EXISTS "ItemInventory" (
  "CribBin" TEXT NOT NULL PRIMARY KEY,
  "ItemNumber" TEXT,
  "DateRequested" DATETIME,
  "DateCounted" DATETIME,
  "BinCount" INTEGER,
  "BinQuantity" INTEGER,
  "EmployeeNumber" TEXT,
  "DateReconciled" DATETIME,
  "Crib" INTEGER,
  "DateDue" DATETIME,
  "CycleCountSettingsNo" INTEGER,
  "Description1" TEXT,
  "Description2" TEXT,
  "ItemType" INTEGER,
  "Serialized" INTEGER,
  "DateLastCount" DATETIME,
  "CurrentBinQuantity" INTEGER
);

CREATE TABLE IF NOT EXISTS "ItemLimitGrp" (
  "ItemLimitGrpNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "SiteID" TEXT,
  "GrpName" TEXT,
  "GrpDescription" TEXT,
  "GrpComments" TEXT,
  "GrpInactive" INTEGER
);

CREATE TABLE IF NOT EXISTS "ItemLimitGrpExt" (
  "ItemLimitGrpExtNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ItemLimitGrpNo" INTEGER,
  "ItemNumber" TEXT
);

CREATE TABLE IF NOT EXISTS "ItemLimitGrpLimit" (
  "ItemLimitGrpLimitNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "CraftCode" TEXT,
  "ItemLimitGrpNo" INTEGER,
  "ItemLimit" INTEGER,
  "ItemLimitInterval" INTEGER,
  "ItemLimitIntervalType" INTEGER,
  "ItemLimitOption" INTEGER
);

CREATE TABLE IF NOT EXISTS "ItemRelationship" (
  "ItemRelationshipId" INTEGER PRIMARY KEY,
  "ItemNumber" TEXT,
  "RelatedItemNumber" TEXT,
  "RelatedQuantity" INTEGER,
  "Precedence" INTEGER,
  "RelationshipTypeId" INTEGER,
  "RelationshipCode" TEXT,
  "Comments" TEXT,
  "SpecialInstructions" TEXT,
  "RelationshipWODefNo" INTEGER,
  "Description1" TEXT,
  "Description2" TEXT,
  "MfrNumber" TEXT,
  "Serialized" INTEGER,
  "Manufacturer" TEXT,
  "DefaultQty" INTEGER,
  "ReworkedItemNumber" TEXT,
  "ItemType" INTEGER,
  "ItemClass" TEXT,
  "InvComments" TEXT,
  "InactiveItem" INTEGER,
  "IssueUnitOfMeasure" TEXT
);

CREATE TABLE IF NOT EXISTS "ItemSerial" (
  "SerialID" TEXT NOT NULL PRIMARY KEY,
  "ItemNumber" TEXT,
  "CribBin" TEXT,
  "Sequence" INTEGER,
  "SerialNumber" TEXT,
  "Status" INTEGER,
  "ParentID" TEXT,
  "Comments" TEXT,
  "StatusDate" DATETIME,
  "DateInService" DATETIME,
  "ExpirationDate" DATETIME,
  "DateLastCount" DATETIME,
  "RunUnits" INTEGER,
  "RepairCalCycle" INTEGER,
  "SerialIDEmployee" TEXT,
  "LotNo" INTEGER,
  "ItemSerialCost" NUMERIC,
  "StatusReasonCode" TEXT,
  "Manufacturer" TEXT,
  "MfrNumber" TEXT,
  "AltScanCode" TEXT,
  "ItemserialAdddate" DATETIME,
  "ItemserialAdduid" TEXT,
  "ItemserialUpdatedate" DATETIME,
  "ItemserialUpdateuid" TEXT,
  "HomeCrib" INTEGER,
  "ReturnOption" INTEGER,
  "AssemblyStatus" INTEGER,
  "Locked" INTEGER,
  "DateLastIssue" DATETIME,
  "AssetNo" INTEGER,
  "Description1" TEXT,
  "Description2" TEXT,
  "ItemType" INTEGER,
  "ItemClass" TEXT,
  "InvComments" TEXT,
  "CertifiedSystem" INTEGER
);

CREATE TABLE IF NOT EXISTS "ItemStatus" (
  "ItemStatusCode" TEXT NOT NULL PRIMARY KEY,
  "ItemStatusDescription" TEXT
);

CREATE TABLE IF NOT EXISTS "ItemType" (
  "ItemType" INTEGER PRIMARY KEY,
  "ItemTypeDesc" TEXT
);

CREATE TABLE IF NOT EXISTS "KIT" (
  "KITSEQUENCE" INTEGER PRIMARY KEY,
  "KITNUMBER" TEXT,
  "ITEMNUMBER" TEXT,
  "QUANTITY" INTEGER,
  "Kit_AddDate" DATETIME,
  "Kit_AddUID" TEXT,
  "Kit_UpdateDate" DATETIME,
  "Kit_UpdateUID" TEXT
);

CREATE TABLE IF NOT EXISTS "Keyword" (
  "KeywordNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ObjectType" INTEGER,
  "KeywordValue" TEXT
);

CREATE TABLE IF NOT EXISTS "LicenseType" (
  "LicenseType" INTEGER PRIMARY KEY,
  "Description" TEXT
);

CREATE TABLE IF NOT EXISTS "LinkedFiles" (
  "LinkedFilesNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "TableType" INTEGER,
  "KeyName" TEXT,
  "Description" TEXT,
  "FileName" TEXT,
  "PrintCodes" TEXT
);

CREATE TABLE IF NOT EXISTS "LinkedKeyword" (
  "LinkedKeywordNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "KeywordNo" INTEGER,
  "KeyName" TEXT
);

CREATE TABLE IF NOT EXISTS "LotNumber" (
  "LotNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "LotNumber" TEXT,
  "LotInactive" INTEGER,
  "LotItemNumber" TEXT,
  "LotExpirationDate" DATETIME,
  "LotTotalQuantity" INTEGER,
  "LotComments" TEXT,
  "LotCreationDate" DATETIME
);

CREATE TABLE IF NOT EXISTS "NamedSearchTBFilter" (
  "NamedSearchTBFilterNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Status" INTEGER,
  "NamedSearchNo" INTEGER,
  "ToolbarFilterButtonId" INTEGER
);

CREATE TABLE IF NOT EXISTS "NetStat" (
  "StationName" TEXT NOT NULL PRIMARY KEY,
  "LogTime" DATETIME,
  "Action" TEXT
);

CREATE TABLE IF NOT EXISTS "LoginHistory" (
  "LoginHistoryNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "EmployeeID" TEXT,
  "LoginHistoryDate" DATETIME,
  "LoginEventType" INTEGER
);

CREATE TABLE IF NOT EXISTS "NetStatX" (
  "StationNumber" INTEGER PRIMARY KEY,
  "StationOwner" INTEGER,
  "MachineType" INTEGER,
  "LogTime" DATETIME,
  "Action" TEXT,
  "LastSyncDate" DATETIME,
  "MachineData" TEXT,
  "DeviceComputerName" TEXT,
  "BatteryLevel" INTEGER,
  "NotifyStatus" INTEGER,
  "NotifyStatusDate" DATETIME,
  "ClientVersion" TEXT
);

CREATE TABLE IF NOT EXISTS "PO" (
  "PONumber" INTEGER PRIMARY KEY AUTOINCREMENT,
  "VendorPO" TEXT,
  "Vendor" TEXT,
  "POStatusNo" INTEGER,
  "Type" INTEGER,
  "SiteID" TEXT,
  "SalesTaxPercent" NUMERIC,
  "EMailAddress" TEXT,
  "PODate" DATETIME,
  "Terms" TEXT,
  "Shipping" TEXT,
  "PrintCount" INTEGER,
  "POBuyerID" TEXT,
  "PoCreatedByID" TEXT,
  "POApproverID" TEXT,
  "PORequestorID" TEXT,
  "BillTo1" TEXT,
  "BillTo2" TEXT,
  "BillTo3" TEXT,
  "BillTo4" TEXT,
  "ShipTo1" TEXT,
  "ShipTo2" TEXT,
  "ShipTo3" TEXT,
  "ShipTo4" TEXT,
  "Address1" TEXT,
  "Address2" TEXT,
  "Address3" TEXT,
  "Address4" TEXT,
  "DeliverTo" TEXT,
  "DateRequired" TEXT,
  "Comments" TEXT,
  "EdiPhone" TEXT,
  "FaxPhone" TEXT,
  "Phone" TEXT,
  "AccountNumber" TEXT,
  "Freight" NUMERIC
);

CREATE TABLE IF NOT EXISTS "PODETAIL" (
  "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
  "PONumber" INTEGER,
  "Item" TEXT,
  "ItemDescription" TEXT,
  "Description2" TEXT,
  "Quantity" INTEGER,
  "Received" DATETIME,
  "Cost" NUMERIC,
  "CribBin" TEXT,
  "VendorNumber" TEXT,
  "VendorItemNumber" TEXT,
  "AltVendorNo" INTEGER,
  "Comments" TEXT,
  "ConfirmNumber" TEXT,
  "PromisedDate" DATETIME,
  "RequiredDate" DATETIME,
  "ToInspectionDate" DATETIME,
  "RequiresInspection" INTEGER,
  "Special" TEXT,
  "Type" INTEGER,
  "ReqDetNo" INTEGER,
  "DateOrdered" DATETIME,
  "User1" TEXT,
  "User2" TEXT,
  "User3" TEXT,
  "User4" TEXT,
  "User5" TEXT,
  "User6" TEXT,
  "ReceivedToCribBin" TEXT,
  "Crib" INTEGER,
  "WONo" INTEGER,
  "DistCost" NUMERIC,
  "ItemWithOrder" INTEGER,
  "SalesTaxable" INTEGER,
  "PromisedDateRevision" INTEGER,
  "OriginalPromisedDate" DATETIME,
  "ReturnedDate" DATETIME
);

CREATE TABLE IF NOT EXISTS "POStatus" (
  "POStatusNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "POStatusDescription" TEXT
);

-- The PO statuses the code takes by number (POStatuses; POStatusList is looked up by key).
INSERT OR IGNORE INTO "POStatus" ("POStatusNo", "POStatusDescription") VALUES
  (0, 'Ordered'), (1, 'Closed'), (2, 'Partial'), (3, 'Requested'), (4, 'Quote'), (5, 'Approved'), (6, 'Rejected'), (7, 'Error');

CREATE TABLE IF NOT EXISTS "PendingOrder" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "VendorNumber" TEXT,
  "ItemNumber" TEXT,
  "CribBin" TEXT,
  "VendorItemNumber" TEXT,
  "Cost" NUMERIC,
  "Type" INTEGER,
  "NeedQuantity" INTEGER,
  "Quantity" INTEGER,
  "Description1" TEXT,
  "Description2" TEXT,
  "Comments" TEXT,
  "Special" TEXT,
  "DatePromised" DATETIME,
  "DateRequired" DATETIME,
  "OriginalPODetail" INTEGER,
  "ConfirmNumber" TEXT,
  "CostFlag" INTEGER,
  "WONo" INTEGER,
  "DistCost" NUMERIC,
  "SalesTaxable" INTEGER,
  "PendingOrderType" INTEGER,
  "User1" TEXT,
  "User2" TEXT,
  "User3" TEXT,
  "User4" TEXT,
  "User5" TEXT,
  "User6" TEXT,
  "Crib" INTEGER,
  "PendingOrderUPCCode" TEXT,
  "PendingOrderBatchID" INTEGER,
  "MinOrderQuantity" INTEGER,
  "AltVendorNo" INTEGER,
  "SuggestedQuantity" INTEGER,
  "RequiresInspection" INTEGER,
  "ItemWithOrder" INTEGER,
  "ReqDetNo" INTEGER,
  "PendingOrderDate" DATETIME
);

CREATE TABLE IF NOT EXISTS "PendingOrderType" (
  "PendingOrderTypeNo" INTEGER PRIMARY KEY,
  "PendingOrderTypeDescription" TEXT
);

CREATE TABLE IF NOT EXISTS "PendingPrice" (
  "PendingPriceID" INTEGER PRIMARY KEY,
  "CribBin" TEXT,
  "Quantity" INTEGER,
  "Consignment" INTEGER,
  "PriceType" INTEGER,
  "DateCreated" DATETIME,
  "EmployeeID" TEXT,
  "IssuePrice" NUMERIC
);

CREATE TABLE IF NOT EXISTS "PickList" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "CribEmplNumber" TEXT,
  "CribEmplName" TEXT,
  "EmployeeNumber" TEXT,
  "EmployeeName" TEXT,
  "User1" TEXT,
  "User1Desc" TEXT,
  "User4" TEXT,
  "User4Desc" TEXT,
  "User5" TEXT,
  "User3" TEXT,
  "User3Desc" TEXT,
  "CribBin" TEXT,
  "ItemNumber" TEXT,
  "ItemName" TEXT,
  "Quantity" INTEGER,
  "User2" TEXT,
  "User2Desc" TEXT,
  "User5Desc" TEXT,
  "User6" TEXT,
  "User6Desc" TEXT,
  "KitItemNumber" TEXT,
  "PickListBatchID" INTEGER,
  "SerialID" TEXT
);

CREATE TABLE IF NOT EXISTS "PoType" (
  "POTypeNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "POTypeDescription" TEXT
);

-- The PO types the code takes by number (PoType.Types; the PO page shows the type's description).
INSERT OR IGNORE INTO "PoType" ("POTypeNo", "POTypeDescription") VALUES
  (0, 'Standing'), (1, 'Buy'), (2, 'Purchase'), (3, 'Repair'), (4, 'Return'), (5, 'Returns'), (6, 'ReworkOrder'), (7, 'ReworkSales');

CREATE TABLE IF NOT EXISTS "PriceType" (
  "PriceType" INTEGER PRIMARY KEY,
  "PriceTypeDesc" TEXT
);

-- The price type a price takes when none is chosen (0, PriceTypes.Fixed); FIFO is added when FIFO costing is enabled.
INSERT OR IGNORE INTO "PriceType" ("PriceType", "PriceTypeDesc") VALUES (0, 'Fixed');

CREATE TABLE IF NOT EXISTS "RFID" (
  "RFIDNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "RFID" TEXT,
  "EmployeeID" TEXT,
  "ItemNumber" TEXT,
  "SerialID" TEXT,
  "LotNo" INTEGER,
  "CribBin" TEXT,
  "LastEmployee" TEXT,
  "LastTransaction" DATETIME,
  "LastCrib" INTEGER,
  "Status" INTEGER,
  "ReadCount" INTEGER,
  "OverrideCrib" INTEGER,
  "ParentRFIDNo" INTEGER,
  "RfidAdddate" DATETIME,
  "RfidAdduid" TEXT,
  "RfidUpdatedate" DATETIME,
  "RfidUpdateuid" TEXT,
  "TID" TEXT
);

CREATE TABLE IF NOT EXISTS "RFIDActivity" (
  "RFIDActivityNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "RFIDTransNo" INTEGER,
  "RFID" TEXT
);

CREATE TABLE IF NOT EXISTS "RFIDCountDetail" (
  "RFIDCountDetailNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "RFIDCountSessionNo" INTEGER,
  "RFID" TEXT,
  "Hits" INTEGER,
  "FirstSeen" DATETIME,
  "LastSeen" DATETIME
);

CREATE TABLE IF NOT EXISTS "RFIDLastSeenHistory" (
  "RFIDLastSeenHistoryNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "RFIDNo" INTEGER,
  "RFIDReaderName" TEXT,
  "RFIDDateLastSeen" DATETIME,
  "RFIDNotation" TEXT,
  "RFIDDateFirstSeen" DATETIME
);

CREATE TABLE IF NOT EXISTS "ReasonCode" (
  "ReasonCodeNo" INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE IF NOT EXISTS "RelationshipType" (
  "RelationshipTypeNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "RelationshipTypeDescription" TEXT,
  "Predefined" INTEGER,
  "UsageType" INTEGER
);

-- The predefined item relationship types the code takes by number (RelationshipType.PredefinedTypes;
-- a new item relationship is of type 1).
INSERT OR IGNORE INTO "RelationshipType" ("RelationshipTypeNo", "RelationshipTypeDescription", "Predefined") VALUES
  (1, 'CrossReference', 1), (2, 'Substitute', 1);

CREATE TABLE IF NOT EXISTS "ReportSchedule" (
  "ReportScheduleNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ExecuteInterval" INTEGER,
  "ExecuteTime" TEXT,
  "ParameterFileName" TEXT,
  "PrinterName" TEXT,
  "ServerPrint" INTEGER,
  "FaxPhone" TEXT,
  "EmailAddress" TEXT,
  "LastExecuteDate" DATETIME,
  "NextExecuteDate" DATETIME,
  "EmployeeID" TEXT,
  "ReportDescription" TEXT,
  "CustomDateType" INTEGER,
  "BinaryImageNo" INTEGER,
  "CreationDate" DATETIME
);

CREATE TABLE IF NOT EXISTS "ReportScheduleInterval" (
  "ReportScheduleIntervalNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "IntervalDescription" TEXT
);

CREATE TABLE IF NOT EXISTS "RangerSelection" (
  "RangerSelectionNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ReportSectionId" INTEGER,
  "SelOrder" INTEGER,
  "DataName" TEXT,
  "LabelName" TEXT,
  "SelType" INTEGER,
  "SortDir" INTEGER,
  "LuTable" TEXT,
  "LuColumns" TEXT,
  "LuColumn" TEXT
);

CREATE TABLE IF NOT EXISTS "ReportSection" (
  "ReportSectionId" INTEGER PRIMARY KEY,
  "ReportSectionName" TEXT,
  "ReportSectionSchemaId" INTEGER
);

CREATE TABLE IF NOT EXISTS "ReportSecurity" (
  "ReportSecurityId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ReportId" INTEGER,
  "FunctionId" INTEGER,
  "ReportSecurityType" INTEGER
);

CREATE TABLE IF NOT EXISTS "ReportSite" (
  "ReportSiteNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ReportId" INTEGER,
  "SiteID" TEXT,
  "SiteAccessOption" INTEGER
);

CREATE TABLE IF NOT EXISTS "Reports" (
  "ReportId" INTEGER PRIMARY KEY,
  "ReportSectionId" INTEGER,
  "ReportName" TEXT,
  "ReportFilename" TEXT,
  "ReportSequence" INTEGER,
  "ReportAutoSelect" INTEGER,
  "ReportDisableSort" INTEGER,
  "ReportHeader" TEXT,
  "ReportFooter" TEXT,
  "SensitivityLevel" INTEGER,
  "ReportDescription" TEXT,
  "InteractiveOption" INTEGER,
  "ReportSiteOption" INTEGER,
  "ReportInactive" INTEGER,
  "RenderCount" INTEGER
);

CREATE TABLE IF NOT EXISTS "ReqDetReasonCode" (
  "ReqDetReasonCode" TEXT NOT NULL PRIMARY KEY,
  "ReqDetReasonDescription" TEXT
);

CREATE TABLE IF NOT EXISTS "ReqDetReasonCodeExt" (
  "ReqDetReasonCode" TEXT NOT NULL,
  "ReqDetStatusNo" INTEGER NOT NULL,
  PRIMARY KEY ("ReqDetReasonCode", "ReqDetStatusNo")
);

CREATE TABLE IF NOT EXISTS "Request" (
  "ReqNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ReqCreatedDate" DATETIME,
  "ReqCreatedByID" TEXT,
  "ReqStatusNo" INTEGER,
  "ReqStatusDate" DATETIME,
  "ReqRequestorID" TEXT,
  "ReqApproverID" TEXT,
  "ReqResearcherID" TEXT,
  "ReqAssignedToID" TEXT,
  "ReqDeliverTo" TEXT,
  "ReqComments" TEXT,
  "ReqCrib" INTEGER,
  "ReqRequiredDate" DATETIME,
  "ReqUser1" TEXT,
  "ReqUser2" TEXT,
  "ReqUser3" TEXT,
  "ReqUser4" TEXT,
  "ReqUser5" TEXT,
  "ReqUser6" TEXT,
  "ReqOriginalReqNo" INTEGER,
  "ReqAllowChangeOption" INTEGER,
  "RequestAdddate" DATETIME,
  "RequestAdduid" TEXT,
  "RequestUpdatedate" DATETIME,
  "RequestUpdateuid" TEXT
);

CREATE TABLE IF NOT EXISTS "RequestDetail" (
  "ReqDetAltVendorNo" INTEGER DEFAULT 0,
  "ReqDetCost" NUMERIC,
  "ReqDetComments" TEXT,
  "ReqDetDescription1" TEXT,
  "ReqDetDescription2" TEXT,
  "ReqDetItemNumber" TEXT,
  "ReqDetOrderQty" INTEGER,
  "ReqDetOrderUOM" TEXT,
  "ReqDetPromiseDate" DATETIME,
  "ReqDetQuantity" INTEGER,
  "ReqDetReceiveQty" INTEGER,
  "ReqDetRequiredDate" DATETIME,
  "ReqDetSequence" INTEGER,
  "ReqDetStatusDate" DATETIME,
  "ReqDetOrderType" INTEGER,
  "ReqDetManufacturer" TEXT,
  "ReqDetMfrNumber" TEXT,
  "ReqDetReasonCode" TEXT,
  "ReqDetNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ReqNo" INTEGER,
  "ReqDetUOM" TEXT,
  "ReqDetVendorItemNumber" TEXT,
  "ReqDetVendorNumber" TEXT,
  "ReqDetStatusNo" INTEGER,
  "RequestdetailAdddate" DATETIME,
  "RequestdetailAdduid" TEXT,
  "RequestdetailUpdatedate" DATETIME,
  "RequestdetailUpdateuid" TEXT
);

CREATE TABLE IF NOT EXISTS "RequestRemarkHistory" (
  "ReqRemHistoryNo" INTEGER PRIMARY KEY,
  "ReqNo" INTEGER,
  "ReqDetNo" INTEGER,
  "ReqRemEmployeeID" TEXT,
  "ReqRemarkText" TEXT,
  "ReqRemPrivateOption" INTEGER,
  "ReqRemDate" DATETIME,
  "ReqRemEmployeeName" TEXT
);

CREATE TABLE IF NOT EXISTS "RequestStatusHistory" (
  "ReqStatHistoryNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ReqNo" INTEGER,
  "ReqDetNo" INTEGER,
  "ReqStatusNo" INTEGER,
  "ReqDetStatusNo" INTEGER,
  "ReqDetStatusReasonCode" TEXT,
  "ReqStatusDate" DATETIME,
  "ReqStatEmployeeID" TEXT,
  "ReqStatEmployeeName" TEXT,
  "ReqStatAssignedToID" TEXT,
  "ReqStatApprovalOption" INTEGER
);

CREATE TABLE IF NOT EXISTS "Reservation" (
  "ReservationNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "CreatedByEmployee" TEXT,
  "ReservedForEmployee" TEXT,
  "ApprovedByEmployee" TEXT,
  "DateCreated" DATETIME,
  "DateRequired" DATETIME,
  "ReservationType" INTEGER,
  "ReservationStatus" INTEGER,
  "ReservationUser1" TEXT,
  "ReservationUser3" TEXT,
  "ReservationUser2" TEXT,
  "ReservationUser4" TEXT,
  "ReservationUser5" TEXT,
  "ReservationUser6" TEXT,
  "ReservationWONo" INTEGER,
  "ReservationPriority" INTEGER,
  "ReservationComments" TEXT,
  "ReservationSpecialInstructions" TEXT,
  "ReservationWOCreateOption" INTEGER,
  "ReservationOrderOption" INTEGER,
  "ReservationWODefScheduleNo" INTEGER,
  "ExpirationDate" DATETIME,
  "ExternalID" TEXT,
  "ExternalSyncDate" DATETIME,
  "ReservationStatusDate" DATETIME,
  "ReservedForEmployeeName" TEXT
);

CREATE TABLE IF NOT EXISTS "ReservationDetail" (
  "ReservationDetailNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ReservationNo" INTEGER,
  "ReservationCribBin" TEXT,
  "ReservationCrib" INTEGER,
  "ReservationItemNumber" TEXT,
  "ReservationQuantity" INTEGER,
  "ReservationActualQuantity" INTEGER,
  "ReservationSerialID" TEXT,
  "ReservationPriority" INTEGER,
  "OriginalItemNumber" TEXT,
  "UsageType" INTEGER,
  "UsageCribBin" TEXT,
  "UsageItemNumber" TEXT,
  "ReservationDetailStatus" INTEGER,
  "ReservationDetailComments" TEXT,
  "OvrOrderOption" INTEGER,
  "Description1" TEXT,
  "Description2" TEXT,
  "Serialized" INTEGER,
  "ItemType" INTEGER,
  "ItemClass" TEXT,
  "BinQuantity" INTEGER,
  "OnOrder" INTEGER,
  "ReservedFromDate" DATETIME,
  "ReservedToDate" DATETIME,
  "WarnIfIssuedDays" INTEGER
);

CREATE TABLE IF NOT EXISTS "ReservationHistory" (
  "ReservationHistoryNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ReservationNo" INTEGER,
  "ReservationEmployeeId" TEXT,
  "ReservationStatusDate" DATETIME,
  "ReservationStatusNo" INTEGER,
  "ReservationEmployeeName" TEXT
);

CREATE TABLE IF NOT EXISTS "ReservationStatus" (
  "ReservationStatus" INTEGER PRIMARY KEY,
  "ReservationStatusDesc" TEXT
);

CREATE TABLE IF NOT EXISTS "RunUnitsHistory" (
  "RunUnitsHistoryNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "AssetNo" INTEGER,
  "RunUnits" INTEGER,
  "MeterRunUnits" INTEGER,
  "RunUnitsDate" DATETIME,
  "RunUnitsEmployeeID" TEXT
);

CREATE TABLE IF NOT EXISTS "STATION" (
  "ApproximateQuantity" INTEGER,
  "AutoDelete" INTEGER,
  "AvgBinQuantity" NUMERIC,
  "AvgLeadTime" INTEGER,
  "Bin" TEXT,
  "BinCapacity" INTEGER,
  "BinQuantity" INTEGER,
  "BinType" INTEGER,
  "BurnQuantity" INTEGER,
  "Comments" TEXT,
  "ConsignedPrice" NUMERIC,
  "ConsignedQuantity" INTEGER,
  "Consignment" INTEGER,
  "ConsignmentOption" INTEGER,
  "CountType" INTEGER,
  "Crib" INTEGER,
  "CribBin" TEXT NOT NULL PRIMARY KEY,
  "CribSpaceId" INTEGER,
  "CriticalPoint" INTEGER,
  "DateLastCount" DATETIME,
  "DateLastIssue" DATETIME,
  "DateLastRecalculated" DATETIME,
  "DateLastReceipt" DATETIME,
  "DelayedIssueInterval" INTEGER,
  "ExcessFloor" INTEGER,
  "ExcessQuantity" INTEGER,
  "FIFOTrackingOption" INTEGER,
  "ForceOrder" INTEGER,
  "IsSurplus" INTEGER,
  "Item" TEXT,
  "MaxLeadTime" INTEGER,
  "Maximum" INTEGER,
  "MinOrder" INTEGER,
  "MonthlyUsage" INTEGER,
  "OnOrder" INTEGER,
  "OrderNowQuantity" INTEGER,
  "OrderPoint" INTEGER,
  "OrderQuantity" INTEGER,
  "OverrideAvgLeadTime" INTEGER,
  "OverrideDefaultQty" INTEGER,
  "OverrideExcessFloor" INTEGER,
  "OverrideIssuePrice" NUMERIC,
  "OverrideMaxLeadTime" INTEGER,
  "OverrideMonthlyUsage" INTEGER,
  "OverrideOrderPoint" INTEGER,
  "OverrideOrderQuantity" INTEGER,
  "OverrideSafetyStock" INTEGER,
  "OvrAltVendorNo" INTEGER,
  "OvrCycleCountClassNo" INTEGER,
  "OvrFillThreshold" INTEGER,
  "PendingRework" INTEGER,
  "PriceType" INTEGER,
  "PrimaryCribBin" TEXT,
  "Quantity" INTEGER,
  "ReservationAddQty" INTEGER,
  "ReservationMinQty" INTEGER,
  "SafetyStock" INTEGER,
  "ScaleCapacity" INTEGER,
  "SensorCapacity" INTEGER,
  "StationAdddate" DATETIME,
  "StationAdduid" TEXT,
  "StationAutoPurchase" INTEGER,
  "StationBillingOption" INTEGER,
  "StationCheckOutTimeLimit" INTEGER,
  "StationLotNo" INTEGER,
  "StationUpdatedate" DATETIME,
  "StationUpdateuid" TEXT,
  "StockFromCribBin" TEXT,
  "StopIssue" INTEGER,
  "StopOrdering" INTEGER,
  "StorageSpace" INTEGER,
  "TotalPrice" NUMERIC,
  "TotalValue" NUMERIC,
  "TransfersIn" INTEGER,
  "TransfersOut" INTEGER,
  "UnitWeight" NUMERIC,
  "UnitWeightQuantity" INTEGER,
  "UsageThisMonth" INTEGER
);

CREATE TABLE IF NOT EXISTS "SecAuditHistory" (
  "SecAuditHistoryNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "EmployeeId" TEXT,
  "SecScopeType" INTEGER,
  "SecAuditUID" TEXT,
  "SecAuditDate" DATETIME,
  "SecAuditType" INTEGER,
  "SecurityGrpId" INTEGER,
  "FunctionId" INTEGER,
  "Crib" INTEGER,
  "SiteID" TEXT
);

CREATE TABLE IF NOT EXISTS "SecurityGrp" (
  "SecurityGrpId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "SecurityGrpName" TEXT
);

CREATE TABLE IF NOT EXISTS "SecurityGrpAccess" (
  "SecurityGrpAccessNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "SecurityGrpId" INTEGER,
  "FunctionID" INTEGER
);

CREATE TABLE IF NOT EXISTS "SerialStatus" (
  "Status" INTEGER PRIMARY KEY,
  "StatusDescription" TEXT
);

-- The serial statuses the code takes by number (GaugeStatuses; SerialStatusList is looked up by key).
INSERT OR IGNORE INTO "SerialStatus" ("Status", "StatusDescription") VALUES
  (0, 'Unassigned'), (1, 'Checked In'), (2, 'Checked Out'), (3, 'In Calibration'), (4, 'In Repair'), (5, 'Lost'),
  (6, 'Scrapped'), (7, 'Inactive'), (8, 'Unusable'), (9, 'Out Of Service'), (10, 'Off Site'), (11, 'Assembled'),
  (12, 'Assembly Checkout'), (13, 'Available'), (14, 'Active'), (15, 'Salvaged'), (16, 'Missing');

CREATE TABLE IF NOT EXISTS "SerialStatusHistory" (
  "SerialStatusHistoryNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "SerialId" TEXT,
  "ParentId" TEXT,
  "SerialIDEmployee" TEXT,
  "EmployeeId" TEXT,
  "CribBin" TEXT,
  "Status" INTEGER,
  "StatusReasonCode" TEXT,
  "StatusDate" DATETIME
);

CREATE TABLE IF NOT EXISTS "SettingsTemplate" (
  "SettingsTemplateNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "TemplateID" TEXT,
  "TemplateDescription" TEXT,
  "TemplateComments" TEXT,
  "TemplateInactive" INTEGER
);

CREATE TABLE IF NOT EXISTS "SiteProfile" (
  "SiteID" TEXT NOT NULL PRIMARY KEY,
  "SiteDescription" TEXT,
  "SiteBuyerID" TEXT,
  "SitePOComment" TEXT,
  "SiteShipping" TEXT,
  "SiteBillTo1" TEXT,
  "SiteBillTo2" TEXT,
  "SiteBillTo3" TEXT,
  "SiteBillTo4" TEXT,
  "SiteShipTo1" TEXT,
  "SiteShipTo2" TEXT,
  "SiteShipTo3" TEXT,
  "SiteShipTo4" TEXT,
  "SitePhone" TEXT,
  "SiteFaxPhone" TEXT,
  "SiteCompanyName" TEXT,
  "SiteName" TEXT,
  "RecoveryVendorNumber" TEXT,
  "NextRecoveryBillNumber" TEXT,
  "SiteOvrAutoPurchaseDays" INTEGER,
  "SitePOApprovalOption" INTEGER,
  "SitePOApproverID" TEXT,
  "SitePOEMailAddress" TEXT,
  "SiteWebLicenseCount" INTEGER,
  "SitePrefix" TEXT,
  "SiteGroupID" TEXT,
  "SiteInactive" INTEGER,
  "SiteDefaultLocale" TEXT,
  "SiteCribAccessOption" INTEGER,
  "ParentSiteID" TEXT,
  "SiteOvrBroadcastMsg" TEXT,
  "SiteTimeZoneID" TEXT,
  "SiteUserOverrideNo" INTEGER,
  "SiteSettingsTemplateNo" INTEGER,
  "BarCodeMappingOption" INTEGER,
  "DefaultTheme" TEXT,
  "Latitude" NUMERIC,
  "Longitude" NUMERIC,
  "SiteSalesTaxPercent" NUMERIC
);

CREATE TABLE IF NOT EXISTS "StationHistory" (
  "CribBin" TEXT NOT NULL PRIMARY KEY,
  "Prev1" INTEGER,
  "Prev2" INTEGER,
  "Prev3" INTEGER,
  "Prev4" INTEGER,
  "Prev5" INTEGER,
  "Prev6" INTEGER,
  "Prev7" INTEGER,
  "Prev8" INTEGER,
  "Prev9" INTEGER,
  "Prev10" INTEGER,
  "Prev11" INTEGER,
  "Prev12" INTEGER,
  "Prev13" INTEGER,
  "Prev14" INTEGER,
  "Prev15" INTEGER,
  "Prev16" INTEGER,
  "Prev17" INTEGER,
  "Prev18" INTEGER,
  "Prev19" INTEGER,
  "Prev20" INTEGER,
  "Prev21" INTEGER,
  "Prev22" INTEGER,
  "Prev23" INTEGER,
  "Prev24" INTEGER
);

CREATE TABLE IF NOT EXISTS "StatusReasonCode" (
  "StatusReasonCode" TEXT NOT NULL PRIMARY KEY,
  "StatusReasonDescription" TEXT
);

CREATE TABLE IF NOT EXISTS "StatusReasonCodeExt" (
  "StatusReasonCode" TEXT NOT NULL,
  "SerialStatusNo" INTEGER NOT NULL,
  PRIMARY KEY ("StatusReasonCode", "SerialStatusNo")
);

CREATE TABLE IF NOT EXISTS "SystemValue" (
  "SVNumber" INTEGER NOT NULL,
  "SVType" INTEGER NOT NULL,
  "SVName" TEXT,
  "SVDescription" TEXT,
  PRIMARY KEY ("SVType", "SVNumber")
);

-- The system values the changes up to revision 932 add (SystemValueSchemaChange: a category is a
-- row of type 0 whose number is the category's type).
INSERT OR IGNORE INTO "SystemValue" ("SVType", "SVNumber", "SVName") VALUES
  (0, 37, 'Auto-scrap Option'), (37, 0, 'None'), (37, 1, 'Due date'), (37, 2, 'Immediately'),
  (0, 38, 'Recovery Bill Status'), (38, 0, 'Open'), (38, 1, 'Review'), (38, 2, 'Approved'), (38, 3, 'Rejected'),
  (38, 4, 'Closed'), (38, 5, 'Paid'),
  (0, 39, 'Request Status'), (39, 0, 'New'), (39, 1, 'Researching'), (39, 2, 'Clarification'),
  (39, 3, 'Partially Released'), (39, 4, 'Released'), (39, 5, 'Rejected'), (39, 6, 'Closed'),
  (0, 40, 'Request Detail Status'), (40, 0, 'Pending'), (40, 1, 'Rejected'), (40, 2, 'Deferred'), (40, 3, 'Released'),
  (40, 4, 'Cancelled'), (40, 5, 'Ordered'), (40, 6, 'Received'), (40, 7, 'Closed'), (40, 8, 'Partially Received'),
  (40, 9, 'Unknown'),
  (0, 41, 'Crib Statistics Type'), (41, 1, 'Weekly Total Value (Crib)'), (41, 2, 'Weekly Dead Stock (Crib)'),
  (41, 3, 'Weekly Over Stock (Crib)'), (41, 4, 'Weekly Average Quantity (Bin)'), (41, 11, 'Monthly Total Value (Crib)'),
  (41, 12, 'Monthly Dead Stock (Crib)'), (41, 13, 'Monthly Over Stock (Crib)'), (41, 14, 'Monthly Average Quantity (Bin)'),
  (0, 42, 'Employee Access Level Type'), (42, 0, 'Restricted'), (42, 1, 'Limited'), (42, 2, 'General'), (42, 3, 'Global'),
  (30, 9, 'Add Crib Access'), (30, 10, 'Remove Crib Access'), (30, 11, 'Add Site Access'), (30, 12, 'Remove Site Access');

-- The bin types the code takes by number (STATION.BinTypes: a standard bin 0, temporary 1, primary 2,
-- secondary 3) and the employee FOD control levels, which every database has and no schema change adds.
INSERT OR IGNORE INTO "SystemValue" ("SVType", "SVNumber", "SVName") VALUES
  (1, 0, 'Standard'), (1, 1, 'Temporary'), (1, 2, 'Primary'), (1, 3, 'Secondary'),
  (7, 0, '0 - None'), (7, 1, '1 - FOD'), (7, 2, '2 - FOD Restricted');

CREATE TABLE IF NOT EXISTS "ToolBag" (
  "ToolBagNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "SiteID" TEXT,
  "Name" TEXT,
  "EmployeeID" TEXT,
  "User1" TEXT,
  "User2" TEXT,
  "User3" TEXT,
  "User4" TEXT,
  "User5" TEXT,
  "User6" TEXT
);

CREATE TABLE IF NOT EXISTS "ToolBagDetail" (
  "ToolBagDetailNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ToolBagNo" INTEGER,
  "ItemNumber" TEXT,
  "Quantity" INTEGER
);

CREATE TABLE IF NOT EXISTS "TRANS" (
  "Transnumber" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Station" TEXT,
  "Bin" TEXT,
  "Item" TEXT,
  "OldItem" TEXT,
  "Employee" TEXT,
  "User1" TEXT,
  "User3" TEXT,
  "User2" TEXT,
  "User4" TEXT,
  "Cost" NUMERIC,
  "Quantity" INTEGER,
  "Transdate" DATETIME,
  "Transtime" TEXT,
  "Type" TEXT,
  "TypeDescription" TEXT,
  "Binqty" INTEGER,
  "User5" TEXT,
  "SerialID" TEXT,
  "User6" TEXT,
  "RelatedKey" TEXT,
  "Status" INTEGER,
  "CribBin" TEXT,
  "BatchId" INTEGER,
  "IssuedTo" TEXT,
  "Consignment" INTEGER,
  "OtherCribBin" TEXT,
  "WONo" INTEGER,
  "TransUsage" INTEGER,
  "RepairCalCycle" INTEGER,
  "Crib" INTEGER,
  "LotNo" INTEGER,
  "UsageType" INTEGER,
  "UsageCribBin" TEXT,
  "UsageItemNumber" TEXT,
  "ReservationNo" INTEGER,
  "SubType" INTEGER,
  "OtherSiteNo" INTEGER,
  "CycleCountClassNo" INTEGER,
  "ExpectedAccuracy" INTEGER,
  "TransRFIDNo" INTEGER,
  "LocalTransDate" DATETIME,
  "CribOutOfStock" INTEGER,
  "Description1" TEXT,
  "Description2" TEXT,
  "ItemClass" TEXT,
  "TransReasonCode" TEXT,
  "TransComment" TEXT
);

CREATE TABLE IF NOT EXISTS "TRANSDETAIL" (
  "TransDetailNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "TransNo" INTEGER,
  "TransComment" TEXT,
  "TransDetailDate" DATETIME,
  "TransDetailEmployeeID" TEXT,
  "TransReasonCode" TEXT,
  "ConfirmationNumber" TEXT
);

CREATE TABLE IF NOT EXISTS "TransReceipt" (
  "TransReceiptNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "TransNo" INTEGER,
  "Name" TEXT,
  "Email" TEXT,
  "TransDate" DATETIME,
  "ReceiptDate" DATETIME,
  "CardNumber" TEXT,
  "CardType" TEXT,
  "Tax1Label" TEXT,
  "Tax2Label" TEXT,
  "Tax3Label" TEXT,
  "Tax1Rate" NUMERIC,
  "Tax2Rate" NUMERIC,
  "Tax3Rate" NUMERIC,
  "Total" NUMERIC,
  "OrderID" TEXT,
  "EmailReceipt" INTEGER,
  "AuthorizationType" TEXT
);

CREATE TABLE IF NOT EXISTS "TableAudit" (
  "TableName" TEXT NOT NULL PRIMARY KEY,
  "TableAuditType" INTEGER,
  "TableAuditSchemaID" INTEGER
);

CREATE TABLE IF NOT EXISTS "TableAuditHistory" (
  "AuditHistoryNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "TableName" TEXT,
  "FieldName" TEXT,
  "KeyValue" TEXT,
  "CurrentValue" TEXT,
  "PreviousValue" TEXT,
  "AuditDate" DATETIME,
  "AuditUID" TEXT
);

CREATE TABLE IF NOT EXISTS "Task" (
  "TaskNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "TaskID" TEXT,
  "TaskDescription" TEXT,
  "TaskComment" TEXT,
  "TaskInactive" INTEGER,
  "CraftCode" TEXT,
  "TaskEstimatedDuration" NUMERIC,
  "TaskEstimatedCost" NUMERIC
);

CREATE TABLE IF NOT EXISTS "TaskItem" (
  "TaskItemNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "TaskNo" INTEGER,
  "TaskItemNumber" TEXT,
  "TaskItemQuantity" INTEGER,
  "WODefNo" INTEGER,
  "ActionCode" TEXT
);

CREATE TABLE IF NOT EXISTS "ToolbarFilterButton" (
  "ToolbarFilterButtonId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ToolbarName" TEXT,
  "ViewPaneClassId" INTEGER
);

CREATE TABLE IF NOT EXISTS "PODetailReasonCode" (
  "ReasonCode" TEXT NOT NULL PRIMARY KEY,
  "ReasonDescription" TEXT
);

CREATE TABLE IF NOT EXISTS "TransReason" (
  "TransReasonCode" TEXT NOT NULL PRIMARY KEY,
  "TransReasonDescription" TEXT
);

CREATE TABLE IF NOT EXISTS "TransType" (
  "TransType" TEXT NOT NULL PRIMARY KEY,
  "TypeDescription" TEXT,
  "QuantityFactor" INTEGER,
  "BinQuantityFactor" INTEGER
);

CREATE TABLE IF NOT EXISTS "Transaction" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "TSet" TEXT,
  "Table" TEXT,
  "Position" TEXT,
  "IDSeg" TEXT,
  "Required" TEXT,
  "MaxUse" INTEGER,
  "Loop" INTEGER
);

CREATE TABLE IF NOT EXISTS "Transfer" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "CribEmplNumber" TEXT,
  "CribEmplName" TEXT,
  "ItemNumber" TEXT,
  "ItemName" TEXT,
  "FromBin" TEXT,
  "ToBin" TEXT,
  "Quantity" INTEGER
);

CREATE TABLE IF NOT EXISTS "TransferStatus" (
  "TransferStatusNo" INTEGER PRIMARY KEY,
  "TransferStatusDescription" TEXT
);

CREATE TABLE IF NOT EXISTS "Transfers" (
  "Counter" INTEGER PRIMARY KEY AUTOINCREMENT,
  "DateOrdered" DATETIME,
  "TimeOrdered" TEXT,
  "ItemNumber" TEXT,
  "Quantity" INTEGER,
  "CribBinFrom" TEXT,
  "CribBinTo" TEXT,
  "Why" TEXT,
  "TransferType" INTEGER,
  "OnOrderSet" INTEGER,
  "OrderingEmployee" TEXT,
  "KitSerialId" TEXT,
  "SerialId" TEXT,
  "TransferBatchId" INTEGER,
  "TransferStatus" INTEGER,
  "LotNo" INTEGER,
  "SiteTransferNo" INTEGER,
  "CINo" INTEGER,
  "FromSiteNo" INTEGER,
  "ToSiteNo" INTEGER,
  "TrackingCrib" INTEGER,
  "TrackingCribBin" TEXT,
  "CribFrom" INTEGER,
  "CribTo" INTEGER,
  "PODetailID" INTEGER,
  "SiteTransferSyncTime" DATETIME,
  "LastModifiedTime" DATETIME,
  "SyncGeneration" INTEGER,
  "SiteTransferBatchID" INTEGER,
  "SaveForceOrder" INTEGER,
  "PendingOrderID" INTEGER,
  "OriginalItemNumber" TEXT,
  "UnitCost" NUMERIC,
  "UsageType" INTEGER,
  "UsageCribBin" TEXT,
  "UsageItemNumber" TEXT,
  "DateInitiated" DATETIME,
  "Description1" TEXT,
  "Description2" TEXT,
  "Serialized" INTEGER,
  "ItemType" INTEGER,
  "TrackLotNumber" INTEGER,
  "BinQuantity" INTEGER
);

CREATE TABLE IF NOT EXISTS "User1" (
  "Name" TEXT,
  "Comments" TEXT,
  "MonthToDate" NUMERIC,
  "YearToDate" NUMERIC,
  "WeekToDate" NUMERIC,
  "MonthlyRedFlag" NUMERIC,
  "YearlyRedFlag" NUMERIC,
  "WeeklyRedFlag" NUMERIC,
  "LastYear" NUMERIC,
  "ExcludeUnrestricted" INTEGER,
  "Id" TEXT NOT NULL PRIMARY KEY,
  "AssetNo" INTEGER,
  "UserInactive" INTEGER,
  "DynamicFilterOption" INTEGER,
  "UserSiteID" TEXT,
  "UserLocalID" TEXT
);

CREATE TABLE IF NOT EXISTS "User2" (
  "Name" TEXT,
  "Comments" TEXT,
  "MonthToDate" NUMERIC,
  "YearToDate" NUMERIC,
  "WeekToDate" NUMERIC,
  "MonthlyRedFlag" NUMERIC,
  "YearlyRedFlag" NUMERIC,
  "WeeklyRedFlag" NUMERIC,
  "LastYear" NUMERIC,
  "ExcludeUnrestricted" INTEGER,
  "Id" TEXT NOT NULL PRIMARY KEY,
  "AssetNo" INTEGER,
  "UserInactive" INTEGER,
  "DynamicFilterOption" INTEGER,
  "UserSiteID" TEXT,
  "UserLocalID" TEXT
);

CREATE TABLE IF NOT EXISTS "User3" (
  "Name" TEXT,
  "Comments" TEXT,
  "MonthToDate" NUMERIC,
  "YearToDate" NUMERIC,
  "WeekToDate" NUMERIC,
  "MonthlyRedFlag" NUMERIC,
  "YearlyRedFlag" NUMERIC,
  "WeeklyRedFlag" NUMERIC,
  "LastYear" NUMERIC,
  "ExcludeUnrestricted" INTEGER,
  "Id" TEXT NOT NULL PRIMARY KEY,
  "AssetNo" INTEGER,
  "UserInactive" INTEGER,
  "DynamicFilterOption" INTEGER,
  "UserSiteID" TEXT,
  "UserLocalID" TEXT
);

CREATE TABLE IF NOT EXISTS "User4" (
  "Name" TEXT,
  "Comments" TEXT,
  "MonthToDate" NUMERIC,
  "YearToDate" NUMERIC,
  "WeekToDate" NUMERIC,
  "MonthlyRedFlag" NUMERIC,
  "YearlyRedFlag" NUMERIC,
  "WeeklyRedFlag" NUMERIC,
  "LastYear" NUMERIC,
  "ExcludeUnrestricted" INTEGER,
  "Id" TEXT NOT NULL PRIMARY KEY,
  "AssetNo" INTEGER,
  "UserInactive" INTEGER,
  "DynamicFilterOption" INTEGER,
  "UserSiteID" TEXT,
  "UserLocalID" TEXT
);

CREATE TABLE IF NOT EXISTS "User5" (
  "Name" TEXT,
  "Comments" TEXT,
  "MonthToDate" NUMERIC,
  "YearToDate" NUMERIC,
  "WeekToDate" NUMERIC,
  "MonthlyRedFlag" NUMERIC,
  "YearlyRedFlag" NUMERIC,
  "WeeklyRedFlag" NUMERIC,
  "LastYear" NUMERIC,
  "ExcludeUnrestricted" INTEGER,
  "Id" TEXT NOT NULL PRIMARY KEY,
  "AssetNo" INTEGER,
  "UserInactive" INTEGER,
  "DynamicFilterOption" INTEGER,
  "UserSiteID" TEXT,
  "UserLocalID" TEXT
);

CREATE TABLE IF NOT EXISTS "User6" (
  "Name" TEXT,
  "Comments" TEXT,
  "MonthToDate" NUMERIC,
  "YearToDate" NUMERIC,
  "WeekToDate" NUMERIC,
  "MonthlyRedFlag" NUMERIC,
  "YearlyRedFlag" NUMERIC,
  "WeeklyRedFlag" NUMERIC,
  "LastYear" NUMERIC,
  "ExcludeUnrestricted" INTEGER,
  "Id" TEXT NOT NULL PRIMARY KEY,
  "AssetNo" INTEGER,
  "UserInactive" INTEGER,
  "DynamicFilterOption" INTEGER,
  "UserSiteID" TEXT,
  "UserLocalID" TEXT
);

CREATE TABLE IF NOT EXISTS "UserItem1" (
  "UserItemNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ID" TEXT,
  "ItemNumber" TEXT
);

CREATE TABLE IF NOT EXISTS "UserItem2" (
  "UserItemNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ID" TEXT,
  "ItemNumber" TEXT
);

CREATE TABLE IF NOT EXISTS "UserItem3" (
  "UserItemNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ID" TEXT,
  "ItemNumber" TEXT
);

CREATE TABLE IF NOT EXISTS "UserItem4" (
  "UserItemNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ID" TEXT,
  "ItemNumber" TEXT
);

CREATE TABLE IF NOT EXISTS "UserItem5" (
  "UserItemNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ID" TEXT,
  "ItemNumber" TEXT
);

CREATE TABLE IF NOT EXISTS "UserItem6" (
  "UserItemNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ID" TEXT,
  "ItemNumber" TEXT
);

CREATE TABLE IF NOT EXISTS "UserOverride" (
  "UserOverrideNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Crib" INTEGER,
  "SiteID" TEXT,
  "User1Name" TEXT,
  "User1TableEntry" INTEGER,
  "User2Name" TEXT,
  "User2TableEntry" INTEGER,
  "User3Name" TEXT,
  "User3TableEntry" INTEGER,
  "User4Name" TEXT,
  "User4TableEntry" INTEGER,
  "User5Name" TEXT,
  "User5TableEntry" INTEGER,
  "User6Name" TEXT,
  "User6TableEntry" INTEGER
);

CREATE TABLE IF NOT EXISTS "UserXRef" (
  "UserXRefNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "FromID" TEXT,
  "FromIDType" INTEGER,
  "ToID" TEXT,
  "ToIDType" INTEGER
);

CREATE TABLE IF NOT EXISTS "VENDOR" (
  "VendorNumber" TEXT NOT NULL PRIMARY KEY,
  "VendorName" TEXT,
  "PurchaseAddress1" TEXT,
  "PurchaseAddress2" TEXT,
  "PurchaseCity" TEXT,
  "PurchaseState" TEXT,
  "PurchaseZip" TEXT,
  "Phone" TEXT,
  "FaxPhone" TEXT,
  "EDIPhone" TEXT,
  "MinAmount" NUMERIC,
  "OrderMethod" INTEGER,
  "Terms" TEXT,
  "VendorPO" TEXT,
  "POReleaseNumber" INTEGER,
  "POExpiration" DATETIME,
  "POComment" TEXT,
  "Shipping" TEXT,
  "Daterequired" TEXT,
  "AvgBuildTime" INTEGER,
  "OverrideBuildTime" INTEGER,
  "ContactInfo" TEXT,
  "Comments" TEXT,
  "EMailAddress" TEXT,
  "AlertEMailAddress" TEXT,
  "EDIFormat" INTEGER,
  "TPName" TEXT,
  "OvrAutoPurchaseDays" INTEGER,
  "POPrinterName" TEXT,
  "VendorInactive" INTEGER,
  "OverrideRptRexPO" TEXT,
  "VendorAdddate" DATETIME,
  "VendorAdduid" TEXT,
  "VendorUpdatedate" DATETIME,
  "VendorUpdateuid" TEXT
);

CREATE TABLE IF NOT EXISTS "ViewPaneClass" (
  "ViewPaneClassId" INTEGER PRIMARY KEY,
  "ViewName" TEXT
);

CREATE TABLE IF NOT EXISTS "WO" (
  "WONo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "WOID" TEXT,
  "WODefNo" INTEGER,
  "AssetNo" INTEGER,
  "WODescription" TEXT,
  "DateCreated" DATETIME,
  "DateAssigned" DATETIME,
  "DateRequired" DATETIME,
  "WOStatusNo" INTEGER,
  "CreatedByEmployee" TEXT,
  "AssignedToEmployee" TEXT,
  "DownTime" NUMERIC,
  "RunUnits" INTEGER,
  "ReasonCode" TEXT,
  "WOComment" TEXT,
  "DateClosed" DATETIME,
  "WOCraftCode" TEXT,
  "WOCloseComment" TEXT,
  "WOCost" NUMERIC,
  "WOTypeNo" INTEGER,
  "WOUser1" TEXT,
  "WOUser2" TEXT,
  "WOUser3" TEXT,
  "WOUser4" TEXT,
  "WOUser5" TEXT,
  "WOUser6" TEXT,
  "WOBatchId" INTEGER,
  "WOAdditionalCost" NUMERIC,
  "OutputItemNumber" TEXT,
  "DrawingNumber" TEXT,
  "SpecialInstructions" TEXT,
  "RequestedQuantity" INTEGER,
  "ActualQuantity" INTEGER,
  "WOCostOvr" NUMERIC,
  "WOLocationID" TEXT,
  "ReservationNo" INTEGER,
  "PartsCrib" INTEGER,
  "WOPriority" INTEGER,
  "WoAdddate" DATETIME,
  "WoAdduid" TEXT,
  "WoUpdatedate" DATETIME,
  "WoUpdateuid" TEXT,
  "AssetID" TEXT,
  "AssetDescription" TEXT,
  "AssetLocation" TEXT
);

CREATE TABLE IF NOT EXISTS "WODef" (
  "WODefNo" INTEGER PRIMARY KEY,
  "WODefID" TEXT,
  "WODefDescription" TEXT,
  "DateCreated" DATETIME,
  "WODefOwner" TEXT,
  "WODefComment" TEXT,
  "WODefRevision" INTEGER,
  "WODefInactive" INTEGER,
  "WODefEstimatedCost" NUMERIC,
  "WODefUser1" TEXT,
  "WODefUser2" TEXT,
  "WODefUser3" TEXT,
  "WODefUser4" TEXT,
  "WODefUser5" TEXT,
  "WODefUser6" TEXT,
  "WOTypeNo" INTEGER,
  "OutputItemNumber" TEXT,
  "DrawingNumber" TEXT,
  "SpecialInstructions" TEXT,
  "WodefAdddate" DATETIME,
  "WodefAdduid" TEXT,
  "WodefUpdatedate" DATETIME,
  "WodefUpdateuid" TEXT
);

CREATE TABLE IF NOT EXISTS "WODefSchedule" (
  "WODefScheduleNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "WODefNo" INTEGER,
  "AssetNo" INTEGER,
  "EquipmentType" INTEGER,
  "LastWODate" DATETIME,
  "BaseDate" DATETIME,
  "NextWODate" DATETIME,
  "OverrideNextWODate" DATETIME,
  "Interval" INTEGER,
  "IntervalType" INTEGER,
  "PreferredDay" INTEGER,
  "Priority" INTEGER,
  "WONo" INTEGER,
  "FloatSchedule" INTEGER,
  "LastRunUnits" INTEGER,
  "BaseRunUnits" INTEGER,
  "NextRunUnits" INTEGER,
  "OverrideNextRunUnits" INTEGER,
  "WODefScheduleInactive" INTEGER,
  "RunUnitsInterval" INTEGER,
  "ReasonCode" TEXT,
  "PartsCrib" INTEGER,
  "WodefscheduleAdddate" DATETIME,
  "WodefscheduleAdduid" TEXT,
  "WodefscheduleUpdatedate" DATETIME,
  "WodefscheduleUpdateuid" TEXT,
  "OvrWODueDays" INTEGER,
  "WODefID" TEXT,
  "WODefDescription" TEXT,
  "WODefOwner" TEXT,
  "AssetID" TEXT,
  "AssetDescription" TEXT,
  "AssetLocation" TEXT
);

CREATE TABLE IF NOT EXISTS "WODefTask" (
  "WODefTaskNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "WODefNo" INTEGER,
  "TaskNo" INTEGER,
  "TaskSequence" INTEGER
);

CREATE TABLE IF NOT EXISTS "WOLabor" (
  "WOLaborNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "WONo" INTEGER,
  "WOTaskNo" INTEGER,
  "WOLaborDate" DATETIME,
  "WOLaborEmployeeID" TEXT,
  "WOLaborCraftCode" TEXT,
  "WOLaborDuration" NUMERIC,
  "WOLaborRate" NUMERIC,
  "WOLaborUser1" TEXT,
  "WOLaborUser2" TEXT,
  "WOLaborUser3" TEXT,
  "WOLaborUser4" TEXT,
  "WOLaborUser5" TEXT,
  "WOLaborUser6" TEXT,
  "WOLaborStartTime" DATETIME,
  "WOLaborEndTime" DATETIME,
  "WOLaborEstDuration" NUMERIC,
  "WOLaborCost" NUMERIC,
  "WOLaborCostOvr" NUMERIC,
  "WOLaborPayType" INTEGER,
  "WOLaborComment" TEXT,
  "WOLaborEmployeeName" TEXT
);

CREATE TABLE IF NOT EXISTS "WOLocation" (
  "WOLocationId" TEXT NOT NULL PRIMARY KEY,
  "Description" TEXT,
  "Comments" TEXT
);

CREATE TABLE IF NOT EXISTS "WOLocationHistory" (
  "WOLocationHistoryNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "WONo" INTEGER,
  "WOLocationId" TEXT,
  "WOEmployeeId" TEXT,
  "WOLocationStartTime" DATETIME,
  "WOLocationEndTime" DATETIME,
  "Description" TEXT,
  "WOEmployeeName" TEXT
);

CREATE TABLE IF NOT EXISTS "WOStatus" (
  "WOStatusNo" INTEGER PRIMARY KEY,
  "WOStatusDescription" TEXT
);

-- The work order statuses the code takes by number (WOStatus.Statuses; WOStatusList is looked up by key).
INSERT OR IGNORE INTO "WOStatus" ("WOStatusNo", "WOStatusDescription") VALUES
  (0, 'Open'), (1, 'Assigned'), (2, 'Scheduled'), (3, 'Deferred'), (4, 'PartsNeeded'), (5, 'Closed'), (6, 'Offsite'),
  (7, 'Rejected'), (8, 'Requested');

CREATE TABLE IF NOT EXISTS "WOStatusHistory" (
  "WOStatusHistoryNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "WONo" INTEGER,
  "WOStatusDate" DATETIME,
  "WOStatusNo" INTEGER,
  "WOEmployeeID" TEXT,
  "WOEmployeeName" TEXT
);

CREATE TABLE IF NOT EXISTS "WOTask" (
  "WOTaskNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "WONo" INTEGER,
  "TaskNo" INTEGER,
  "DateCompleted" DATETIME,
  "WOTaskSequence" INTEGER,
  "WOTaskComplete" INTEGER,
  "WOTaskCloseComment" TEXT
);

CREATE TABLE IF NOT EXISTS "WOTaskItem" (
  "WOTaskItemNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "WOTaskNo" INTEGER,
  "WONo" INTEGER,
  "TaskItemNo" INTEGER,
  "ItemNumber" TEXT,
  "TaskQuantity" INTEGER,
  "TaskActionCode" TEXT,
  "ActualQuantity" INTEGER,
  "ActualActionCode" TEXT,
  "WOTIStatusDate" DATETIME,
  "WOTIComplete" INTEGER,
  "Description1" TEXT,
  "TaskNo" INTEGER
);

CREATE TABLE IF NOT EXISTS "WOType" (
  "WOTypeNo" INTEGER PRIMARY KEY,
  "WOTypeDescription" TEXT
);

-- The work order types the code takes by number (WOTypes; WOTypeList is looked up by key).
INSERT OR IGNORE INTO "WOType" ("WOTypeNo", "WOTypeDescription") VALUES
  (0, 'User'), (1, 'ScheduledMaintenance'), (2, 'ServiceRequest'), (3, 'Manufacturing'), (4, 'EmergencyRepair');

CREATE TABLE IF NOT EXISTS "_SessionData" (
  "SessionDataKey" TEXT NOT NULL PRIMARY KEY,
  "SessionDataValue" TEXT
);

-- The tables above are the current ones, so the database is marked as being at the newest revision
-- of the change lists (SchemaChangeMgr.Definition.cs: Base ends at 932, CNS at 8); the upgrade check
-- then finds nothing pending.
INSERT OR IGNORE INTO "GlobalSettings" ("KeyName", "Int") VALUES ('Database_UpdateRevision2', 932);
INSERT OR IGNORE INTO "GlobalSettings" ("KeyName", "Int") VALUES ('Database_Revision', 932);
INSERT OR IGNORE INTO "GlobalSettings" ("KeyName", "Int") VALUES ('CNSDatabase_UpdateRevision', 8);

-- What the changes up to revision 932 add as rows (a group row has no function name; Item Analyzer is
-- Solution Generator since 904): permissions, crib types, report sections, report schedule intervals,
-- the web licence type and the audited tables.
INSERT OR IGNORE INTO "FunctionNames" ("FunctionId", "FunctionGrpName", "FunctionName", "FunctionType") VALUES
  (1, 'Database Utilities', NULL, 0),
  (2, 'Database Utilities', 'RFID Definitions (View)', 0),
  (3, 'Recovery Bill', NULL, 0),
  (4, 'Recovery Bill', 'Add', 0),
  (5, 'Recovery Bill', 'Edit', 0),
  (6, 'Recovery Bill', 'Delete', 0),
  (7, 'Recovery Bill', 'View', 0),
  (8, 'Recovery Bill', 'Approve', 0),
  (9, 'Recovery Bill', 'Close', 0),
  (10, 'Misc', NULL, 0),
  (11, 'Misc', 'ATR Options', 0),
  (12, 'Purchasing', NULL, 0),
  (13, 'Purchasing', 'Research Requests', 0),
  (14, 'Purchasing', 'Approve Requests', 0),
  (15, 'Reports', NULL, 0),
  (16, 'Reports', 'Request', 0),
  (17, 'Misc', 'RFID Assignments', 0),
  (18, 'Misc', 'Data Manager (CMWeb)', 0),
  (19, 'Dashboards', NULL, 0),
  (20, 'Dashboards', 'View', 0),
  (21, 'Solution Generator', NULL, 0),
  (22, 'Solution Generator', 'Manage Opportunities', 0),
  (23, 'Solution Generator', 'Manage Item Repository', 0),
  (24, 'Dashboards', 'Edit', 0),
  (25, 'Dashboards', 'Modify Data Source', 0),
  (26, 'Misc', 'Toolbag Management', 0),
  (27, 'Misc', 'Keyword Management', 0),
  (28, 'Employee', NULL, 0),
  (29, 'Employee', 'Change Password', 0),
  (30, 'Kit', NULL, 0),
  (31, 'Kit', 'Lock/Unlock KitBOM', 0);
-- The rights the code asks for by name (its classes' Permission attributes, its commands' Permissions and
-- its other checks), each with its group row, so that they can be granted.
INSERT OR IGNORE INTO "FunctionNames" ("FunctionId", "FunctionGrpName", "FunctionName", "FunctionType") VALUES
  (32, 'Asset', NULL, 0),
  (33, 'Asset', 'Add', 0),
  (34, 'Asset', 'Delete', 0),
  (35, 'Asset', 'Edit', 0),
  (36, 'Asset', 'View', 0),
  (37, 'Common Numbering System', NULL, 0),
  (38, 'Common Numbering System', 'Configure Options', 0),
  (39, 'Common Numbering System', 'Delete Attribute Definition', 0),
  (40, 'Common Numbering System', 'Delete Common Number', 0),
  (41, 'Common Numbering System', 'Edit Attribute Definition', 0),
  (42, 'Common Numbering System', 'Edit Common Number', 0),
  (43, 'Common Numbering System', 'Link/Unlink Item With Common Number', 0),
  (44, 'Common Numbering System', 'Lock/Unlock Common Number', 0),
  (45, 'Common Numbering System', 'Update Multiple Numbers', 0),
  (46, 'Common Numbering System', 'View', 0),
  (47, 'Crib', NULL, 0),
  (48, 'Crib', 'Add Crib', 0),
  (49, 'Crib', 'Delete Crib', 0),
  (50, 'Crib', 'Edit Crib', 0),
  (51, 'Crib', 'Edit Site Profile', 0),
  (52, 'Crib', 'View Crib', 0),
  (53, 'Crib/Bin', NULL, 0),
  (54, 'Crib/Bin', 'Add Crib/Bin', 0),
  (55, 'Crib/Bin', 'Cost Information', 0),
  (56, 'Crib/Bin', 'Delete Crib/Bin', 0),
  (57, 'Crib/Bin', 'Edit Crib/Bin', 0),
  (58, 'Crib/Bin', 'Edit Usage Information', 0),
  (59, 'Crib/Bin', 'Order Information', 0),
  (60, 'Crib/Bin', 'Transaction History', 0),
  (61, 'Crib/Bin', 'Usage Information', 0),
  (62, 'Crib/Bin', 'View Crib/Bin', 0),
  (63, 'Cycle Counting', NULL, 0),
  (64, 'Cycle Counting', 'Adjust Bins', 0),
  (65, 'Cycle Counting', 'Count Bins', 0),
  (66, 'Cycle Counting', 'Crib/Bin Configuration', 0),
  (67, 'Cycle Counting', 'Schedule Bins', 0),
  (68, 'Cycle Counting', 'Schedule Options', 0),
  (69, 'Database Utilities', 'Backup Database', 0),
  (70, 'Database Utilities', 'Camera Definitions', 0),
  (71, 'Database Utilities', 'Custom Fields', 0),
  (72, 'Database Utilities', 'Device Routing Table', 0),
  (73, 'Database Utilities', 'Find/Replace', 0),
  (74, 'Database Utilities', 'Password Encryption', 0),
  (75, 'Database Utilities', 'Protected Options', 0),
  (76, 'Database Utilities', 'Report Management', 0),
  (77, 'Database Utilities', 'RFID Definitions', 0),
  (78, 'Database Utilities', 'Schema/Cross-Reference Check', 0),
  (79, 'Database Utilities', 'SQL Script Execution', 0),
  (80, 'Database Utilities', 'Table Auditing Options', 0),
  (81, 'Employee', 'Employee Access', 0),
  (82, 'Employee', 'Labor Rate', 0),
  (83, 'Employee', 'Transaction History', 0),
  (84, 'Employee', 'View Employee', 0),
  (85, 'Gauge', NULL, 0),
  (86, 'Gauge', 'Add Gauge', 0),
  (87, 'Gauge', 'Delete Gauge', 0),
  (88, 'Gauge', 'Edit Alt Scan Code', 0),
  (89, 'Gauge', 'Edit Calibration Schedule', 0),
  (90, 'Gauge', 'Edit Gauge', 0),
  (91, 'Gauge', 'Reassign Item Number', 0),
  (92, 'Gauge', 'Remove From Service', 0),
  (93, 'Gauge', 'Transaction History', 0),
  (94, 'Gauge', 'View Gauge', 0),
  (95, 'Inspected Tool', NULL, 0),
  (96, 'Inspected Tool', 'Edit Alt Scan Code', 0),
  (97, 'Inspected Tool', 'Edit Calibration Schedule', 0),
  (98, 'Inspected Tool', 'Reassign Item Number', 0),
  (99, 'Inspected Tool', 'Remove From Service', 0),
  (100, 'Inspected Tool', 'Transaction History', 0),
  (101, 'Inventory', NULL, 0),
  (102, 'Inventory', 'Add Item', 0),
  (103, 'Inventory', 'Cost Information', 0),
  (104, 'Inventory', 'Delete Item', 0),
  (105, 'Inventory', 'Edit Item', 0),
  (106, 'Inventory', 'Item History', 0),
  (107, 'Inventory', 'Supplier Information', 0),
  (108, 'Inventory', 'Transaction History', 0),
  (109, 'Inventory', 'View Item', 0),
  (110, 'Kit', 'Add Kit Item', 0),
  (111, 'Kit', 'Assemble Kit', 0),
  (112, 'Kit', 'Delete Kit Item', 0),
  (113, 'Kit', 'Edit Kit', 0),
  (114, 'Kit', 'Lock/Unlock Assembly', 0),
  (115, 'Misc', 'Data Warehouse Access', 0),
  (116, 'Misc', 'Define Status Reason Codes', 0),
  (117, 'Misc', 'Event Log', 0),
  (118, 'Misc', 'Item Access', 0),
  (119, 'Misc', 'License/version information', 0),
  (120, 'Misc', 'Local Options', 0),
  (121, 'Misc', 'Options', 0),
  (122, 'Misc', 'Recalculate All Bins', 0),
  (123, 'Misc', 'Security', 0),
  (124, 'Misc', 'Send Fax/EMail', 0),
  (125, 'Misc', 'View Alerts', 0),
  (126, 'Purchasing', 'Approve Purchase Orders', 0),
  (127, 'Purchasing', 'Authorize Requirements', 0),
  (128, 'Purchasing', 'Automatic Purchasing', 0),
  (129, 'Purchasing', 'Create Purchase Orders', 0),
  (130, 'Purchasing', 'Edit Purchase Orders', 0),
  (131, 'Purchasing', 'Inspect Purchased Items', 0),
  (132, 'Purchasing', 'Print Purchase Orders', 0),
  (133, 'Purchasing', 'Receive Inventory', 0),
  (134, 'Purchasing', 'Request a Purchase', 0),
  (135, 'Purchasing', 'Return Purchased Items', 0),
  (136, 'Purchasing', 'Review Requirements', 0),
  (137, 'Purchasing', 'Review Requirements (Add Items)', 0),
  (138, 'Purchasing', 'View Purchase Orders', 0),
  (139, 'Reports', 'Additional Reports', 0),
  (140, 'Reports', 'Analyzer', 0),
  (141, 'Reports', 'Assets', 0),
  (142, 'Reports', 'Bin Labels', 0),
  (143, 'Reports', 'Bin Master', 0),
  (144, 'Reports', 'Common Numbering System', 0),
  (145, 'Reports', 'Employee Master', 0),
  (146, 'Reports', 'Event Log', 0),
  (147, 'Reports', 'Inventory Master', 0),
  (148, 'Reports', 'Items Checked Out', 0),
  (149, 'Reports', 'Items in Rework', 0),
  (150, 'Reports', 'Kits', 0),
  (151, 'Reports', 'Lot Numbers', 0),
  (152, 'Reports', 'Price Expiration', 0),
  (153, 'Reports', 'Receiving', 0),
  (154, 'Reports', 'Red Flag', 0),
  (155, 'Reports', 'Reservation', 0),
  (156, 'Reports', 'Schedule Reports', 0),
  (157, 'Reports', 'Serialized Items', 0),
  (158, 'Reports', 'Supplier Master', 0),
  (159, 'Reports', 'Transactions', 0),
  (160, 'Reports', 'User1', 0),
  (161, 'Reports', 'User2', 0),
  (162, 'Reports', 'User3', 0),
  (163, 'Reports', 'User4', 0),
  (164, 'Reports', 'User5', 0),
  (165, 'Reports', 'User6', 0),
  (166, 'Reports', 'View Scheduled Reports', 0),
  (167, 'Reports', 'Work Order Labor', 0),
  (168, 'Reports', 'Work Order Schedules', 0),
  (169, 'Reports', 'Work Order Tasks', 0),
  (170, 'Reports', 'Work Order Templates', 0),
  (171, 'Reports', 'Work Order Transactions', 0),
  (172, 'Reports', 'Work Orders', 0),
  (173, 'Serial ID Status', NULL, 0),
  (174, 'Serial ID Status', 'Change to Checked In', 0),
  (175, 'Serial ID Status', 'Change to In Calibration', 0),
  (176, 'Supplier', NULL, 0),
  (177, 'Supplier', 'Add Supplier', 0),
  (178, 'Supplier', 'Delete Supplier', 0),
  (179, 'Supplier', 'Edit Supplier', 0),
  (180, 'Supplier', 'Purchasing Info', 0),
  (181, 'Supplier', 'Supplier History', 0),
  (182, 'Supplier', 'View Supplier', 0),
  (183, 'TouchScreen', NULL, 0),
  (184, 'TouchScreen', 'Return All Items', 0),
  (185, 'TouchScreen', 'Setup Mode', 0),
  (186, 'Transaction', NULL, 0),
  (187, 'Transaction', 'Approve Reservations', 0),
  (188, 'Transaction', 'Approve Reservations (self only)', 0),
  (189, 'Transaction', 'Batch Transactions', 0),
  (190, 'Transaction', 'Bulk Issue', 0),
  (191, 'Transaction', 'Certify Gauges', 0),
  (192, 'Transaction', 'Edit Transactions', 0),
  (193, 'Transaction', 'Issue Items', 0),
  (194, 'Transaction', 'Override Time Limits', 0),
  (195, 'Transaction', 'Reissue Items', 0),
  (196, 'Transaction', 'Return Items', 0),
  (197, 'Transaction', 'Return Items from Rework', 0),
  (198, 'Transaction', 'Reverse Issue', 0),
  (199, 'Transaction', 'Rework Items', 0),
  (200, 'Transaction', 'Scrap Items', 0),
  (201, 'Transaction', 'Stock Adjustments', 0),
  (202, 'Transaction', 'View Transactions', 0),
  (203, 'Transfers', NULL, 0),
  (204, 'Transfers', 'Complete Transfers', 0),
  (205, 'Transfers', 'Create Transfers', 0),
  (206, 'Transfers', 'Inter-Site Transfers', 0),
  (207, 'Transfers', 'Print Transfers', 0),
  (208, 'Transfers', 'Stock Satelite', 0),
  (209, 'Transfers', 'Transfer Items', 0),
  (210, 'User1', NULL, 0),
  (211, 'User1', 'Add', 0),
  (212, 'User1', 'Delete', 0),
  (213, 'User1', 'Edit', 0),
  (214, 'User1', 'Transaction History', 0),
  (215, 'User1', 'View', 0),
  (216, 'User2', NULL, 0),
  (217, 'User2', 'Add', 0),
  (218, 'User2', 'Delete', 0),
  (219, 'User2', 'Edit', 0),
  (220, 'User2', 'Transaction History', 0),
  (221, 'User2', 'View', 0),
  (222, 'User3', NULL, 0),
  (223, 'User3', 'Add', 0),
  (224, 'User3', 'Delete', 0),
  (225, 'User3', 'Edit', 0),
  (226, 'User3', 'Transaction History', 0),
  (227, 'User3', 'View', 0),
  (228, 'User4', NULL, 0),
  (229, 'User4', 'Add', 0),
  (230, 'User4', 'Delete', 0),
  (231, 'User4', 'Edit', 0),
  (232, 'User4', 'Transaction History', 0),
  (233, 'User4', 'View', 0),
  (234, 'User5', NULL, 0),
  (235, 'User5', 'Add', 0),
  (236, 'User5', 'Delete', 0),
  (237, 'User5', 'Edit', 0),
  (238, 'User5', 'Transaction History', 0),
  (239, 'User5', 'View', 0),
  (240, 'User6', NULL, 0),
  (241, 'User6', 'Add', 0),
  (242, 'User6', 'Delete', 0),
  (243, 'User6', 'Edit', 0),
  (244, 'User6', 'Transaction History', 0),
  (245, 'User6', 'View', 0),
  (246, 'WO Schedule', NULL, 0),
  (247, 'WO Schedule', 'Add', 0),
  (248, 'WO Schedule', 'Delete', 0),
  (249, 'WO Schedule', 'Edit', 0),
  (250, 'WO Schedule', 'View', 0),
  (251, 'WO Template', NULL, 0),
  (252, 'WO Template', 'Add', 0),
  (253, 'WO Template', 'Delete', 0),
  (254, 'WO Template', 'Edit', 0),
  (255, 'WO Template', 'View', 0),
  (256, 'Work Order', NULL, 0),
  (257, 'Work Order', 'Add', 0),
  (258, 'Work Order', 'Assign', 0),
  (259, 'Work Order', 'Close', 0),
  (260, 'Work Order', 'Defer', 0),
  (261, 'Work Order', 'Delete', 0),
  (262, 'Work Order', 'Edit', 0),
  (263, 'Work Order', 'Labor', 0),
  (264, 'Work Order', 'Location', 0),
  (265, 'Work Order', 'Status', 0),
  (266, 'Work Order', 'View', 0);
-- The rights named from the shipped WOType and SerialStatus rows ("Work Order Type:<type> - Add" and
-- "- Change Status", WO.cs; "Serial ID Status:Change to <status>", ItemSerial.cs; Checked In and In
-- Calibration are above).
INSERT OR IGNORE INTO "FunctionNames" ("FunctionId", "FunctionGrpName", "FunctionName", "FunctionType") VALUES
  (267, 'Work Order Type', NULL, 0),
  (268, 'Work Order Type', 'User - Add', 0),
  (269, 'Work Order Type', 'User - Change Status', 0),
  (270, 'Work Order Type', 'ScheduledMaintenance - Add', 0),
  (271, 'Work Order Type', 'ScheduledMaintenance - Change Status', 0),
  (272, 'Work Order Type', 'ServiceRequest - Add', 0),
  (273, 'Work Order Type', 'ServiceRequest - Change Status', 0),
  (274, 'Work Order Type', 'Manufacturing - Add', 0),
  (275, 'Work Order Type', 'Manufacturing - Change Status', 0),
  (276, 'Work Order Type', 'EmergencyRepair - Add', 0),
  (277, 'Work Order Type', 'EmergencyRepair - Change Status', 0),
  (278, 'Serial ID Status', 'Change to Unassigned', 0),
  (279, 'Serial ID Status', 'Change to Checked Out', 0),
  (280, 'Serial ID Status', 'Change to In Repair', 0),
  (281, 'Serial ID Status', 'Change to Lost', 0),
  (282, 'Serial ID Status', 'Change to Scrapped', 0),
  (283, 'Serial ID Status', 'Change to Inactive', 0),
  (284, 'Serial ID Status', 'Change to Unusable', 0),
  (285, 'Serial ID Status', 'Change to Out Of Service', 0),
  (286, 'Serial ID Status', 'Change to Off Site', 0),
  (287, 'Serial ID Status', 'Change to Assembled', 0),
  (288, 'Serial ID Status', 'Change to Assembly Checkout', 0),
  (289, 'Serial ID Status', 'Change to Available', 0),
  (290, 'Serial ID Status', 'Change to Active', 0),
  (291, 'Serial ID Status', 'Change to Salvaged', 0),
  (292, 'Serial ID Status', 'Change to Missing', 0);
INSERT OR IGNORE INTO "CribType" ("CribType", "Description") VALUES
  (6, 'CribMaster AccuPort'), (7, 'CribMaster AccuCab'), (8, 'CribMaster AccuDrawer'), (9, 'CribMaster MultiStore'),
  (10, 'CribMaster ProStock'), (11, 'CribMaster Weigh Station'), (12, 'CribMaster MultiLock');
INSERT OR IGNORE INTO "ReportSection" ("ReportSectionId", "ReportSectionName") VALUES
  (71, 'Start Page'), (72, 'Request Detail'), (73, 'RFID'), (74, 'Dashboard');
INSERT OR IGNORE INTO "ReportSection" ("ReportSectionId", "ReportSectionName") VALUES
  (3, 'SerialGauge'), (4, 'CYCLE_COUNT'), (5, 'DL_BINLABEL'), (6, 'DL_PARTFINITEM_LABELS'), (7, 'DL_POPRINT'),
  (8, 'FM_RFID_REPORTS'), (9, 'PoPicker'), (10, 'RFIDPrint'), (11, 'RptBinLabel'), (12, 'RptEmployeeCard_Ctrl'),
  (13, 'SerialLabels'), (14, 'ServerXmlFile'), (15, 'RptAddlReports'), (16, 'RptAnalyzer'), (17, 'RptAsset'),
  (18, 'RptBin'), (19, 'RptCheckout'), (20, 'RptCommonNumber'), (21, 'RptEmployee'), (22, 'RptEventLog'),
  (23, 'RptExpiration'), (24, 'RptInventory'), (25, 'RptKit'), (26, 'RptLabor'), (27, 'RptLot'), (28, 'RptPODetail'),
  (29, 'RptPendingOrder'), (30, 'RptReceipts'), (31, 'RptRedFlag'), (32, 'RptRequestDetail'),
  (33, 'RptReservations'), (34, 'RptRework'), (35, 'RptSupplier'), (36, 'RptTask'), (37, 'RptTransaction'),
  (38, 'RptTransfer'), (39, 'RptUser1'), (40, 'RptUser2'), (41, 'RptUser3'), (42, 'RptUser4'), (43, 'RptUser5'),
  (44, 'RptUser6'), (45, 'RptWo'), (46, 'RptWoDef'), (47, 'RptWoSchedule'), (48, 'RptWoTrans');
INSERT OR IGNORE INTO "ReportScheduleInterval" ("ReportScheduleIntervalNo", "IntervalDescription") VALUES
  (15, 'Hourly'), (16, 'Plus 5 Mins'), (17, 'Plus 10 Mins');
INSERT OR IGNORE INTO "LicenseType" ("LicenseType", "Description") VALUES (6, 'Web Client');
INSERT OR IGNORE INTO "TableAudit" ("TableName", "TableAuditType", "TableAuditSchemaID") VALUES
  ('KIT', 1, 0), ('RFID', 1, 0), ('VENDOR', 1, 0);

CREATE TABLE IF NOT EXISTS "Template" (
  "TemplateID" INTEGER PRIMARY KEY AUTOINCREMENT,
  "TemplateName" TEXT,
  "Label1" TEXT,
  "Label2" TEXT,
  "Label3" TEXT,
  "Label4" TEXT,
  "Label5" TEXT,
  "Label6" TEXT,
  "Label7" TEXT,
  "Label8" TEXT,
  "Label9" TEXT,
  "Label10" TEXT,
  "Label11" TEXT,
  "Label12" TEXT,
  "Label13" TEXT,
  "Label14" TEXT,
  "Label15" TEXT,
  "Label16" TEXT,
  "Label17" TEXT,
  "Label18" TEXT
);

CREATE TABLE IF NOT EXISTS "RecoveryBill" (
  "RecoveryBillNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "RecBillNumber" TEXT,
  "RecBillVendorNumber" TEXT,
  "RecBillSiteID" TEXT,
  "RecBillStatusNo" INTEGER,
  "RecBillStatusDate" DATETIME,
  "RecBillCreateDate" DATETIME,
  "RecBillCreatedByID" TEXT,
  "RecBillApproveDate" DATETIME,
  "RecBillApprovedByID" TEXT,
  "RecBillInvoiceDate" DATETIME,
  "RecBillInvoicedByID" TEXT,
  "RecBillStartDate" DATETIME,
  "RecBillEndDate" DATETIME,
  "RecBillComments" TEXT,
  "RecBillDateOption" INTEGER
);

CREATE TABLE IF NOT EXISTS "RecoveryBillDetail" (
  "RecBillDetailNo" INTEGER PRIMARY KEY AUTOINCREMENT,
  "RecoveryBillNo" INTEGER,
  "RecBillTransNo" INTEGER,
  "RecBillItemNumber" TEXT,
  "RecBillCribBin" TEXT,
  "RecoveryQuantity" INTEGER,
  "RecBillPrice" NUMERIC
);

-- supplier lines with their blanket PO (read by VAltVendorWithBlanketPO)
CREATE VIEW IF NOT EXISTS "VAltVendorWithBlanketPO" AS
  SELECT AltVendor."RecNumber", AltVendor."ItemNumber", AltVendor."VendorNumber", AltVendor."Comments", AltVendor."VendorItemNumber", AltVendor."MinOrder", AltVendor."CaseSize", AltVendor."PriceExpiration", AltVendor."Cost", AltVendor."BreakQuantity1", AltVendor."Cost1", AltVendor."BreakQuantity2", AltVendor."Cost2", AltVendor."BreakQuantity3", AltVendor."Cost3", AltVendor."BreakQuantity4", AltVendor."Cost4", AltVendor."BreakQuantity5", AltVendor."Cost5", AltVendor."BreakQuantity6", AltVendor."Cost6", AltVendor."SalesTaxable", AltVendor."AutoPurchase", AltVendor."DistCost", AltVendor."UnitOfMeasure", AltVendor."AllowAsSubstitute", AltVendor."BlanketPONo", BlanketPO."BlanketNumber", BlanketPO."ExpirationDate", BlanketPO."InactiveBlanketPO" AS "BlanketPOInactive"
  FROM AltVendor LEFT JOIN BlanketPO ON BlanketPO."BlanketPONo" = AltVendor."BlanketPONo";

-- RFID tags with their serial, bin, crib, item descriptions and last employee (read by VRFIDSTATUS)
CREATE VIEW IF NOT EXISTS "VRFIDSTATUS" AS
  SELECT RFID."RFIDNo", RFID."RFID", RFID."EmployeeID", COALESCE(RFID."ItemNumber", ItemSerial."ItemNumber") AS "ItemNumber", RFID."SerialID", STATION."Crib", RFID."CribBin", RFID."LastEmployee", RFID."LastCrib", RFID."Status", ItemSerial."CribBin" AS "SerialIDCribBin", ItemSerial."HomeCrib", RFID."LastTransaction", RFID."ReadCount", ItemSerial."Status" AS "SerialStatus", RFID."ParentRFIDNo", INVENTRY."Description1", INVENTRY."Description2", EMPLOYEE."Name" AS "LastEmployeeName"
  FROM RFID LEFT JOIN ItemSerial ON ItemSerial."SerialID" = RFID."SerialID" LEFT JOIN STATION ON STATION."CribBin" = COALESCE(RFID."CribBin", ItemSerial."CribBin") LEFT JOIN INVENTRY ON INVENTRY."ItemNumber" = COALESCE(RFID."ItemNumber", ItemSerial."ItemNumber") LEFT JOIN EMPLOYEE ON EMPLOYEE."ID" = RFID."LastEmployee";

-- the request line statuses (SystemValue type 40, read by VRequestDetailStatus)
CREATE VIEW IF NOT EXISTS "VRequestDetailStatus" AS
  SELECT "SVNumber", "SVName", "SVDescription" FROM SystemValue WHERE "SVType" = 40;

CREATE VIEW IF NOT EXISTS "VItemWithRelatedCribBin" AS
  SELECT ItemRelationship."ItemNumber", INVENTRY."Description1", INVENTRY."Description2", INVENTRY."Price", INVENTRY."AccessCode", INVENTRY."AccessCodeEx", INVENTRY."VendorNumber", INVENTRY."ItemType", INVENTRY."ItemClass", INVENTRY."ReworkedItemNumber", INVENTRY."UPCCode", INVENTRY."Comments", INVENTRY."Serialized", INVENTRY."PriceType", INVENTRY."Manufacturer", INVENTRY."MfrNumber", INVENTRY."DefaultQty", INVENTRY."Restricted", INVENTRY."ItemStatusCode", INVENTRY."TrackLotNumber", INVENTRY."CINo", INVENTRY."ClassNo", INVENTRY."CIRevision", INVENTRY."CINumber", INVENTRY."UseCheckList", INVENTRY."ItemFODControl", INVENTRY."AltVendorNo", INVENTRY."RequiresInspection", INVENTRY."InactiveItem", INVENTRY."IssueUnitOfMeasure", ItemRelationship."ItemRelationshipId", ItemRelationship."RelatedItemNumber", ItemRelationship."RelatedQuantity", ItemRelationship."Precedence", ItemRelationship."RelationshipCode", ItemRelationship."Comments" AS "RelationshipComment", ItemRelationship."SpecialInstructions", ItemRelationship."RelationshipWODefNo", ItemRelationship."RelationshipTypeId", RelationshipType."RelationshipTypeDescription" AS "RelationshipTypeName", RelationshipType."Predefined", RelationshipType."UsageType", STATION."CribBin", STATION."Crib", STATION."BinQuantity", STATION."Quantity", STATION."OnOrder", STATION."Comments" AS "BinComments", STATION."StopOrdering", STATION."BinCapacity", STATION."PendingRework"
  FROM ItemRelationship JOIN INVENTRY ON INVENTRY."ItemNumber" = ItemRelationship."RelatedItemNumber" LEFT JOIN RelationshipType ON RelationshipType."RelationshipTypeNo" = ItemRelationship."RelationshipTypeId" JOIN STATION ON STATION."Item" = ItemRelationship."RelatedItemNumber";

CREATE VIEW IF NOT EXISTS "VCribRelatedItemSummary" AS
  SELECT INVENTRY."Description1", INVENTRY."Description2", INVENTRY."Price", INVENTRY."AccessCode", INVENTRY."AccessCodeEx", INVENTRY."VendorNumber", INVENTRY."ItemType", INVENTRY."ItemClass", INVENTRY."ReworkedItemNumber", INVENTRY."UPCCode", INVENTRY."Comments", INVENTRY."PriceType", INVENTRY."Manufacturer", INVENTRY."MfrNumber", INVENTRY."DefaultQty", INVENTRY."Restricted", INVENTRY."ItemStatusCode", INVENTRY."TrackLotNumber", INVENTRY."CINo", INVENTRY."ClassNo", INVENTRY."CIRevision", INVENTRY."CINumber", INVENTRY."ItemFODControl", INVENTRY."AltVendorNo", INVENTRY."RequiresInspection", INVENTRY."InactiveItem", INVENTRY."IssueUnitOfMeasure", ItemRelationship."ItemRelationshipId", ItemRelationship."RelatedItemNumber", ItemRelationship."ItemNumber", ItemRelationship."RelatedQuantity", Crib."Crib", Crib."Name", SUM(STATION."BinQuantity") AS "SumBinQuantity", SUM(STATION."Quantity") AS "SumQuantity", SUM(STATION."MonthlyUsage") AS "SumMonthlyUsage", SUM(STATION."OnOrder") AS "SumOnOrder", Crib."EnableSiteTransfers", ItemRelationship."RelationshipTypeId", ItemRelationship."RelationshipCode", ItemRelationship."SpecialInstructions", RelationshipType."RelationshipTypeDescription" AS "RelationshipTypeName", RelationshipType."Predefined", RelationshipType."UsageType", ItemRelationship."Precedence"
  FROM ItemRelationship JOIN INVENTRY ON INVENTRY."ItemNumber" = ItemRelationship."RelatedItemNumber" LEFT JOIN RelationshipType ON RelationshipType."RelationshipTypeNo" = ItemRelationship."RelationshipTypeId" JOIN STATION ON STATION."Item" = ItemRelationship."RelatedItemNumber" JOIN Crib ON Crib."Crib" = STATION."Crib"
  GROUP BY ItemRelationship."ItemRelationshipId", Crib."Crib";
