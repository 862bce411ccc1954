using System;

// Enumerations of the data layer, written from the members that their callers use. Values that
// the code stores in a column keep the order of first use; flag sets are bits.
namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// The database keys the entities are registered under (Cfg.RegisterMappingAssembly).
    /// </summary>
    public enum SchemaCategory
    {
        Base = 0,
        CNS = 1,
        WH = 2,
        Pending = 3,
        WebDshBrd = 4,
        WebDshBrdExt = 5,
        // New value.
        Crib = 6,
        // New values.
        IndustryPro = 7,
    }

    public enum ItemTypes : short
    {
        Expendable = 0,
        Durable = 1,
        Reworkable = 2,
        Gauge = 3,
        Kit = 4,
        // Foreign-object-damage items; new value.
        descr = 5,
        // Items that are not returned offline; new value.
        Discrete = 6,
        CONSUMPTION = Expendable,
        DurableGoodsType = Durable,
        Rework = Reworkable,
        GaugeType = Gauge,
        KitAssembly = Kit,
        Assemblies = Kit,
        // New values: serialized tools and inspected tool gauges.
        TOOL = 7,
        InspectedToolGauge = 8,
        // New values.
        Piece = 9,
        Repairable_Pending = 10,
        Service = 11,
        Assembly = Kit,
    }

    public enum GaugeStatuses
    {
        Unassigned = 0,
        CheckedIn = 1,
        CheckedOut = 2,
        InCalibration = 3,
        InRepair = 4,
        Lost = 5,
        Scrapped = 6,
        Inactive = 7,
        Unusable = 8,
        OutOfService = 9,
        OffSite = 10,
        Assembled = 11,
        AssemblyCheckout = 12,
        // A serial in its bin: the code names it Available where it issues and CheckedIn where it puts a serial into a bin.
        Available = CheckedIn,
        Active = 14,
        Salvaged = 15,
        Missing = 16,
        Repair = InRepair,
        ACTIVE = Active,
        // The inactive gauge that a crib may still issue (AllowIssueInactiveGauge).
        INVENTORY = Inactive,
        InAssembly = Assembled,
        InCheckOut = AssemblyCheckout,
        Issued = CheckedOut,
        Offsite = OffSite,
        Scrap = Scrapped,
        InCrib = CheckedIn,
        CHECKEDOUT = CheckedOut,
        Outstanding = CheckedOut,
        // New values.
        OutForRepair = 17,
        TraceMade = 18,
        Ordered = 19,
        InTransit = 20,
        // Checked in as part of a kit; calibrated with no expiry (handheld server).
        KitCheckIn = 21,
        CalNonexpiring = 22,
        eScrapped = Scrapped,
        Returned = CheckedIn,
        InStock = CheckedIn,
        Calibration = InCalibration,
        cmGAUGE_AVAILABLE = Available,
        Onloan = CheckedOut,
        // No status; never stored.
        NotSet = -1,
        // New value: available in a crib bin.
        CribBin = 23,
        // New values.
        InService = 24,
        Disposed = 25,
        Disassembled = 26,
        Damaged = 27,
        Inventory = INVENTORY,
        // New value.
        Reserved = 28,
    }

    [Flags]
    public enum SerialStatusTransitionFlags
    {
        Null = 0,
        Serial = 0x1,
        Gauge = 0x2,
        Remove = 0x4,
        StartClock = 0x8,
        StopClock = 0x10,
        Privileged = 0x20,
        BinRequired = 0x40,
        CheckCalibration = 0x80,
        RetainParent = 0x100,
        ExcludeIfParent = 0x200,
        ReplenishParent = 0x400,
        RetainEmployee = 0x800,
        ParentRequired = 0x1000,
        NoBinChange = 0x2000,
        FillFormData = 0x4000,
        AllowStatusOverride = 0x8000,
        Internal = 0x10000,
        ForceTransfer = 0x20000,
        ForceHistory = 0x40000,
        NoConfirm = 0x80000,
        BIN_CLEAR = 0x100000,
        BIN_REQUIRED = 0x200000,
        BIN_LOCKOUT = 0x400000,
    }

    /// <summary>
    /// The PO status numbers, in the order of POStatusTransition.NullPOStatusTrans (indexed by
    /// status); 5 is Approved, as Print Approved POs selects.
    /// </summary>
    public enum POStatuses
    {
        Ordered = 0,
        Closed = 1,
        Partial = 2,
        Requested = 3,
        Quote = 4,
        Approved = 5,
        Rejected = 6,
        Error = 7,
        Requisition = Requested,
        RequisitionForQuote = Quote,
    }

    [Flags]
    public enum POStatusTransitionFlags
    {
        NONE = 0,
        RECALC_OPEN = 0x1,
        CHECKAPPROVALLIMIT = 0x2,
        RECEIPTS_NONE = 0x4,
        RECEIPTS_PARTIAL = 0x8,
    }

    public enum CribTypes
    {
        Standard = 0,
        ProLock = 1,
        ModuLock = 2,
        CabLock = 3,
        AMSToolbox = 4,
        Hybrid = 5,
        MagLockOne = 6,
        MultiStoreEL = 7,
        ToolCube = 8,
        FlexSense = 9,
        IssueReceiveStocker = 10,
        RFIDKiosk = 11,
        PointOfUse = 12,
        eDrawerGen2 = 13,
        RFIDKanban = 14,
        FreeStock = 15,
        WalkInWeighStation = 16,
        ExpressToolbox = 17,
        eCab = 18,
        DevLock = 19,
        FlipTop = 20,
        ProLockScales = 21,
    }

    public enum PriceTypes
    {
        Fixed = 0,
        AverageCost = 1,
        FIFO = 2,
        CostRatio = 3,
        Surcharge = 4,
    }

    [Flags]
    public enum PriceFlags
    {
        fItem = 0x1,
    }

    public enum PrintJobType
    {
        PJT_PrintAReport = 1,
        PJT_PrintOneReport = 2,
        PJT_PrintOnePO = 3,
    }

    public enum OrderType
    {
        None = 0,
        All = 1,
        Cost = 2,
        Oldest = 3,
        Fewest = 4,
        Proximity = 5,
    }

    public enum AreaOption
    {
        CribOnly = 0,
        Area = 1,
        CribThenArea = 2,
    }

    public enum CribVendorOptions
    {
        Any = 0,
        HasNoVendor = 1,
        Consignment = 2,
    }

    public enum CribOrderTypes
    {
        NormalOrdering = 0,
    }

    public enum RFIDTransType
    {
        Issue = 1,
        ISSUE = Issue,
        Return = 2,
        Batch = 3,
        // New values, in the order the kiosk names them.
        Enter = 4,
        ReturnFod = 5,
        ReturnUnusable = 6,
        TakeAfterIssue = 7,
        ReturnUsable = Return,
    }

    /// <summary>
    /// Where a return may go when the device scans another bin (Options/ReturnToAltLocationOption):
    /// a bin of the same area, also a new bin created there, or no alternate bin.
    /// </summary>
    public enum ReturnToAltLocationOption
    {
        Area = 0,
        AreaAllowingCreate = 1,
        NotAllowed = 2,
    }

    /// <summary>The step a check list belongs to (CheckList.CheckListProcess).</summary>
    public enum CheckListStages
    {
        OnIssue = 0,
        OnReturn = 1,
        OnReceive = 2,
    }

    public enum TransferStatuses
    {
        Initiated = 0,
        Unsatisfied = 1,
        Complete = 2,
        // An open request, not yet on its way (stored TransferStatus 0).
        Pending = Initiated,
    }

    public enum WOTypes
    {
        User = 0,
        ScheduledMaintenance = 1,
        ServiceRequest = 2,
        Manufacturing = 3,
        EmergencyRepair = 4,
    }

    public enum RFIDStatus
    {
        Unassigned = 0,
        Stock = 1,
        Issued = 2,
        Returned = 3,
        InUse = 4,
        Any = 99,
        RFID_STOCKED = Stock,
        RFID_PICKED = Issued,
    }

    public enum BatchStatusCode
    {
        Pending = 0,
        Completed = 1,
    }

    public enum OrderMethodType
    {
        None = 0,
    }

    public enum EdiFormatType
    {
        None = 0,
    }
}

namespace ValviVik.CribMaster.Data
{
    public enum valueGenTypes : byte
    {
        None = 0,
    }

    public enum WODefSchedulePriority
    {
        Normal = 0,
    }

    public enum SerializableItemTypes : short
    {
        Durable = 1,
        Reworkable = 2,
        Gauge = 3,
    }
}

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// Importance of an event log row (EventLog.EventLogType).
    /// </summary>
    public enum EventLogTypes : byte
    {
        Information = 0,
        Low = 1,
        Medium = 2,
        High = 3,
        Deletes = 4,
        DATADICTIONARY = 5,
        Warning = 6,
        Error = 7,
        Important = 8,
        Update = 9,
        SupervisorOverrideAccepted = 10,
        Hardware = 11,
        SAFETY = 12,
        Informational = Information,
        INFORMATION = Information,
        ERROR = Error,
        Info = Information,
        Event = Information,
        // New values.
        General = 13,
        Start_Stop = 14,
        Trace = 15,
        Transaction = 16,
        ToolScan = 17,
        // the agent's names (Agent_Logging, DailyAgentTask purges)
        Deletion = Deletes,
        Debug = Trace,
        Connect = 18,
        ExceptionLog = 19,
        Success = 20,
        EventLogging = 21,
    }
}

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// Who is checked for foreign-object damage before an issue (Crib.CribFODOption).
    /// </summary>
    public enum CribFODOptions : byte
    {
        Disable = 0,
        Item = 1,
        Employee = 2,
        ItemAndEmployee = 3,
        All = 4,
    }

    public enum AssetTypes
    {
        Tool = 8,
    }

    public enum ReceiveAsReworkOptions
    {
        OnePart = 0,
    }

    public enum CertifiedSystemOptions
    {
        None = 0,
        Normal = 1,
    }

    /// <summary>
    /// The table a linked file or note belongs to (LinkedFiles.TableType).
    /// </summary>
    public enum TableTypes
    {
        ITEMSERIAL = 2,
    }

    public enum NotesTableTypes
    {
        ttWO = 13,
        ttWODef = 14,
    }

    public enum SearchTables
    {
        Inventory = 0,
    }

    /// <summary>
    /// The kind of location a bin search may return.
    /// </summary>
    public enum LocationType
    {
        DefaultUsage = 0,
        TemporaryLocation = 2,
    }

    /// <summary>
    /// The reach of a permission an employee is granted (EMPLOYEE.AddExtPermission).
    /// </summary>
    public enum ExtSecurityType
    {
        Full = 0,
    }

    /// <summary>
    /// The cribs an employee's security group membership (EmployeeSecurity.ScopeType) applies to:
    /// the primary crib (0, or none stored) or the other cribs (1).
    /// </summary>
    public enum SecurityScope
    {
        Primary = 0,
        Secondary = 1
    }

    /// <summary>
    /// The certification interval type a usage reading counts toward (Gauge.IntervalTypes).
    /// </summary>
    public enum CertIntervalTypeOptions
    {
        Usage = Gauge.IntervalTypes.TimesUsed,
    }

    /// <summary>
    /// Kinds of Events row (Events.EventType).
    /// </summary>
    public enum EventTypes
    {
        StockOut = 1,
    }

    public enum SiteAccessType
    {
        NoAccess = 0,
        ReadOnly = 1,
        FullAccess = 2,
    }

    /// <summary>
    /// Referential-integrity rules of the common numbering system: rows that reference a common
    /// item block its deletion (Block_All) or the change of its key (Block_Update).
    /// </summary>
    public static class CMDALRules
    {
        public const Csla.WORMapper.Util.IntegrityRule Block_All = Csla.WORMapper.Util.IntegrityRule.Restrict;
        public const Csla.WORMapper.Util.IntegrityRule Block_Update = Csla.WORMapper.Util.IntegrityRule.Restrict;
    }

    public enum IncreaseOption : short
    {
        None = 0,
        Bin = 1,
    }

    /// <summary>
    /// The source of a binary image row (BinaryImage.ImageSourceType).
    /// </summary>
    public enum ImageSource
    {
        Inventory = 1,
    }

    public enum WWImageSourceTypes
    {
        ImageSourceMPN = 1,
    }

    /// <summary>
    /// PriceType.PriceTypeMember values.
    /// </summary>
    public enum PriceTypeID : short
    {
        Fixed = 0,
        AverageCost = 1,
        FIFO = 2,
    }
}

namespace ValviVik.CribMaster.Data.Util
{
    using System;

    /// <summary>
    /// What the agent recomputes for a bin in a delayed bin update (ProcessAgentJob.UpdateBinRecord).
    /// </summary>
    [Flags]
    public enum DelayedUpdateFlags
    {
        None = 0,
        ComputeOrderNeed = 0x1,
        ResetPlantQuantity = 0x2,
        UpdateNewStockOf = 0x4,
        RebuildLeadTime = 0x8,
        ComputeOnOrderForRList = 0x10,
        UpdateAutoAdd = 0x20,
        DoNotSubtract = 0x40,
        DoNotUpdatePrimary = 0x80,
        AutoScrap = 0x100,
        NeedDateLastIssue = 0x200,
        NumberUsedInNeed = 0x400,
        ForceOrderReset = 0x800,
        OrderNowReset = 0x1000,
        ReworkMaterialUpdate = 0x2000,
    }
}

namespace ValviVik.CribMaster.Data.Ranger
{
    /// <summary>The key type of a Ranger check list: string keys are quoted in the selection, others are written bare.</summary>
    public enum enumListKeyType
    {
        ktString = 0,
        ktEnum = 1,
        Integer = 2,
        String = ktString,
    }

    public enum enumKVUse
    {
        None = 0,
        Value = 1,
    }
}

namespace ValviVik.CribMaster.Data
{
    // Names the agent uses in its SQL filters and purges (DailyAgentTask). The numbers are this
    // build's own, each kept to the scale of the column it is compared with.

    /// <summary>PO status numbers (POSTATUSNO, see POStatuses) and reservation-detail status.</summary>
    public enum OrderStatus
    {
        Open = POStatuses.Ordered,
        Partial = POStatuses.Partial,
        Received = POStatuses.Closed,
        Closed = POStatuses.Closed,
        Shipped = 8,
    }

    /// <summary>LoginHistory.LoginEventType: the lower the code, the more it matters to keep.</summary>
    public enum LoginEventType
    {
        Success = 0,
        Failed = 1,
        Logout = 2,
        PasswordChange = 3,
    }

    /// <summary>CribStatistics.StatisticsType.</summary>
    public enum StatisticsKeyCode
    {
        AverageInventory = 1,
    }

    /// <summary>Kinds of image rows the agent purges (BinaryImage.ImageSourceType).</summary>
    public enum ImageSourceType
    {
        QualityControl = BinaryImage.ImageSourceTypes.CameraImage,
    }

    /// <summary>STATION.BinType values by the agent's names.</summary>
    public enum BinType
    {
        TemporaryBin = STATION.BinTypes.Temporary,
    }

    /// <summary>INVENTRY.AutoScrapOption: checkouts the agent scraps by itself, at once or once overdue.</summary>
    public enum AutoScrapOption
    {
        None = 0,
        Now = 1,
        Overdue = 2,
    }

    /// <summary>What an agent bin-edit job (AutoBinDelete) is asked to do.</summary>
    [Flags]
    public enum EditRequestFlags
    {
        None = 0,
        AutoDelete = 0x1,
    }

    /// <summary>Enumerations of settings values, grouped by the setting.</summary>
    public static class DataEnums
    {
        /// <summary>
        /// The Purchasing/AutoPurchase setting: 0 off (1 and 2, the marked orders or all, are read
        /// as numbers); by crib is a new value.
        /// </summary>
        public enum AutoPurchaseMode
        {
            AutoPurchaseOff = 0,
            ByCrib = 3,
        }
    }
}
