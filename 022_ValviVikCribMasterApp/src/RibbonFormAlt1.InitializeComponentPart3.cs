/*
 * Sets captions, icons, ids, tags and click handlers for the report, help, database-utility,
 * broadcast-message and user-list ribbon items.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;
using ValviVik.CPPNativeProxy;

namespace ValviVik.CribMaster.App
{
    public partial class RibbonFormAlt1 : RibbonForm, IBarCodeClient
    {
        /// <summary>
        /// Sub-menus are given links to items that are configured later in this method.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonFormAlt1));
            DevExpress.Utils.SuperToolTip superToolTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem = new DevExpress.Utils.ToolTipItem(); 
            // 
            // bbiRptExp
            // 
            this.bbiRptExp.Hint = "Expiration reports";
            this.bbiRptExp.Id = 182;
            this.bbiRptExp.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.date_field_16;
            this.bbiRptExp.Name = "bbiRptExp";
            this.bbiRptExp.Tag = "ExpirationReports";
            this.bbiRptExp.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiRptResv
            // 
            this.bbiRptResv.Caption = "Reservation...";
            this.bbiRptResv.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiRptResv.Hint = "Reservation reports";
            this.bbiRptResv.Id = 183;
            this.bbiRptResv.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.reservations_16;
            this.bbiRptResv.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.reservations_32;
            this.bbiRptResv.Name = "bbiRptResv";
            this.bbiRptResv.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiRptResv.Tag = "ReservationReports";
            this.bbiRptResv.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);

            // 
            // bbiRptBinLbl
            // 
            this.bbiRptBinLbl.Caption = "Bin Label...";
            this.bbiRptBinLbl.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiRptBinLbl.Hint = "Bin label reports";
            this.bbiRptBinLbl.Id = 175;
            this.bbiRptBinLbl.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.bin_label_16;
            this.bbiRptBinLbl.Name = "bbiRptBinLbl";
            this.bbiRptBinLbl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiRptBinLbl.Tag = "BinLabelReports";
            this.bbiRptBinLbl.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            
            // 
            // bbiRptEmplCard
            // 
            this.bbiRptEmplCard.Caption = "Employee Card...";
            this.bbiRptEmplCard.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiRptEmplCard.Hint = "Employee card reports";
            this.bbiRptEmplCard.Id = 176;
            this.bbiRptEmplCard.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.employee_card_16;
            this.bbiRptEmplCard.Name = "bbiRptEmplCard";
            this.bbiRptEmplCard.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiRptEmplCard.Tag = "EmployeeCardReports";
            this.bbiRptEmplCard.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            
            // 
            // bbiRptSerLbl
            // 
            this.bbiRptSerLbl.Caption = "SerialID Label...";
            this.bbiRptSerLbl.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiRptSerLbl.Hint = "Serial Label reports";
            this.bbiRptSerLbl.Id = 177;
            this.bbiRptSerLbl.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.serial_number_16;
            this.bbiRptSerLbl.Name = "bbiRptSerLbl";
            this.bbiRptSerLbl.Tag = "SerialLabelReports";
            this.bbiRptSerLbl.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            
            // 
            // bbiItemsRwk
            // 
            this.bbiItemsRwk.Caption = "Items in Rework...";
            this.bbiItemsRwk.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiItemsRwk.Hint = "items in rework reports";
            this.bbiItemsRwk.Id = 172;
            this.bbiItemsRwk.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.items_in_rework_16;
            this.bbiItemsRwk.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.items_in_rework_32;
            this.bbiItemsRwk.Name = "bbiItemsRwk";
            this.bbiItemsRwk.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiItemsRwk.Tag = "ReworkReports";
            this.bbiItemsRwk.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            
            // 
            // bbiItemsChkdOut
            // 
            this.bbiItemsChkdOut.Caption = "Checked Out...";
            this.bbiItemsChkdOut.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiItemsChkdOut.Hint = "Checked out reports (Items Checked Out)";
            this.bbiItemsChkdOut.Id = 173;
            this.bbiItemsChkdOut.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.items_checked_out_16;
            this.bbiItemsChkdOut.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.items_checked_out_32;
            this.bbiItemsChkdOut.Name = "bbiItemsChkdOut";
            this.bbiItemsChkdOut.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiItemsChkdOut.Tag = "CheckedOutReports";
            this.bbiItemsChkdOut.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            
            // 
            // bbiSerialItem
            // 
            this.bbiSerialItem.Caption = "Serialized...";
            this.bbiSerialItem.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiSerialItem.Hint = "Serialized item reports";
            this.bbiSerialItem.Id = 174;
            this.bbiSerialItem.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.gauge_16;
            this.bbiSerialItem.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.Gauge_32;
            this.bbiSerialItem.Name = "bbiSerialItem";
            this.bbiSerialItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiSerialItem.Tag = "SerialReports";
            this.bbiSerialItem.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            
            // 
            // bbiAddtlRpts
            // 
            this.bbiAddtlRpts.Caption = "Additional Reports...";
            this.bbiAddtlRpts.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiAddtlRpts.Hint = "Additional reports";
            this.bbiAddtlRpts.Id = 162;
            this.bbiAddtlRpts.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.add_16;
            this.bbiAddtlRpts.Name = "bbiAddtlRpts";
            this.bbiAddtlRpts.Tag = "AddlReports";
            this.bbiAddtlRpts.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            
            // 
            // bsiMoreRpts
            // 
            this.bsiMoreRpts.Caption = "&More Reports";
            this.bsiMoreRpts.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bsiMoreRpts.Id = 163;
            this.bsiMoreRpts.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.bbiRptAnalyzer),
                new LinkPersistInfo(this.bbiPrtPOs, true),
                new LinkPersistInfo(this.bbiPODetRpts),
                new LinkPersistInfo(this.bbiPORpts),
                new LinkPersistInfo(this.bbiRptPrtXfer, true),
                new LinkPersistInfo(this.bbiRptLotNum),
                new LinkPersistInfo(this.bbiRptEvtLog)});
            this.bsiMoreRpts.Name = "bsiMoreRpts";
            
            // 
            // bbiRptAnalyzer
            // 
            this.bbiRptAnalyzer.Caption = "Analyzer...";
            this.bbiRptAnalyzer.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiRptAnalyzer.Hint = "Analyzer reports";
            this.bbiRptAnalyzer.Id = 165;
            this.bbiRptAnalyzer.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.graphic_report_16;
            this.bbiRptAnalyzer.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.graphic_report_32;
            this.bbiRptAnalyzer.Name = "bbiRptAnalyzer";
            this.bbiRptAnalyzer.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiRptAnalyzer.Tag = "AnalyzerReports";
            this.bbiRptAnalyzer.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            
            // 
            // bbiPrtPOs
            // 
            this.bbiPrtPOs.Caption = "Purchase Orders...";
            this.bbiPrtPOs.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiPrtPOs.Hint = "Purchase order printing";
            this.bbiPrtPOs.Id = 166;
            this.bbiPrtPOs.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.print_po_orders16;
            this.bbiPrtPOs.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.print_po_orders32;
            this.bbiPrtPOs.Name = "bbiPrtPOs";
            this.bbiPrtPOs.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bbiPrtPOs.Tag = "POReports";
            this.bbiPrtPOs.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            
            // 
            // bbiPODetRpts
            // 
            this.bbiPODetRpts.Caption = "PO Detail...";
            this.bbiPODetRpts.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiPODetRpts.Hint = "PO Detail reports (reports using the line items from purchase orders)";
            this.bbiPODetRpts.Id = 167;
            this.bbiPODetRpts.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.po_detail_16;
            this.bbiPODetRpts.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.po_detail_32;
            this.bbiPODetRpts.Name = "bbiPODetRpts";
            this.bbiPODetRpts.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.bbiPODetRpts.Tag = "PODetailReports";
            this.bbiPODetRpts.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            
            // 
            // bbiPORpts
            // 
            this.bbiPORpts.Caption = "Pending Order...";
            this.bbiPORpts.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiPORpts.Hint = "Pending order reports";
            this.bbiPORpts.Id = 168;
            this.bbiPORpts.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.pending_order_report_16;
            this.bbiPORpts.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.pending_order_report_32;
            this.bbiPORpts.Name = "bbiPORpts";
            this.bbiPORpts.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bbiPORpts.Tag = "PendingOrderReports";
            this.bbiPORpts.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            
            // 
            // bbiRptPrtXfer
            // 
            this.bbiRptPrtXfer.Caption = "Transfers...";
            this.bbiRptPrtXfer.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiRptPrtXfer.Hint = "Transfers reports";
            this.bbiRptPrtXfer.Id = 169;
            this.bbiRptPrtXfer.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.print_transfers_16;
            this.bbiRptPrtXfer.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.print_transfers_32;
            this.bbiRptPrtXfer.Name = "bbiRptPrtXfer";
            this.bbiRptPrtXfer.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiRptPrtXfer.Tag = "TransferReports";
            this.bbiRptPrtXfer.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            
            // 
            // bbiRptLotNum
            // 
            this.bbiRptLotNum.Caption = "Lot Number...";
            this.bbiRptLotNum.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiRptLotNum.Hint = "Lot Numbers reports";
            this.bbiRptLotNum.Id = 170;
            this.bbiRptLotNum.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.lot_number_report_16;
            this.bbiRptLotNum.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.lot_number_report_32;
            this.bbiRptLotNum.Name = "bbiRptLotNum";
            this.bbiRptLotNum.Tag = "LotReports";
            this.bbiRptLotNum.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            
            // 
            // bbiRptEvtLog
            // 
            this.bbiRptEvtLog.Caption = "Event Log...";
            this.bbiRptEvtLog.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiRptEvtLog.Hint = "Event Log reports";
            this.bbiRptEvtLog.Id = 171;
            this.bbiRptEvtLog.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.webmaster_16;
            this.bbiRptEvtLog.Name = "bbiRptEvtLog";
            this.bbiRptEvtLog.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiRptEvtLog.Tag = "EventLogReports";
            this.bbiRptEvtLog.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            
            // 
            // bbiSchedRpts
            // 
            this.bbiSchedRpts.Caption = "Scheduled Reports...";
            this.bbiSchedRpts.CategoryGuid = new System.Guid("2713dc63-1655-422a-b7f3-6e77fcebe2a1");
            this.bbiSchedRpts.Hint = "Scheduled Reports";
            this.bbiSchedRpts.Id = 164;
            this.bbiSchedRpts.Name = "bbiSchedRpts";
            
            // 
            // blciHelp
            // 
            this.blciHelp.Caption = "Help";
            this.blciHelp.CategoryGuid = new System.Guid("cb29472e-a93e-469e-a0ab-7e0ef63c30f5");
            this.blciHelp.Id = 21;
            this.blciHelp.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.bbiCMHelp),
                new LinkPersistInfo(this.bbiUsingHelp),
                new LinkPersistInfo(this.bbiLicensing, true),
                new LinkPersistInfo(this.bbiAbout),
                new LinkPersistInfo(this.bbiValviVikHome, true)});
            this.blciHelp.Name = "blciHelp";
            
            // 
            // bbiUsingHelp
            // 
            this.bbiUsingHelp.Caption = "Using Help";
            this.bbiUsingHelp.CategoryGuid = new System.Guid("cb29472e-a93e-469e-a0ab-7e0ef63c30f5");
            this.bbiUsingHelp.Hint = "Using help";
            this.bbiUsingHelp.Id = 147;
            this.bbiUsingHelp.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.book_32;
            this.bbiUsingHelp.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.book_32;
            this.bbiUsingHelp.Name = "bbiUsingHelp";
            
            // 
            // bbiChgPasswd
            // 
            this.bbiChgPasswd.Caption = "Change Passwd...";
            this.bbiChgPasswd.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiChgPasswd.Description = "Change your password.";
            this.bbiChgPasswd.Hint = "Change your password.";
            this.bbiChgPasswd.Id = 24;
            this.bbiChgPasswd.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.security_config_16;
            this.bbiChgPasswd.Name = "bbiChgPasswd";
            this.bbiChgPasswd.Tag = "ChangePasswordCommand";
            
            // 
            // bbiLocalOpts
            // 
            this.bbiLocalOpts.Caption = "Local Options";
            this.bbiLocalOpts.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiLocalOpts.Description = "Show local Crib Options dialog";
            this.bbiLocalOpts.Hint = "Show local Crib Options dialog";
            this.bbiLocalOpts.Id = 26;
            this.bbiLocalOpts.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.black_folder_config_24;
            this.bbiLocalOpts.Name = "bbiLocalOpts";
            this.bbiLocalOpts.Tag = "LocalOptions";
            
            // 
            // bsiDbUtils
            // 
            this.bsiDbUtils.Caption = "Db Utilities";
            this.bsiDbUtils.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bsiDbUtils.Description = "Show Database functions menu.";
            this.bsiDbUtils.Hint = "Show Database functions menu.";
            this.bsiDbUtils.Id = 28;
            this.bsiDbUtils.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.database_write_16;
            this.bsiDbUtils.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.importMenuItem),
                new LinkPersistInfo(this.findReplaceButton),
                new LinkPersistInfo(this.barButtonItem3),
                new LinkPersistInfo(this.barButtonItem4),
                new LinkPersistInfo(this.barButtonItem5),
                new LinkPersistInfo(this.barButtonItem6),
                new LinkPersistInfo(this.barButtonItem7),
                new LinkPersistInfo(this.barButtonItem8),
                new LinkPersistInfo(this.barButtonItem9),
                new LinkPersistInfo(this.barButtonItem10),
                new LinkPersistInfo(this.barButtonItem11),
                new LinkPersistInfo(this.barButtonItem12),
                new LinkPersistInfo(this.barButtonItem13),
                new LinkPersistInfo(this.bbiRFIDUnassign),
                new LinkPersistInfo(this.bbiRFIDRetagging),
                new LinkPersistInfo(this.bbiCameraDefinitions),
                new LinkPersistInfo(this.bbiBackupDB),
                new LinkPersistInfo(this.barButtonItem16),
                new LinkPersistInfo(this.bbiReImpRptSched),
                new LinkPersistInfo(this.barSubItem3),
                new LinkPersistInfo(this.bbiRegisterDataPortalClient),
                new LinkPersistInfo(this.bbiUploadFile),
                new LinkPersistInfo(this.bbiProstockManager)});
            this.bsiDbUtils.Name = "bsiDbUtils";
            this.bsiDbUtils.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            
            // 
            // importMenuItem
            // 
            this.importMenuItem.Caption = "&Import...";
            this.importMenuItem.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.importMenuItem.Hint = "Import Data";
            this.importMenuItem.Id = 29;
            this.importMenuItem.Name = "importMenuItem";
            this.importMenuItem.Tag = "ImportCommand";
            // 
            // findReplaceButton
            // 
            this.findReplaceButton.Caption = "&Find And Replace...";
            this.findReplaceButton.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.findReplaceButton.Hint = "Find And Replace";
            this.findReplaceButton.Id = 30;
            this.findReplaceButton.Name = "findReplaceButton";
            this.findReplaceButton.Tag = "FindAndReplaceCommand";
            this.findReplaceButton.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "&Cross-Reference Check...";
            this.barButtonItem3.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.barButtonItem3.Hint = "Cross Reference Check";
            this.barButtonItem3.Id = 31;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.Tag = "CrossReferenceCheck";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Database &Password...";
            this.barButtonItem4.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.barButtonItem4.Hint = "Database Password";
            this.barButtonItem4.Id = 32;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "C&ustom Fields...";
            this.barButtonItem5.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.barButtonItem5.Hint = "Custom Fields";
            this.barButtonItem5.Id = 33;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.Tag = "DataDictionaryObjectList";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Password &Encryption...";
            this.barButtonItem6.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.barButtonItem6.Hint = "Password Encryption";
            this.barButtonItem6.Id = 34;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.Tag = "EncryptPasswords";
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "Check Database &Schema...";
            this.barButtonItem7.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.barButtonItem7.Hint = "Database Schema Check";
            this.barButtonItem7.Id = 35;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.Tag = "CheckDatabaseSchema";
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "S&QL Script Execution...";
            this.barButtonItem8.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.barButtonItem8.Hint = "SQL Script Execution";
            this.barButtonItem8.Id = 36;
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.Tag = "SQLScriptExecution";
            this.barButtonItem8.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "&Report Management...";
            this.barButtonItem9.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.barButtonItem9.Hint = "Report Management";
            this.barButtonItem9.Id = 37;
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.Tag = "ReportObjectList";
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "Custom &Date Ranges...";
            this.barButtonItem10.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.barButtonItem10.Hint = "Custom Date Ranges";
            this.barButtonItem10.Id = 38;
            this.barButtonItem10.Name = "barButtonItem10";
            this.barButtonItem10.Tag = "CustomDateRangeObjectList";
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "&Table Auditing Options...";
            this.barButtonItem11.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.barButtonItem11.Hint = "Table Auditing Options";
            this.barButtonItem11.Id = 39;
            this.barButtonItem11.Name = "barButtonItem11";
            this.barButtonItem11.Tag = "TableAuditingOptions";
            // 
            // barButtonItem12
            // 
            this.barButtonItem12.Caption = "De&vice Routing Table...";
            this.barButtonItem12.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.barButtonItem12.Hint = "Device Routing Table";
            this.barButtonItem12.Id = 40;
            this.barButtonItem12.Name = "barButtonItem12";
            this.barButtonItem12.Tag = "DeviceRoutingObjectList";
            // 
            // barButtonItem13
            // 
            this.barButtonItem13.Caption = "RFID Definitions...";
            this.barButtonItem13.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.barButtonItem13.Hint = "RFID Definitions";
            this.barButtonItem13.Id = 41;
            this.barButtonItem13.Name = "barButtonItem13";
            this.barButtonItem13.Tag = "RFIDObjectList";
            // 
            // bbiRFIDUnassign
            // 
            this.bbiRFIDUnassign.Caption = "RFID Unassign...";
            this.bbiRFIDUnassign.Id = 326;
            this.bbiRFIDUnassign.Name = "bbiRFIDUnassign";
            this.bbiRFIDUnassign.Tag = "UnassignRFIDTagsCommand";
            // 
            // bbiRFIDRetagging
            // 
            this.bbiRFIDRetagging.Caption = "RFID Retagging...";
            this.bbiRFIDRetagging.Id = 327;
            this.bbiRFIDRetagging.Name = "bbiRFIDRetagging";
            this.bbiRFIDRetagging.Tag = "ReTagRFIDTagsCommand";
            // 
            // bbiCameraDefinitions
            // 
            this.bbiCameraDefinitions.Caption = "Ca&mera Definitions...";
            this.bbiCameraDefinitions.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiCameraDefinitions.Hint = "Camera Definitions";
            this.bbiCameraDefinitions.Id = 42;
            this.bbiCameraDefinitions.Name = "bbiCameraDefinitions";
            this.bbiCameraDefinitions.Tag = "CameraObjectList";
            // 
            // bbiBackupDB
            // 
            this.bbiBackupDB.Caption = "&Backup Database...";
            this.bbiBackupDB.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiBackupDB.Hint = "Backup Database";
            this.bbiBackupDB.Id = 43;
            this.bbiBackupDB.Name = "bbiBackupDB";
            this.bbiBackupDB.Tag = "BackupDatabase";
            // 
            // barButtonItem16
            // 
            this.barButtonItem16.Caption = "&Option History...";
            this.barButtonItem16.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.barButtonItem16.Hint = "Option History";
            this.barButtonItem16.Id = 44;
            this.barButtonItem16.Name = "barButtonItem16";
            this.barButtonItem16.Tag = "SettingsAuditHistory";
            // 
            // bbiReImpRptSched
            // 
            this.bbiReImpRptSched.Caption = "Re Import Report Schedule Files...";
            this.bbiReImpRptSched.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiReImpRptSched.Id = 45;
            this.bbiReImpRptSched.Name = "bbiReImpRptSched";
            this.bbiReImpRptSched.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Diagnostics";
            this.barSubItem3.Hint = "Diagnostics";
            this.barSubItem3.Id = 250;
            this.barSubItem3.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.barButtonItem24),
                new LinkPersistInfo(this.barButtonItem37),
                new LinkPersistInfo(this.barButtonItem23),
                new LinkPersistInfo(this.barButtonItem35),
                new LinkPersistInfo(this.bbiForceGC),
                new LinkPersistInfo(this.bbiATROptionMetadata)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem24
            // 
            this.barButtonItem24.Caption = "Referential Integrity List";
            this.barButtonItem24.Hint = "Referential Integrity List";
            this.barButtonItem24.Id = 251;
            this.barButtonItem24.Name = "barButtonItem24";
            this.barButtonItem24.Tag = "ReferentialIntegrityRules";
            this.barButtonItem24.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // barButtonItem37
            // 
            this.barButtonItem37.Caption = "Schema Upgrade Review";
            this.barButtonItem37.Hint = "Schema Upgrade Review";
            this.barButtonItem37.Id = 266;
            this.barButtonItem37.Name = "barButtonItem37";
            this.barButtonItem37.Tag = "DatabaseUpgrade";
            // 
            // barButtonItem23
            // 
            this.barButtonItem23.Caption = "Object Load Speed";
            this.barButtonItem23.Id = 269;
            this.barButtonItem23.Name = "barButtonItem23";
            this.barButtonItem23.ItemClick += new ItemClickEventHandler(this.barButtonItem23_ItemClick);
            // 
            // barButtonItem35
            // 
            this.barButtonItem35.Caption = "Get Server Time";
            this.barButtonItem35.Hint = "Get Server Time";
            this.barButtonItem35.Id = 282;
            this.barButtonItem35.Name = "barButtonItem35";
            this.barButtonItem35.ItemClick += new ItemClickEventHandler(this.barButtonItem35_ItemClick_1);

            // 
            // bbiForceGC
            // 
            this.bbiForceGC.Caption = "Force Garbage Collection";
            this.bbiForceGC.Id = 331;
            this.bbiForceGC.Name = "bbiForceGC";
            this.bbiForceGC.ItemClick += new ItemClickEventHandler(this.barButtonItem34_ItemClick_1);

            // 
            // bbiATROptionMetadata
            // 
            this.bbiATROptionMetadata.Caption = "ATR Option Metadata";
            this.bbiATROptionMetadata.Id = 359;
            this.bbiATROptionMetadata.Name = "bbiATROptionMetadata";
            this.bbiATROptionMetadata.Tag = "OptionInfoList";

            // 
            // bbiRegisterDataPortalClient
            // 
            this.bbiRegisterDataPortalClient.Caption = "Register Data Portal Client...";
            this.bbiRegisterDataPortalClient.Id = 333;
            this.bbiRegisterDataPortalClient.Name = "bbiRegisterDataPortalClient";
            this.bbiRegisterDataPortalClient.Tag = "RegisterDataPortalClient";

            // 
            // bbiUploadFile
            // 
            this.bbiUploadFile.Caption = "Upload File...";
            this.bbiUploadFile.Id = 344;
            this.bbiUploadFile.Name = "bbiUploadFile";
            this.bbiUploadFile.Tag = "UploadFile";

            // 
            // bbiProstockManager
            // 
            this.bbiProstockManager.Caption = "ProStock Manager...";
            this.bbiProstockManager.Id = 352;
            this.bbiProstockManager.Name = "bbiProstockManager";
            this.bbiProstockManager.Tag = "ProStockManager";

            // 
            // bbiSysStatus
            // 
            this.bbiSysStatus.Caption = "System Status...";
            this.bbiSysStatus.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiSysStatus.Hint = "System Status";
            this.bbiSysStatus.Id = 46;
            this.bbiSysStatus.Name = "bbiSysStatus";
            this.bbiSysStatus.Tag = "SystemStatusDisplay";
            // 
            // bbiAtrStatus
            // 
            this.bbiAtrStatus.Caption = "ATR Status...";
            this.bbiAtrStatus.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiAtrStatus.Hint = "ATR Status";
            this.bbiAtrStatus.Id = 47;
            this.bbiAtrStatus.Name = "bbiAtrStatus";
            this.bbiAtrStatus.Tag = "NetStatDetailList";
            // 
            // bbiBroadcastMsg
            // 
            this.bbiBroadcastMsg.ActAsDropDown = true;
            this.bbiBroadcastMsg.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbiBroadcastMsg.Caption = "Broadcast Message";
            this.bbiBroadcastMsg.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiBroadcastMsg.Description = "Edit the CM broadcast message.";
            this.bbiBroadcastMsg.DropDownControl = this.pMnuBrdcstMsg;
            this.bbiBroadcastMsg.Hint = "Edit the CM broadcast message.";
            this.bbiBroadcastMsg.Id = 48;
            this.bbiBroadcastMsg.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.voice_16;
            this.bbiBroadcastMsg.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.voice_32;
            this.bbiBroadcastMsg.Name = "bbiBroadcastMsg";
            this.bbiBroadcastMsg.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // pMnuBrdcstMsg
            // 
            this.pMnuBrdcstMsg.ItemLinks.Add(this.beiBrdcstMsg);
            this.pMnuBrdcstMsg.ItemLinks.Add(this.bbiForceGlobalMsg);
            this.pMnuBrdcstMsg.Name = "pMnuBrdcstMsg";
            this.pMnuBrdcstMsg.Ribbon = this.ribbon;
            // 
            // beiBrdcstMsg
            // 
            this.beiBrdcstMsg.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.beiBrdcstMsg.Edit = this.repositoryItemMemoEdit1;
            this.beiBrdcstMsg.EditHeight = 150;
            this.beiBrdcstMsg.EditWidth = 150;
            this.beiBrdcstMsg.Hint = "Enter broadcast message.";
            this.beiBrdcstMsg.Id = 194;
            this.beiBrdcstMsg.Name = "beiBrdcstMsg";
            toolTipTitleItem.Text = "Broadcast Message";
            toolTipItem.LeftIndent = 6;
            toolTipItem.Text = "Enter up to 250 characters of message text. this message will scroll continuously accross the bottom of all CribMaster screens until it is cleared.";
            superToolTip.Items.Add(toolTipTitleItem);
            superToolTip.Items.Add(toolTipItem);
            this.beiBrdcstMsg.SuperTip = superToolTip;
            this.beiBrdcstMsg.EditValueChanged += new EventHandler(this.beiBrdcstMsg_EditValueChanged);
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // bbiForceGlobalMsg
            // 
            this.bbiForceGlobalMsg.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiForceGlobalMsg.Caption = "Force Global Broadcast Message";
            this.bbiForceGlobalMsg.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiForceGlobalMsg.Id = 227;
            this.bbiForceGlobalMsg.Name = "bbiForceGlobalMsg";
            this.bbiForceGlobalMsg.Tag = "ForceGlbMsg";
            this.bbiForceGlobalMsg.ItemClick += new ItemClickEventHandler(this.bbiForceGlobalMsg_ItemClick);
            // 
            // bbiSendFaxEmail
            // 
            this.bbiSendFaxEmail.Caption = "Send EMail";
            this.bbiSendFaxEmail.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiSendFaxEmail.Hint = "Send EMail";
            this.bbiSendFaxEmail.Id = 49;
            this.bbiSendFaxEmail.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSendFaxEmail.ImageOptions.Image")));
            this.bbiSendFaxEmail.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSendFaxEmail.ImageOptions.LargeImage")));
            this.bbiSendFaxEmail.Name = "bbiSendFaxEmail";
            this.bbiSendFaxEmail.Tag = "SendFaxEmail";
            this.bbiSendFaxEmail.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiPrtSetup
            // 
            this.bbiPrtSetup.Caption = "Printer Setup...";
            this.bbiPrtSetup.CategoryGuid = new System.Guid("94827eab-a477-4223-bcfb-9915e49ab602");
            this.bbiPrtSetup.Description = "Open the Printer Setup dialog";
            this.bbiPrtSetup.Hint = "Go to Printer Setup";
            this.bbiPrtSetup.Id = 50;
            this.bbiPrtSetup.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiPrtSetup.ImageOptions.Image")));
            this.bbiPrtSetup.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiPrtSetup.ImageOptions.LargeImage")));
            this.bbiPrtSetup.Name = "bbiPrtSetup";
            // 
            // bbiUsrDef1
            // 
            this.bbiUsrDef1.Caption = "User1...";
            this.bbiUsrDef1.CategoryGuid = new System.Guid("49646e23-9c4e-4317-bf5a-effa1e1b2c4d");
            this.bbiUsrDef1.Hint = "User 1";
            this.bbiUsrDef1.Id = 52;
            this.bbiUsrDef1.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.labor_16;
            this.bbiUsrDef1.Name = "bbiUsrDef1";
            this.bbiUsrDef1.Tag = "User1ObjectList";
            this.bbiUsrDef1.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiUsrDef2
            // 
            this.bbiUsrDef2.Caption = "User2...";
            this.bbiUsrDef2.CategoryGuid = new System.Guid("49646e23-9c4e-4317-bf5a-effa1e1b2c4d");
            this.bbiUsrDef2.Hint = "User 2";
            this.bbiUsrDef2.Id = 53;
            this.bbiUsrDef2.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.safety_glasses_16;
            this.bbiUsrDef2.Name = "bbiUsrDef2";
            this.bbiUsrDef2.Tag = "User2ObjectList";
            this.bbiUsrDef2.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiUsrDef3
            // 
            this.bbiUsrDef3.Caption = "User3...";
            this.bbiUsrDef3.CategoryGuid = new System.Guid("49646e23-9c4e-4317-bf5a-effa1e1b2c4d");
            this.bbiUsrDef3.Hint = "User3";
            this.bbiUsrDef3.Id = 54;
            this.bbiUsrDef3.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.machine_16;
            this.bbiUsrDef3.Name = "bbiUsrDef3";
            this.bbiUsrDef3.Tag = "User3ObjectList";
            this.bbiUsrDef3.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiUsrDef4
            // 
            this.bbiUsrDef4.Caption = "User4...";
            this.bbiUsrDef4.CategoryGuid = new System.Guid("49646e23-9c4e-4317-bf5a-effa1e1b2c4d");
            this.bbiUsrDef4.Hint = "User 4";
            this.bbiUsrDef4.Id = 55;
            this.bbiUsrDef4.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.machine_operator_16;
            this.bbiUsrDef4.Name = "bbiUsrDef4";
            this.bbiUsrDef4.Tag = "User4ObjectList";
            this.bbiUsrDef4.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiUsrDef5
            // 
            this.bbiUsrDef5.Caption = "User5...";
            this.bbiUsrDef5.CategoryGuid = new System.Guid("49646e23-9c4e-4317-bf5a-effa1e1b2c4d");
            this.bbiUsrDef5.Hint = "User 5";
            this.bbiUsrDef5.Id = 56;
            this.bbiUsrDef5.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.plane_16;
            this.bbiUsrDef5.Name = "bbiUsrDef5";
            this.bbiUsrDef5.Tag = "User5ObjectList";
            this.bbiUsrDef5.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiUsrDef6
            // 
            this.bbiUsrDef6.Caption = "User6...";
            this.bbiUsrDef6.CategoryGuid = new System.Guid("49646e23-9c4e-4317-bf5a-effa1e1b2c4d");
            this.bbiUsrDef6.Hint = "User 6";
            this.bbiUsrDef6.Id = 57;
            this.bbiUsrDef6.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.calculator_16;
            this.bbiUsrDef6.Name = "bbiUsrDef6";
            this.bbiUsrDef6.Tag = "User6ObjectList";
            this.bbiUsrDef6.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiBin
            // 
            this.bbiBin.Caption = "Bin...";
            this.bbiBin.CategoryGuid = new System.Guid("49646e23-9c4e-4317-bf5a-effa1e1b2c4d");
            this.bbiBin.Hint = "Bins";
            this.bbiBin.Id = 58;
            this.bbiBin.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.Bin_with_tool_16;
            this.bbiBin.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.Bin_with_tool_32;
            this.bbiBin.Name = "bbiBin";
            this.bbiBin.Tag = "CribBinList";
            this.bbiBin.ItemClick += new ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiItemInv
            // 
            this.bbiItemInv.Caption = "Inventory Items...";
            this.bbiItemInv.CategoryGuid = new System.Guid("49646e23-9c4e-4317-bf5a-effa1e1b2c4d");
            this.bbiItemInv.Hint = "Items";
            this.bbiItemInv.Id = 59;
            this.bbiItemInv.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.hammernwrench_16;
            this.bbiItemInv.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.hammernwrench_32;
            this.bbiItemInv.Name = "bbiItemInv";
            this.bbiItemInv.Tag = "ItemObjectList";
        }
    }
}
