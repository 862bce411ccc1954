using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.Mobile
{
    /// <summary>
    /// Serial statuses under the names the relocate, transfer and kit screens test; the states
    /// that GaugeStatuses has no name for get their own codes above its range.
    /// </summary>
    public enum SerialStatuses
    {
        InInventory = GaugeStatuses.CheckedIn,
        Reserved = 101,
        Pending = 102,
        PendingBilling = 103,
    }

    public enum StatusType
    {
        CheckedIn = GaugeStatuses.CheckedIn,
        CheckedInBadCount = 104,
        CheckedInEmpty = 105,
        CheckedInBadCountEmpty = 106,
    }

    /// <summary>Bin types under the names the force-order and prefix screens use.</summary>
    public enum CribBinTypes : byte
    {
        Extended = STATION.BinTypes.Secondary,
        Alternate = STATION.BinTypes.Temporary,
    }

    public enum CribBinType : byte
    {
        PendingReturn = STATION.BinTypes.Temporary,
    }

    /// <summary>
    /// Which serial status transitions the handheld may use: those for serial IDs (Enabled) that
    /// are not internal-only (Disabled).
    /// </summary>
    public static class UnityFlags
    {
        public const SerialStatusTransitionFlags Enabled = SerialStatusTransitionFlags.Serial;
        public const SerialStatusTransitionFlags Disabled = SerialStatusTransitionFlags.Internal;
    }

    /// <summary>
    /// Transfer types (Hot.TransferType) whose quantity the worker chooses at the source bin, so a
    /// larger quantity than requested is not refused: stocking from a crib.
    /// </summary>
    public enum TransferType
    {
        TransferSourceCribBinScannedItemFast = Transfers.TransferTypes.ItemStockFromCrib,
        TransferSourceCribBinRetypeQuantityRequired = Transfers.TransferTypes.CribStockFromCrib,
    }

    public enum ITEM_SERIAL_STATUS
    {
        REMOVED = GaugeStatuses.Missing,
    }

    /// <summary>Codes of the receiving and main-menu modes the inspection screens pass on.</summary>
    public static class RxCMMobile
    {
        public enum RCVMODE
        {
            MODERECV,
            MODEFAIL,
        }

        public enum MTRANSMAIN
        {
            MWORKORDERMANAGEMENT = RFMgr.RF_MODE_WO,
        }
    }

    /// <summary>What a serial count check found (CountSerialVerify), which picks the next screen.</summary>
    public enum eReturnCode
    {
        Exists,
        BadSerial,
        NotAssigned,
        NotCheckedIn,
        NotCheckedOut,
    }

    /// <summary>The table a linked file belongs to (Hot.LinkType), as the link scan sets it.</summary>
    public static class Link
    {
        public static class types
        {
            public const int inventory = 0;
            public const int employee = 1;
            public const int asset = 2;
            public const int cribbin = 11;
            public const int vendor = 12;
            public const int workorder = 13;
            public const int task = 15;
        }
    }

    public static class LinkTable
    {
        public const int ItemMaster = Link.types.inventory;
    }

    /// <summary>The six user-defined tables of a transaction.</summary>
    public static class GlobalsConstant
    {
        public const int NumUserFields = 6;
    }

    public static class CribMasterDbConnection
    {
        public const int cmhMaxUserID = GlobalsConstant.NumUserFields;
    }

    /// <summary>The character that starts every typed barcode ("/I...", "/S...").</summary>
    public static class NonMobile
    {
        public const char SLASH = '/';
    }

    public enum RFActions
    {
        AuxMenu = RFMgr.RF_RFIDMENU,
    }

    public partial class RFMgr
    {
        // Hot.KitAddOrRemove: what the kit rebuild does with the component
        public const int KITADDORREMOVE_ADD = 1;
        public const int KITADDORREMOVE_REMOVE = 2;
        public const int KITADDORREMOVE_SCRAP_REPLACE = 3;
        public const int KITADDORREMOVE_SCRAP_BACKFLUSH = 4;
    }
}
