namespace ValviVik.CribMaster.Data.Ranger
{
    /// <summary>
    /// The report dialogs (report pages and label dialogs) of Ranger. A RangerBO's report section
    /// is its dialog's number (SerialGauge is section 3, as the serial report page's date control
    /// names it).
    /// </summary>
    public enum RptDlg
    {
        None = 0,
        SerialGauge = 3,
        CYCLE_COUNT,
        DL_BINLABEL,
        DL_PARTFINITEM_LABELS,
        DL_POPRINT,
        FM_RFID_REPORTS,
        PoPicker,
        RFIDPrint,
        RptBinLabel,
        RptEmployeeCard_Ctrl,
        SerialLabels,
        ServerXmlFile,
        RptAddlReports,
        RptAnalyzer,
        RptAsset,
        RptBin,
        RptCheckout,
        RptCommonNumber,
        RptEmployee,
        RptEventLog,
        RptExpiration,
        RptInventory,
        RptKit,
        RptLabor,
        RptLot,
        RptPODetail,
        RptPendingOrder,
        RptReceipts,
        RptRedFlag,
        RptRequestDetail,
        RptReservations,
        RptRework,
        RptSupplier,
        RptTask,
        RptTransaction,
        RptTransfer,
        RptUser1,
        RptUser2,
        RptUser3,
        RptUser4,
        RptUser5,
        RptUser6,
        RptWo,
        RptWoDef,
        RptWoSchedule,
        RptWoTrans
    }
}
