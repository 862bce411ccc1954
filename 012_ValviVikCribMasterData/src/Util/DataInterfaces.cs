/*
 * Declares the contracts that data-layer entities and helpers share: property interfaces,
 * member-less marker interfaces that types take on as traits, a factory delegate, the
 * ProcessingCodes enum and a few constant groups. Two pieces hold logic. AverageCostComputers
 * folds newly added units into a bin's running average cost. BypassRequiredReferences keeps a
 * per-thread list of types whose deletes skip required-reference checks; a type is added on
 * construction and removed on Dispose, so a using block limits the bypass to the current thread.
 * Beyond that per-thread list, the types here share no state.
 */
using System;
using System.Collections.Generic;
using Csla.Core;
using Csla.WORMapper;

// Interfaces of the data layer, written from the members that their implementers and callers use.
namespace ValviVik.CribMaster.Data.Util
{
    public interface IActiveRecord
    {
        bool IsActiveRecord { get; }
    }

    public interface IPrimaryDescription
    {
        string PrimaryDescription { get; }
    }

    /// <summary>
    /// The flag and the cache are separate members, so a caller can test IsCacheLoaded before it
    /// reads UserTableDataCache.
    /// </summary>
    public interface IUserTableDataCache
    {
        bool IsCacheLoaded { get; }
        UserTableDataCache UserTableDataCache { get; }
    }

    public interface ILinkedFiles
    {
        Csla.WORMapper.WORMapperBusinessListBase<LinkedFiles> LinkedFilesList { get; }
    }

    /// <summary>
    /// CreateLinkedAsset hands back an Asset, while InitializeLinkedAsset takes a candidate Asset
    /// to work on. The contract therefore covers both making the asset and being given one.
    /// </summary>
    public interface ILinkToAsset
    {
        string AssetID { get; }
        int? AssetNo { get; }
        bool EnablePreventiveMaintenance { get; set; }
        Asset AssetObject { get; set; }
        bool UnlinkPending { get; set; }
        Asset CreateLinkedAsset();
        void InitializeLinkedAsset(Asset candidate);
    }

    /// <summary>
    /// The context value comes from a method rather than a property, so an implementer may look it
    /// up on each call.
    /// </summary>
    public interface ICribContext
    {
        int GetCrib();
    }

    public interface ISiteIDContext
    {
        string GetSiteID();
    }

    /// <summary>
    /// All members are nullable except the string VendorItemNumber, so an absent value reads as
    /// null, not zero. The numbered members come as six BreakQuantity ints and six Cost decimals.
    /// </summary>
    public interface IAltVendorData
    {
        Nullable<decimal> Cost { get; }
        int? BreakQuantity1 { get; }
        int? BreakQuantity2 { get; }
        int? BreakQuantity3 { get; }
        int? BreakQuantity4 { get; }
        int? BreakQuantity5 { get; }
        int? BreakQuantity6 { get; }
        decimal? Cost1 { get; }
        decimal? Cost2 { get; }
        decimal? Cost3 { get; }
        decimal? Cost4 { get; }
        decimal? Cost5 { get; }
        decimal? Cost6 { get; }
        int? CaseSize { get; }
        int? MinOrder { get; }
        short? SalesTaxable { get; }
        short? AutoPurchase { get; }
        string VendorItemNumber { get; }
        decimal? DistCost { get; }
        DateTime? PriceExpiration { get; }
    }

    public interface IUserTableContext
    {
        UserTableInfo.context UserTableContext { get; }
    }

    /// <summary>
    /// Has no members: a type takes on this trait by implementing it, and code tests for it with an
    /// is check.
    /// </summary>
    public interface IAcceptRfidAssignment
    {
    }

    public interface IExtendedDescription
    {
    }
}

namespace ValviVik.CribMaster.Data
{
    using ValviVik.CribMaster.Data.Util;

    /// <summary>
    /// Marks an entity whose table carries user-defined fields.
    /// </summary>
    public interface ISupportCustomFields
    {
    }

    /// <summary>
    /// Limit and Days are nullable ints, so an implementer can hold no value for either, which is
    /// distinct from 0.
    /// </summary>
    public interface IItemLimit : Csla.WORMapper.Util.IDeferredDelete
    {
        string CraftCode { get; }
        int ItemLimitNo { get; }
        int? Limit { get; set; }
        int? Days { get; set; }
        bool HaveData { get; }
        bool ItemLimitOption { get; set; }
        WORMapperBusinessListBase<EmployeeCraft> EmployeeCraftList { get; }
    }

    /// <summary>
    /// GetLimitList returns an IEnumerable, so callers can only enumerate it. AddLimit, which takes
    /// a craft code and returns an IItemLimit, and ResetLimitList are the contract's only ways to
    /// change the list.
    /// </summary>
    public interface IItemLimitParent
    {
        bool IsGroup { get; }
        IEnumerable<IItemLimit> GetLimitList();
        IItemLimit AddLimit(string CraftCode);
        void ResetLimitList();
    }

    public interface IUserValuePrefix
    {
        string UserValuePrefix { get; }
    }

    public interface IBatchId
    {
        int? BatchId { get; set; }
    }

    public interface ISettingsTemplate
    {
        int? SettingsTemplateNo { get; set; }
        void AttachOption(ATRSettings value);
        ValviVik.CribMaster.Data.Options.OptionValueList OptionValueList { get; }
    }

    public interface IPODeliveryInfo
    {
        OrderMethodType OrderMethod { get; }
        EdiFormatType EDIFormatType { get; }
        string EdiPhone { get; }
    }

    public interface IXRefUsage
    {
        string CribBin { get; }
    }

    /// <summary>
    /// Reads and writes any property through its CSLA IPropertyInfo descriptor, boxed as object. A
    /// caller can work on properties without knowing the concrete type, but it casts the value it
    /// reads.
    /// </summary>
    public interface IManagedProperty
    {
        object GetProperty(IPropertyInfo propertyInfo);
        void SetProperty(IPropertyInfo propertyInfo, object value);
    }

    public interface ILocalID
    {
        string LocalOrGlobalID { get; }
    }

    /// <summary>
    /// Carries the same Write and Get overloads, with the same parameters, as GlobalSettingsCache's
    /// static shortcuts, plus Reset.
    /// </summary>
    public interface ILocalSettingProvider
    {
        void Write(string section, string key, int value);
        void Write(string section, string key, string value);
        void Write(string section, string key, bool value);
        string Get(string section, string key, string defaultValue);
        int Get(string section, string key, int defaultValue);
        bool Get(string section, string key, bool defaultValue);
        void Reset();
    }

    public interface ISerialized
    {
    }

    public interface IStatusDate
    {
    }

    public interface IUserOverride
    {
    }

    /// <summary>
    /// The report-scheduling object of the business layer that a report schedule runs.
    /// </summary>
    public interface IRangerBO
    {
        BinaryImage BinaryImageObject { get; set; }
        Ranger.ChosenReportsList ReportsChoosen { get; }
        string ReportRptName { get; }
        void ModifyChosenReportPath(string oldPath, string newPath);
        void Update(Csla.WORMapper.TransactionContext transaction);
    }

    public interface IExcludePrimaryKeyOnSort
    {
    }

    /// <summary>
    /// Custom fields are reachable by alias name through the indexer, or by position through
    /// SetCustomField, which only writes.
    /// </summary>
    public interface IWxCustomFields
    {
        string this[string aliasName] { get; set; }

        void SetCustomField(int nIndex, string fieldValue);
    }

    public interface IPersist
    {
    }

    /// <summary>
    /// The indexer reads a member by name as object. The four MemberName properties return strings
    /// of the kind the indexer takes.
    /// </summary>
    public interface IAuditRecordLevelDetail
    {
        object this[string memberName] { get; }
        string AddUIDMemberName { get; }
        string UpdateUIDMemberName { get; }
        string AddDateMemberName { get; }
        string UpdateDateMemberName { get; }
    }
}

namespace ValviVik.CribMaster.Data
{
    using ValviVik.CribMaster.Data.Util;

    /// <summary>
    /// Moves a serial through a status transition (set by the business layer through
    /// ItemSerial.StatusSetterFactory).
    /// </summary>
    public interface IItemSerialStatusSetter
    {
        SerialStatusTransitionFlags Flags { get; set; }
        GaugeStatuses Status { get; set; }
        string CribBin { get; set; }
        string SerialId { get; set; }
        string StatusReasonCode { get; set; }
        string ErrorMessage { get; set; }
        ItemSerial ItemSerialObject { get; set; }
        /// <summary>
        /// IsValid and BrokenRulesCollection follow CSLA validation, where IsValid is false while
        /// the collection holds broken rules.
        /// </summary>
        bool IsValid { get; }
        bool IsDirty { get; }
        Csla.Validation.BrokenRulesCollection BrokenRulesCollection { get; }
        void Update(TransactionContext transaction);
    }

    public interface IGaugeDateCalculator
    {
        int RecalcGaugeDates(Gauge g);
    }

    public interface ICurrentCribProvider
    {
        int CurrentCrib { get; set; }
        /// <summary>
        /// CribChanged is a plain EventHandler, so the event carries no crib value; listeners read
        /// CurrentCrib.
        /// </summary>
        event EventHandler CribChanged;
    }

    public interface IAddBusinessRulesProxy
    {
        void AddBusinessRules(Csla.Validation.ValidationRules rules);
    }

    public interface ICustomFieldProvider
    {
        List<DataDictionary> GetFieldList(string tableName);
    }

    /// <summary>
    /// Lets a caller get a typed part of an object without knowing the object's concrete type.
    /// </summary>
    public interface IContainsComponent<T>
    {
        T GetComponent();
    }

    /// <summary>
    /// FromValue and ToValue are strings, so numeric attribute values arrive as text.
    /// AttributeValueDataType's constants name the kinds of value such text can hold.
    /// </summary>
    public interface IAttributeValue
    {
        int AttributeDefNo { get; }
        string FromValue { get; }
        string ToValue { get; }
        bool? NonUnique { get; }
    }

    public interface ISessionData
    {
    }

    public interface IRedFlagTotals
    {
    }

    public interface IUserItemData : Csla.WORMapper.Util.IDeferredDelete
    {
        string ItemNumber { get; set; }
    }

    /// <summary>
    /// Implementations build an IBinQuantityChange for the STATION value they are given.
    /// </summary>
    public delegate IBinQuantityChange QuantityChangeFactory(STATION station);
}

namespace ValviVik.CribMaster.Data.Util
{
    /// <summary>
    /// The design-time type of a binding source that carries an entity's user field values
    /// (User1..User6); the source is given the entity at run time.
    /// </summary>
    public interface IUserFieldData
    {
    }

    /// <summary>
    /// The design-time type of a binding source that carries the user table descriptions of an
    /// entity's user fields; the source is given the entity's UserTableDataCache at run time.
    /// </summary>
    public interface IUserTableDescription
    {
    }

    public interface IUserTableData
    {
        string Id { get; }
        string Name { get; }
        bool? UserInactive { get; }
        string UserLocalID { get; }
        string UserSiteID { get; }
        short? ExcludeUnrestricted { get; }
    }

    /// <summary>
    /// Only NewBinQuantity has a setter; AdjustmentAmount is read-only on this contract.
    /// </summary>
    public interface IBinQuantityChange
    {
        int NewBinQuantity { get; set; }
        int AdjustmentAmount { get; }
    }
}

namespace ValviVik.CribMaster.Data.Util
{
    /// <summary>
    /// Work the agent is asked to do for a record (MarkProcessingNeededFunctions), what a queued server job asks the agent to do. Only AutoPurchase = 5 is stated by the agent
    /// (its site auto-purchase request file); the other numbers are this build's own.
    /// </summary>
    public enum ProcessingCodes
    {
        /// <summary>
        /// Every member has an explicit number, so reordering members or inserting new ones leaves
        /// existing values unchanged. None is 0, which is also the default of a ProcessingCodes
        /// field.
        /// </summary>
        None = 0,
        UpdateBin = 1,
        Costing = 2,
        RebuildBuildTimesForSupplier = 3,
        RecomputeCalDateByItem = 4,
        AutoPurchase = 5,
        StatusChange = 6,
        DetailStatusChange = 7,
        DetailTransactionStatusChange = 8,
        APrintOutput = 9,
        AddSiteAutoPurchaseXmlFile = 10,
        AdvantageWebImport = 11,
        AgentNoOp = 12,
        AutoBinDelete = 13,
        AutoDeliverPO = 14,
        AutoPurchaseOnPOReceiving = 15,
        CMLockAlert = 16,
        CheckATRConnection = 17,
        CheckAutomaticSatelliteTransfers = 18,
        CheckBatchLog = 19,
        CheckCMLocks = 20,
        CheckCribOutOfStock = 21,
        CheckInTray = 22,
        CheckPrinterLPRConnection = 23,
        CopyFileToFTPLocation = 24,
        DailyProcessing = 25,
        DailyProcessingTask = 26,
        DisableSubAssemblies = 27,
        DoScheduledReport = 28,
        DownMachineProcessing = 29,
        EdiMonthlyFileExport = 30,
        EnableSubAssemblies = 31,
        ErpTicketDownload = 32,
        ExportAgentConfig = 33,
        ExportAgentLog = 34,
        ExportFile = 35,
        Export_To_Host = 36,
        GenericPurchasingAction = 37,
        ImportBatchFile = 38,
        ImportCribEntries = 39,
        ImportCsv = 40,
        ImportFch = 41,
        ImportFile = 42,
        ImportRanGeneralField = 43,
        ImportRex = 44,
        LowPointReached = 45,
        Mp21RangerGeneralField = 46,
        OfficialPdfAndMail = 47,
        P21PROPHET850REQ = 48,
        PORSPrint = 49,
        Print = 50,
        PrintFCH = 51,
        PrintREX = 52,
        Print_Invoice = 53,
        Print_PO = 54,
        Print_Report = 55,
        Print_Route = 56,
        ProcessAndDeleteXmlRequest = 57,
        ProcessBarCodes = 58,
        ProcessBch = 59,
        ProcessCSENewHemzscoorDownload = 60,
        ProcessCXml = 61,
        ProcessFTPEDIFile = 62,
        ProcessFchFile = 63,
        ProcessJob = 64,
        ProcessRequestNotifications = 65,
        ProcessRexFile = 66,
        ProcessSendFile = 67,
        ProcessSql = 68,
        ProcessTmpFile = 69,
        ProcessXMLRequest = 70,
        ProcessXmlRequest = 71,
        Purchasing = 72,
        RebuildLeadTime = 73,
        RebuildLeadTimesForItem = 74,
        RebuildLeadTimesForItemWOBuildTime = 75,
        RecalculateMRP = 76,
        RecalculateNeedsForOneCrib = 77,
        RecomputeCalDate = 78,
        ReportEMail = 79,
        ReportExport = 80,
        ReportOutput = 81,
        RequestCommunication2 = 82,
        RequestCommunication3 = 83,
        RequestCommunication4 = 84,
        RequestCommunication5 = 85,
        RngPrintOutput = 86,
        RunSQL = 87,
        SQLFile = 88,
        ScheduledReportProcess = 89,
        SendEMail = 90,
        SendEMailMessage = 91,
        ServerEMailErrorReport = 92,
        ServerFormPrint = 93,
        ServerPlainEMail = 94,
        ServerPlainEMail1 = 95,
        ServerPrint = 96,
        ServerSendEmail = 97,
        ServerSendEmailDirect = 98,
        SimpleSendFile = 99,
        StartWindowsService = 100,
        StopWindowsService = 101,
        UnPrintedPOs = 102,
        Uninstall = 103,
        Update100Suppliers = 104,
        UpdateAllBins = 105,
        UpdateDirAgent = 106,
        UpdateTcsPartsDatabase = 107,
        UserNotification = 108,
    }
}

namespace ValviVik.CribMaster.Data.Util
{
    /// <summary>
    /// The kind of value an attribute text holds (AttributeValueParser's guess).
    /// </summary>
    public static class AttributeValueDataType
    {
        /// <summary>
        /// These are plain int constants rather than an enum, so they compare directly with int
        /// fields. NOVALUE is 0, the default of an int.
        /// </summary>
        public const int NOVALUE = 0;
        public const int INTVALUE = 1;
        public const int DECIMALVALUE = 2;
        public const int FRACTIONALVALUE = 3;
    }
}

namespace ValviVik.CribMaster.Data
{
    using ValviVik.CribMaster.Data.Util;

    /// <summary>
    /// An object that knows the employee it is about.
    /// </summary>
    public interface IEmployeeIDContext
    {
        string GetEmployeeID();
    }

    /// <summary>
    /// Options of the common numbering system (setting CNS/LinkItemNumberOption).
    /// </summary>
    public static class CNS
    {
        public enum ItemNumberOptions
        {
            /// <summary>
            /// None is 0, the default of an ItemNumberOptions value.
            /// </summary>
            None = 0,
            LinkNumberOnly = 1,
            LinkAll = 2,
        }
    }

    /// <summary>
    /// Whether received items go to inspection (PendingOrder.RequiresInspection).
    /// </summary>
    public static class RequiresInspection
    {
        public enum Values : byte
        {
            /// <summary>
            /// Backed by byte, with NotSet at 0, so a fresh or default value reads NotSet rather
            /// than No.
            /// </summary>
            NotSet = 0,
            No = 1,
            Yes = 2,
        }
    }

    /// <summary>
    /// Words of SQL filters.
    /// </summary>
    public static class Token
    {
        /// <summary>
        /// The keywords carry no surrounding spaces, so the caller adds the spacing when it joins
        /// filter clauses.
        /// </summary>
        public const string AND = "AND";
        public const string OR = "OR";
    }

    /// <summary>
    /// Running average cost of a bin.
    /// </summary>
    public static class AverageCostComputers
    {
        /// <summary>
        /// The average after quantity goes from oldQuantity to newQuantity, the added units
        /// costing unitCost each; the old average stays when nothing remains.
        /// </summary>
        public static decimal ComputeNewAverageCost(decimal oldAverage, int oldQuantity, int newQuantity, decimal unitCost)
        {
            // Returns the old average when no stock remains or the starting quantity is negative.
            // This also keeps the division below from dividing by zero.
            if (newQuantity <= 0 || oldQuantity < 0)
                return oldAverage;
            // The old units are counted at the old average and the added units at unitCost, all
            // over the new quantity. Example: an average of 10 on 4 units, rising to 6 units at 13
            // each, gives (10×4 + 13×2) / 6 = 66 / 6 = 11. When newQuantity is below oldQuantity,
            // the second term is negative.
            return (oldAverage * oldQuantity + unitCost * (newQuantity - oldQuantity)) / newQuantity;
        }
    }

    /// <summary>
    /// While it lives, deleting rows of the type skips the checks of required references to it.
    /// </summary>
    public sealed class BypassRequiredReferences : IDisposable
    {
        /// <summary>
        /// ThreadStatic gives each thread its own list, which starts as null on every thread. The
        /// constructor therefore creates it lazily, and a bypass opened on one thread is invisible
        /// to others.
        /// </summary>
        [ThreadStatic]
        private static List<Type> _bypassed;

        /// <summary>
        /// Remembers the type this instance added, so Dispose removes that entry.
        /// </summary>
        private readonly Type _type;

        public BypassRequiredReferences(Type type)
        {
            _type = type;
            if (_bypassed == null)
                _bypassed = new List<Type>();
            // Duplicates are allowed. Nesting two scopes for the same type adds it twice, and
            // because List.Remove takes out one occurrence, the type stays bypassed until both
            // scopes are disposed.
            _bypassed.Add(type);
        }

        public static bool IsBypassed(Type type)
        {
            // Checks only the calling thread's list. A thread that never opened a scope has a null
            // list and gets false.
            return _bypassed != null && _bypassed.Contains(type);
        }

        public void Dispose()
        {
            // Dispose removes from the current thread's list, so it has to run on the thread that
            // created the instance.
            if (_bypassed != null)
                _bypassed.Remove(_type);
        }
    }
}
