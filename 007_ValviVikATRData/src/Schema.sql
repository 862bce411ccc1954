-- Schema of the kiosk's local SQLite database: one table per entity of Mapping.config, named after
-- its type, columns in the mapping's order (SQLiteBulkInserter inserts by position).

CREATE TABLE IF NOT EXISTS [AtrLiteTrans] (
  [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [EmployeeID] nvarchar(50),
  [Mode] tinyint,
  [User1] nvarchar(50),
  [User2] nvarchar(50),
  [User3] nvarchar(50),
  [User4] nvarchar(50),
  [User5] nvarchar(50),
  [User6] nvarchar(50),
  [TransTime] datetime,
  [RFIDNo] int,
  [UpdateStatus] tinyint,
  [Stale] tinyint,
  [CribBin] nvarchar(50),
  [Item] nvarchar(50),
  [Quantity] int,
  [TypeDescription] nvarchar(255),
  [SerialID] nvarchar(50),
  [WONo] int,
  [OtherRfidNo] int,
  [Message] nvarchar(255),
  [LotNo] int,
  [IssuedTo] nvarchar(50),
  [TransReasonCode] nvarchar(50),
  [StatusReasonCode] nvarchar(50),
  [CCUserNo] int,
  [ConfirmationNumber] nvarchar(50),
  [ApprovalStatus] tinyint,
  [AuthReferenceCode] nvarchar(50),
  [ReservationDetailNo] int
);

CREATE TABLE IF NOT EXISTS [BinaryImage] (
  [BinaryImageNo] INTEGER PRIMARY KEY AUTOINCREMENT,
  [ImageSourceType] int,
  [RetentionType] tinyint,
  [ImageSize] int,
  [FileName] nvarchar(255),
  [FileExt] nvarchar(50),
  [ImageDescription] nvarchar(255),
  [DateCreated] datetime,
  [ImageData] blob,
  [ImageDateCRC] int,
  [EmployeeID] nvarchar(50)
);

CREATE TABLE IF NOT EXISTS [CCBatchTrans] (
  [CCBatchTransNo] INTEGER PRIMARY KEY AUTOINCREMENT,
  [CCUserNo] int,
  [ATRLiteTransID] int,
  [TotalPrice] decimal(19,4),
  [ItemNumber] nvarchar(50),
  [ItemDescription] nvarchar(50),
  [ReceiptEmailAddress] nvarchar(50)
);

CREATE TABLE IF NOT EXISTS [CCUser] (
  [CCUserNo] INTEGER PRIMARY KEY AUTOINCREMENT,
  [Token] nvarchar(255),
  [CCName] nvarchar(50),
  [CCNumber] nvarchar(50),
  [CCExp] datetime,
  [CCEmailAddress] nvarchar(50),
  [CCCardType] nvarchar(50)
);

CREATE TABLE IF NOT EXISTS [CHECKOUT] (
  [CheckOutNo] INTEGER PRIMARY KEY AUTOINCREMENT,
  [Id] int,
  [Employee] nvarchar(50),
  [Item] nvarchar(50),
  [Quantity] smallint,
  [CribBin] nvarchar(50),
  [SerialID] nvarchar(50),
  [User1] nvarchar(50),
  [User3] nvarchar(50),
  [User4] nvarchar(50),
  [Cost] decimal(19,4),
  [User5] nvarchar(50),
  [DateIssued] datetime,
  [User2] nvarchar(50),
  [User6] nvarchar(50),
  [Consignment] int,
  [DATEDUE] datetime,
  [LotNo] int,
  [CheckoutFODControl] tinyint,
  [CheckOutRFIDNo] int,
  [ATRLiteTransId] int
);

CREATE TABLE IF NOT EXISTS [Crib] (
  [Crib] smallint NOT NULL,
  [CribFODOption] tinyint,
  [RequireWOForIssue] bit,
  [CribType] int,
  [DeviceCrib] int,
  [User1] int,
  [User2] int,
  PRIMARY KEY ([Crib])
);

CREATE TABLE IF NOT EXISTS [Employee] (
  [Id] nvarchar(50) NOT NULL,
  [Name] nvarchar(255),
  [User1] nvarchar(50),
  [User2] nvarchar(50),
  [User3] nvarchar(50),
  [User4] nvarchar(50),
  [User5] nvarchar(50),
  [User6] nvarchar(50),
  [EmployeePassword] nvarchar(50),
  [BadgeNumber] nvarchar(50),
  [EmployeeFODControl] tinyint,
  [AllowOptions] tinyint,
  [AccessCode] nvarchar(50),
  [AccessCodeEx] nvarchar(50),
  [EmployeeLocalID] nvarchar(50),
  [EmployeeSiteID] nvarchar(50),
  [DefaultLocale] nvarchar(50),
  [LoginDisabled] bit,
  [EmployeeEMailAddress] nvarchar(50),
  [PasswordExpiration] datetime,
  [EmployeeInactive] tinyint,
  [Supervisor] nvarchar(50),
  [UpdateStatus] tinyint,
  [EmployeeAccessLevel] tinyint,
  [FingerPrintTemplate] blob,
  PRIMARY KEY ([Id])
);

CREATE TABLE IF NOT EXISTS [EmployeeCrib] (
  [EmployeeID] nvarchar(50) NOT NULL,
  [Crib] int NOT NULL,
  PRIMARY KEY ([EmployeeID], [Crib])
);

CREATE TABLE IF NOT EXISTS [EventLog] (
  [EventLogNo] INTEGER PRIMARY KEY AUTOINCREMENT,
  [EventLogDate] datetime,
  [EventLogType] tinyint,
  [EventLogMessage] nvarchar(255),
  [EventLogComputerName] nvarchar(50),
  [EventLogKey] nvarchar(50),
  [EventLogProgramName] nvarchar(50),
  [EventLogAction] nvarchar(50),
  [EventLogUserID] nvarchar(50)
);

CREATE TABLE IF NOT EXISTS [Inventry] (
  [ItemNumber] nvarchar(50) NOT NULL,
  [Description1] nvarchar(255),
  [Description2] nvarchar(255),
  [ItemType] tinyint,
  [Serialized] tinyint,
  [ItemFODControl] tinyint,
  [DefaultQty] int,
  [Comments] nvarchar(255),
  [AccessCode] nvarchar(50),
  [AccessCodeEx] nvarchar(50),
  [ItemClass] nvarchar(50),
  [ReworkedItemNumber] nvarchar(50),
  [AltDescription] nvarchar(255),
  [TrackLotNumber] bit,
  [Manufacturer] nvarchar(50),
  [MfrNumber] nvarchar(50),
  [UPCCode] nvarchar(50),
  [IssueUnitOfMeasure] nvarchar(50),
  [UseCheckList] tinyint,
  [AltLanguage1] nvarchar(255),
  [AltLanguage2] nvarchar(255),
  [AltLanguage3] nvarchar(255),
  [AltLanguage4] nvarchar(255),
  [ItemClassDescription] nvarchar(50),
  [DelayedIssueInterval] int,
  PRIMARY KEY ([ItemNumber])
);

CREATE TABLE IF NOT EXISTS [Keyword] (
  [KeywordNo] int NOT NULL,
  [ObjectType] int,
  [KeywordValue] nvarchar(255),
  PRIMARY KEY ([KeywordNo])
);

CREATE TABLE IF NOT EXISTS [Kit] (
  [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [KitNumber] nvarchar(50),
  [KitDescription] nvarchar(255),
  [ItemNumber] nvarchar(50),
  [Quantity] int
);

CREATE TABLE IF NOT EXISTS [LinkedFiles] (
  [Id] int NOT NULL,
  [KeyName] nvarchar(50),
  [FileName] nvarchar(255),
  [TableType] int,
  PRIMARY KEY ([Id])
);

CREATE TABLE IF NOT EXISTS [LinkedKeyword] (
  [LinkedKeywordNo] int NOT NULL,
  [KeywordNo] int,
  [KeyName] nvarchar(50),
  PRIMARY KEY ([LinkedKeywordNo])
);

CREATE TABLE IF NOT EXISTS [LocalLotNumber] (
  [LotNo] int NOT NULL,
  [LotItemNumber] nvarchar(50),
  [LotNumber] nvarchar(50),
  [LotExpirationDate] datetime,
  [LotInactive] bit,
  PRIMARY KEY ([LotNo])
);

CREATE TABLE IF NOT EXISTS [LocalRFID] (
  [LocalRFIDNo] INTEGER PRIMARY KEY AUTOINCREMENT,
  [RFIDNo] int,
  [RFID] nvarchar(50),
  [EmployeeID] nvarchar(50),
  [ItemNumber] nvarchar(50),
  [SerialID] nvarchar(50),
  [LotNo] int,
  [CribBin] nvarchar(50),
  [LastEmployee] nvarchar(50),
  [LastTransaction] datetime,
  [LastCrib] int,
  [Status] smallint,
  [ReadCount] int,
  [LastStatusChange] datetime,
  [UpdateStatus] tinyint,
  [AssignedCrib] int,
  [SerialIdCribBin] nvarchar(50),
  [SerialStatus] int
);

CREATE TABLE IF NOT EXISTS [LocalSerial] (
  [SerialID] nvarchar(50) NOT NULL,
  [ItemNumber] nvarchar(50),
  [CribBin] nvarchar(50),
  [Sequence] smallint,
  [SerialNumber] nvarchar(50),
  [Status] int,
  [Comments] nvarchar(255),
  [StatusDate] datetime,
  [ExpirationDate] datetime,
  [DateLastCount] datetime,
  [SerialIDEmployee] nvarchar(50),
  [AltScanCode] nvarchar(50),
  [DateLastIssue] datetime,
  [NextCertifyDate] datetime,
  [TransType] smallint,
  PRIMARY KEY ([SerialID])
);

CREATE TABLE IF NOT EXISTS [LocalSettings] (
  [KeyName] nvarchar(50) NOT NULL,
  [Int] int,
  [String] nvarchar(255),
  PRIMARY KEY ([KeyName])
);

CREATE TABLE IF NOT EXISTS [LoginHistory] (
  [LoginHistoryNo] INTEGER PRIMARY KEY AUTOINCREMENT,
  [EmployeeID] nvarchar(50),
  [LoginDate] datetime,
  [UpdateStatus] tinyint
);

CREATE TABLE IF NOT EXISTS [ToolBagDetail] (
  [ToolBagDetailNo] int NOT NULL,
  [ToolBagNo] int,
  [ItemNumber] nvarchar(50),
  [Quantity] smallint,
  PRIMARY KEY ([ToolBagDetailNo])
);

CREATE TABLE IF NOT EXISTS [TransReason] (
  [TransReasonCode] nvarchar(50) NOT NULL,
  [TransReasonDescription] nvarchar(255),
  PRIMARY KEY ([TransReasonCode])
);

CREATE TABLE IF NOT EXISTS [User1] (
  [Id] nvarchar(50) NOT NULL,
  [Name] nvarchar(255),
  [UserLocalID] nvarchar(50),
  [UserSiteID] nvarchar(50),
  PRIMARY KEY ([Id])
);

CREATE TABLE IF NOT EXISTS [User2] (
  [Id] nvarchar(50) NOT NULL,
  [Name] nvarchar(255),
  [UserLocalID] nvarchar(50),
  [UserSiteID] nvarchar(50),
  PRIMARY KEY ([Id])
);

CREATE TABLE IF NOT EXISTS [User3] (
  [Id] nvarchar(50) NOT NULL,
  [Name] nvarchar(255),
  [UserLocalID] nvarchar(50),
  [UserSiteID] nvarchar(50),
  PRIMARY KEY ([Id])
);

CREATE TABLE IF NOT EXISTS [User4] (
  [Id] nvarchar(50) NOT NULL,
  [Name] nvarchar(255),
  [UserLocalID] nvarchar(50),
  [UserSiteID] nvarchar(50),
  PRIMARY KEY ([Id])
);

CREATE TABLE IF NOT EXISTS [User5] (
  [Id] nvarchar(50) NOT NULL,
  [Name] nvarchar(255),
  [UserLocalID] nvarchar(50),
  [UserSiteID] nvarchar(50),
  PRIMARY KEY ([Id])
);

CREATE TABLE IF NOT EXISTS [User6] (
  [Id] nvarchar(50) NOT NULL,
  [Name] nvarchar(255),
  [UserLocalID] nvarchar(50),
  [UserSiteID] nvarchar(50),
  PRIMARY KEY ([Id])
);

CREATE TABLE IF NOT EXISTS [OptionChange] (
  [OptionChangeNo] INTEGER PRIMARY KEY AUTOINCREMENT,
  [KeyName] nvarchar(50),
  [Crib] int
);

CREATE TABLE IF NOT EXISTS [STATION] (
  [CribBin] nvarchar(50) NOT NULL,
  [Item] nvarchar(50),
  [BinQuantity] int,
  [BinCapacity] int,
  [OverrideDefaultQty] int,
  [Consignment] int,
  [BinType] tinyint,
  [StorageSpace] smallint,
  [PrimaryCribBin] nvarchar(50),
  [StopIssue] bit,
  [Crib] int,
  [Comments] nvarchar(255),
  [DateLastReceipt] datetime,
  [UnitWeight] decimal(19,4),
  [LastTransWeight] decimal(19,4),
  [StationLotNo] int,
  [EffectiveOrderPoint] int,
  [IssuePrice] decimal(19,4),
  [ScaleOffset] decimal(19,4),
  [AltBinDescription] nvarchar(50),
  [DelayedIssueInterval] int,
  PRIMARY KEY ([CribBin])
);

CREATE TABLE IF NOT EXISTS [ToolBag] (
  [ToolBagNo] int NOT NULL,
  [EmployeeID] nvarchar(50),
  [SiteID] nvarchar(50),
  [Name] nvarchar(255),
  [User1] nvarchar(50),
  [User2] nvarchar(50),
  [User3] nvarchar(50),
  [User4] nvarchar(50),
  [User5] nvarchar(50),
  [User6] nvarchar(50),
  PRIMARY KEY ([ToolBagNo])
);
