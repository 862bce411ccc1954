namespace ValviVik.CribMaster.UI.Controls
{
    partial class WxGridHost
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip22 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip23 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem23 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip24 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem24 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip25 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem25 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem25 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip26 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem26 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem26 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip27 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem27 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem27 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip28 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem28 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem28 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip29 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem29 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem29 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip30 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem30 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem30 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip31 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem31 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem31 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip32 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem32 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem32 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip33 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem33 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem33 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip34 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem34 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem34 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip35 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem35 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem35 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip36 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem36 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem36 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip37 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem37 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem37 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip38 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem38 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem38 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip39 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem39 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem39 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip40 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem40 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem40 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip41 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem41 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem41 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip42 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem42 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem42 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip43 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem43 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem43 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip44 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem44 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem44 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip45 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem45 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem45 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip46 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem46 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem46 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip47 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem47 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem47 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip48 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem48 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem48 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip49 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem49 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem49 = new DevExpress.Utils.ToolTipItem();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.wxGrid = new ValviVik.CribMaster.UI.WxGrid();
            this.wxGridView1 = new ValviVik.CribMaster.UI.WxGridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.genericBar = new DevExpress.XtraBars.Bar();
            this.newGenericButton = new DevExpress.XtraBars.BarButtonItem();
            this.propertiesGenericButton = new DevExpress.XtraBars.BarButtonItem();
            this.deleteGenericButton = new DevExpress.XtraBars.BarButtonItem();
            this.itemBar = new DevExpress.XtraBars.Bar();
            this.newItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.propertiesItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.deleteItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.webCatalogButton = new DevExpress.XtraBars.BarButtonItem();
            this.examineButton = new DevExpress.XtraBars.BarButtonItem();
            this.toggleKitViewButton = new DevExpress.XtraBars.BarButtonItem();
            this.searchBar = new DevExpress.XtraBars.Bar();
            this.helpButton = new DevExpress.XtraBars.BarButtonItem();
            this.searchTableButton = new DevExpress.XtraBars.BarButtonItem();
            this.clearSearchButton = new DevExpress.XtraBars.BarButtonItem();
            this.refreshTableButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.viewInactiveButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.warehouseButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.cribBinBar = new DevExpress.XtraBars.Bar();
            this.newCribButton = new DevExpress.XtraBars.BarButtonItem();
            this.newBinButton = new DevExpress.XtraBars.BarButtonItem();
            this.newItemCribBinButton = new DevExpress.XtraBars.BarButtonItem();
            this.propertiesCribBinButton = new DevExpress.XtraBars.BarButtonItem();
            this.deleteCribBinButton = new DevExpress.XtraBars.BarButtonItem();
            this.examineCribBinButton = new DevExpress.XtraBars.BarButtonItem();
            this.toPendingReworkButton = new DevExpress.XtraBars.BarButtonItem();
            this.adjustBinCountButton = new DevExpress.XtraBars.BarButtonItem();
            this.transferButton = new DevExpress.XtraBars.BarButtonItem();
            this.allCribsButton = new DevExpress.XtraBars.BarButtonItem();
            this.viewAuctionBinsButton = new DevExpress.XtraBars.BarButtonItem();
            this.serialBar = new DevExpress.XtraBars.Bar();
            this.newSerialButton = new DevExpress.XtraBars.BarButtonItem();
            this.propertiesSerialButton = new DevExpress.XtraBars.BarButtonItem();
            this.deleteSerialButton = new DevExpress.XtraBars.BarButtonItem();
            this.gaugeButton = new DevExpress.XtraBars.BarButtonItem();
            this.durableButton = new DevExpress.XtraBars.BarButtonItem();
            this.kitButton = new DevExpress.XtraBars.BarButtonItem();
            this.inspectedToolButton = new DevExpress.XtraBars.BarButtonItem();
            this.outOfServiceButton = new DevExpress.XtraBars.BarButtonItem();
            this.purchaseOrderBar = new DevExpress.XtraBars.Bar();
            this.newPoButton = new DevExpress.XtraBars.BarButtonItem();
            this.propertiesPoButton = new DevExpress.XtraBars.BarButtonItem();
            this.deletePoButton = new DevExpress.XtraBars.BarButtonItem();
            this.orderedButton = new DevExpress.XtraBars.BarButtonItem();
            this.requestedButton = new DevExpress.XtraBars.BarButtonItem();
            this.partialButton = new DevExpress.XtraBars.BarButtonItem();
            this.quoteButton = new DevExpress.XtraBars.BarButtonItem();
            this.approvedButton = new DevExpress.XtraBars.BarButtonItem();
            this.rejectedButton = new DevExpress.XtraBars.BarButtonItem();
            this.closedButton = new DevExpress.XtraBars.BarButtonItem();
            this.errorButton = new DevExpress.XtraBars.BarButtonItem();
            this.printApprovedPosButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.allPoDetailButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.PreviewPOButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.PrintPOButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.sendPOButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.woBar = new DevExpress.XtraBars.Bar();
            this.newWoButton = new DevExpress.XtraBars.BarButtonItem();
            this.propertiesWoButton = new DevExpress.XtraBars.BarButtonItem();
            this.deleteWoButton = new DevExpress.XtraBars.BarButtonItem();
            this.assignWoButton = new DevExpress.XtraBars.BarButtonItem();
            this.logLaborButton = new DevExpress.XtraBars.BarButtonItem();
            this.openWoButton = new DevExpress.XtraBars.BarButtonItem();
            this.assignedWoButton = new DevExpress.XtraBars.BarButtonItem();
            this.scheduledWoButton = new DevExpress.XtraBars.BarButtonItem();
            this.deferredWoButton = new DevExpress.XtraBars.BarButtonItem();
            this.partsNeededButton = new DevExpress.XtraBars.BarButtonItem();
            this.requestedWoButton = new DevExpress.XtraBars.BarButtonItem();
            this.closedWoButton = new DevExpress.XtraBars.BarButtonItem();
            this.rejectedWoButton = new DevExpress.XtraBars.BarButtonItem();
            this.offsiteWoButton = new DevExpress.XtraBars.BarButtonItem();
            this.assignedCurrentUserButton = new DevExpress.XtraBars.BarButtonItem();
            this.reservationsBar = new DevExpress.XtraBars.Bar();
            this.barLargeButtonItem10 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.reservationsPropertyButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.openReservationButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.approvedReservationButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.partialReservationButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.closedReservationButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.rejectedReservationButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.deferredReservationButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem9 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.reservationFilterMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barCheckItemAllReservations = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemRegularReservations = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemWalkInReservations = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemSystemReservations = new DevExpress.XtraBars.BarCheckItem();
            this.barItemPrintReservation = new DevExpress.XtraBars.BarLargeButtonItem();
            this.allReservationDetailsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.reportsBar = new DevExpress.XtraBars.Bar();
            this.newReportButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.propertiesReportButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.deleteReportButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.designNewReportButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.kitComponentPropButton = new DevExpress.XtraBars.BarButtonItem();
            this.addToKitButton = new DevExpress.XtraBars.BarButtonItem();
            this.removeFromKitButton = new DevExpress.XtraBars.BarButtonItem();
            this.parentKitButton = new DevExpress.XtraBars.BarButtonItem();
            this.expandKitButton = new DevExpress.XtraBars.BarButtonItem();
            this.assembleKitButton = new DevExpress.XtraBars.BarButtonItem();
            this.moveUpButton = new DevExpress.XtraBars.BarButtonItem();
            this.moveDownButton = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.sellAuctionButton = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
            this.barItemEditGrid = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl9 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl10 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl11 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl12 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl13 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl14 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl15 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl16 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl17 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl18 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl19 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl20 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl21 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl22 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl23 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl24 = new DevExpress.XtraBars.BarDockControl();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationFilterMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.wxGrid);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 343);
            this.mainLayoutControl.Margin = new System.Windows.Forms.Padding(2);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(770, 221);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // wxGrid
            // 
            // 
            // wxGrid.EmbeddedNavigator
            // 
            this.wxGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
            this.wxGrid.Location = new System.Drawing.Point(12, 12);
            this.wxGrid.MainView = this.wxGridView1;
            this.wxGrid.Margin = new System.Windows.Forms.Padding(2);
            this.wxGrid.MasterDetailMode = false;
            this.wxGrid.MenuManager = this.barManager1;
            this.wxGrid.Name = "wxGrid";
            this.wxGrid.Size = new System.Drawing.Size(746, 197);
            this.wxGrid.TabIndex = 4;
            this.wxGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.wxGrid.ViewName = null;
            this.wxGrid.DoubleClick += new System.EventHandler(this.wxGrid_DoubleClick);
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.GridControl = this.wxGrid;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.wxGridView1_ShowingEditor);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.genericBar,
            this.itemBar,
            this.searchBar,
            this.cribBinBar,
            this.serialBar,
            this.purchaseOrderBar,
            this.woBar,
            this.reservationsBar,
            this.reportsBar});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.propertiesGenericButton,
            this.newGenericButton,
            this.deleteGenericButton,
            this.helpButton,
            this.searchTableButton,
            this.clearSearchButton,
            this.webCatalogButton,
            this.examineButton,
            this.toggleKitViewButton,
            this.kitComponentPropButton,
            this.addToKitButton,
            this.removeFromKitButton,
            this.parentKitButton,
            this.expandKitButton,
            this.assembleKitButton,
            this.moveUpButton,
            this.moveDownButton,
            this.newItemButton,
            this.propertiesItemButton,
            this.barButtonItem3,
            this.newCribButton,
            this.newBinButton,
            this.newItemCribBinButton,
            this.propertiesCribBinButton,
            this.deleteCribBinButton,
            this.examineCribBinButton,
            this.toPendingReworkButton,
            this.adjustBinCountButton,
            this.transferButton,
            this.allCribsButton,
            this.sellAuctionButton,
            this.viewAuctionBinsButton,
            this.propertiesSerialButton,
            this.newSerialButton,
            this.deleteSerialButton,
            this.gaugeButton,
            this.durableButton,
            this.kitButton,
            this.inspectedToolButton,
            this.outOfServiceButton,
            this.propertiesPoButton,
            this.newPoButton,
            this.deletePoButton,
            this.orderedButton,
            this.requestedButton,
            this.partialButton,
            this.quoteButton,
            this.approvedButton,
            this.rejectedButton,
            this.closedButton,
            this.errorButton,
            this.deleteItemButton,
            this.propertiesWoButton,
            this.newWoButton,
            this.deleteWoButton,
            this.assignWoButton,
            this.logLaborButton,
            this.openWoButton,
            this.assignedWoButton,
            this.scheduledWoButton,
            this.deferredWoButton,
            this.partsNeededButton,
            this.requestedWoButton,
            this.closedWoButton,
            this.rejectedWoButton,
            this.offsiteWoButton,
            this.assignedCurrentUserButton,
            this.barLargeButtonItem2,
            this.openReservationButton,
            this.approvedReservationButton,
            this.partialReservationButton,
            this.closedReservationButton,
            this.rejectedReservationButton,
            this.deferredReservationButton,
            this.barLargeButtonItem9,
            this.barLargeButtonItem10,
            this.reservationsPropertyButton,
            this.barStaticItem1,
            this.barStaticItem2,
            this.barStaticItem3,
            this.barStaticItem4,
            this.barCheckItemAllReservations,
            this.barCheckItemRegularReservations,
            this.barCheckItemWalkInReservations,
            this.barCheckItemSystemReservations,
            this.PrintPOButton,
            this.PreviewPOButton,
            this.sendPOButton,
            this.printApprovedPosButton,
            this.allPoDetailButton,
            this.barItemEditGrid,
            this.barItemPrintReservation,
            this.refreshTableButton,
            this.viewInactiveButton,
            this.warehouseButton,
            this.newReportButton,
            this.propertiesReportButton,
            this.deleteReportButton,
            this.designNewReportButton,
            this.allReservationDetailsButton});
            this.barManager1.MainMenu = this.genericBar;
            this.barManager1.MaxItemId = 115;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            // 
            // genericBar
            // 
            this.genericBar.BarName = "Generic Options";
            this.genericBar.DockCol = 0;
            this.genericBar.DockRow = 0;
            this.genericBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.genericBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newGenericButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.propertiesGenericButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteGenericButton)});
            this.genericBar.OptionsBar.AllowQuickCustomization = false;
            this.genericBar.OptionsBar.DisableCustomization = true;
            this.genericBar.OptionsBar.Hidden = true;
            this.genericBar.OptionsBar.MultiLine = true;
            this.genericBar.OptionsBar.RotateWhenVertical = false;
            this.genericBar.Text = "GenericOptions";
            // 
            // newGenericButton
            // 
            this.newGenericButton.Caption = "New";
            this.newGenericButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.folder_add_32;
            this.newGenericButton.Id = 1;
            this.newGenericButton.Name = "newGenericButton";
            toolTipTitleItem1.Text = "New";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Create a new record";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.newGenericButton.SuperTip = superToolTip1;
            this.newGenericButton.Tag = "NewObject:T";
            this.newGenericButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // propertiesGenericButton
            // 
            this.propertiesGenericButton.Caption = "Properties";
            this.propertiesGenericButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.propertiesGenericButton.Id = 0;
            this.propertiesGenericButton.Name = "propertiesGenericButton";
            toolTipTitleItem2.Text = "Properties";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "View the property page for the selected item";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.propertiesGenericButton.SuperTip = superToolTip2;
            this.propertiesGenericButton.Tag = "PropertyPage";
            this.propertiesGenericButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PropertiesItemClick);
            // 
            // deleteGenericButton
            // 
            this.deleteGenericButton.Caption = "Delete";
            this.deleteGenericButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.deleteGenericButton.Id = 2;
            this.deleteGenericButton.Name = "deleteGenericButton";
            toolTipTitleItem3.Text = "Delete";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Delete record\r\n";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.deleteGenericButton.SuperTip = superToolTip3;
            this.deleteGenericButton.Tag = "DeleteObjectRecord";
            this.deleteGenericButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // itemBar
            // 
            this.itemBar.BarName = "Item Options";
            this.itemBar.DockCol = 0;
            this.itemBar.DockRow = 1;
            this.itemBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.itemBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.propertiesItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.webCatalogButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.examineButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleKitViewButton)});
            this.itemBar.OptionsBar.AllowQuickCustomization = false;
            this.itemBar.OptionsBar.DisableCustomization = true;
            this.itemBar.OptionsBar.Hidden = true;
            this.itemBar.OptionsBar.MultiLine = true;
            this.itemBar.OptionsBar.RotateWhenVertical = false;
            this.itemBar.Text = "Item Options";
            // 
            // newItemButton
            // 
            this.newItemButton.Caption = "New Item";
            this.newItemButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_add_32;
            this.newItemButton.Id = 18;
            this.newItemButton.Name = "newItemButton";
            toolTipTitleItem4.Text = "New";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "New Item";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.newItemButton.SuperTip = superToolTip4;
            this.newItemButton.Tag = "NewObject:INVENTRY";
            this.newItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // propertiesItemButton
            // 
            this.propertiesItemButton.Caption = "Properties";
            this.propertiesItemButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.propertiesItemButton.Id = 19;
            this.propertiesItemButton.Name = "propertiesItemButton";
            toolTipTitleItem5.Text = "Properties";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "View the property page for the selected item";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.propertiesItemButton.SuperTip = superToolTip5;
            this.propertiesItemButton.Tag = "PropertyPage";
            this.propertiesItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PropertiesItemClick);
            // 
            // deleteItemButton
            // 
            this.deleteItemButton.Caption = "Delete Item";
            this.deleteItemButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.deleteItemButton.Id = 57;
            this.deleteItemButton.Name = "deleteItemButton";
            toolTipTitleItem6.Text = "Delete";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Delete Item record";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.deleteItemButton.SuperTip = superToolTip6;
            this.deleteItemButton.Tag = "DeleteObjectRecord";
            this.deleteItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // webCatalogButton
            // 
            this.webCatalogButton.Caption = "Web Catalog";
            this.webCatalogButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.web_advertising_zoom_32;
            this.webCatalogButton.Hint = "Show Supplier Parts Catalog";
            this.webCatalogButton.Id = 6;
            this.webCatalogButton.Name = "webCatalogButton";
            this.webCatalogButton.Tag = "ShowCatalogPage";
            this.webCatalogButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // examineButton
            // 
            this.examineButton.Caption = "Examine";
            this.examineButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_zoom_32;
            this.examineButton.Id = 7;
            this.examineButton.Name = "examineButton";
            toolTipTitleItem7.Text = "Examine";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Examine Item";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.examineButton.SuperTip = superToolTip7;
            this.examineButton.Tag = "ExamineItem";
            this.examineButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // toggleKitViewButton
            // 
            this.toggleKitViewButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.toggleKitViewButton.Caption = "Toggle Kit View";
            this.toggleKitViewButton.Id = 8;
            this.toggleKitViewButton.Name = "toggleKitViewButton";
            this.toggleKitViewButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // searchBar
            // 
            this.searchBar.BarName = "Help/Search";
            this.searchBar.DockCol = 1;
            this.searchBar.DockRow = 0;
            this.searchBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.searchBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.helpButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.searchTableButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearSearchButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshTableButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewInactiveButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.warehouseButton)});
            this.searchBar.Offset = 475;
            this.searchBar.OptionsBar.AllowQuickCustomization = false;
            this.searchBar.OptionsBar.DisableCustomization = true;
            this.searchBar.OptionsBar.Hidden = true;
            this.searchBar.OptionsBar.MultiLine = true;
            this.searchBar.OptionsBar.RotateWhenVertical = false;
            this.searchBar.Text = "Help/Search";
            // 
            // helpButton
            // 
            this.helpButton.Caption = "Help";
            this.helpButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.help_32;
            this.helpButton.Hint = "CribMaster help";
            this.helpButton.Id = 3;
            this.helpButton.Name = "helpButton";
            this.helpButton.Tag = "CribMasterHelp";
            this.helpButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // searchTableButton
            // 
            this.searchTableButton.Caption = "Search Table";
            this.searchTableButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_zoom_32;
            this.searchTableButton.Id = 4;
            this.searchTableButton.Name = "searchTableButton";
            toolTipTitleItem8.Text = "Filter";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Build a grid filter";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.searchTableButton.SuperTip = superToolTip8;
            this.searchTableButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchTableButton_ItemClick);
            // 
            // clearSearchButton
            // 
            this.clearSearchButton.Caption = "Clear Search";
            this.clearSearchButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_close_32;
            this.clearSearchButton.Id = 5;
            this.clearSearchButton.Name = "clearSearchButton";
            toolTipTitleItem9.Text = "Clear Filter";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Clear filter criteria";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.clearSearchButton.SuperTip = superToolTip9;
            this.clearSearchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearSearchButton_ItemClick);
            // 
            // refreshTableButton
            // 
            this.refreshTableButton.Caption = "Refresh";
            this.refreshTableButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.refresh_32;
            this.refreshTableButton.Hint = "Reload list from database";
            this.refreshTableButton.Id = 107;
            this.refreshTableButton.Name = "refreshTableButton";
            this.refreshTableButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.refreshTableButton_ItemClick);
            // 
            // viewInactiveButton
            // 
            this.viewInactiveButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.viewInactiveButton.Caption = "Show Inactive";
            this.viewInactiveButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.time_zoom_inactive_32;
            this.viewInactiveButton.Hint = "Show inactive entries";
            this.viewInactiveButton.Id = 108;
            this.viewInactiveButton.Name = "viewInactiveButton";
            this.viewInactiveButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewInactiveButton_ItemClick);
            // 
            // warehouseButton
            // 
            this.warehouseButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.warehouseButton.Caption = "Data Warehouse";
            this.warehouseButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.location_zoom_32;
            this.warehouseButton.Hint = "Toggle view contents between Data Warehouse and local database";
            this.warehouseButton.Id = 109;
            this.warehouseButton.Name = "warehouseButton";
            this.warehouseButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.warehouseButton_ItemClick);
            // 
            // cribBinBar
            // 
            this.cribBinBar.BarName = "CribBin Options";
            this.cribBinBar.DockCol = 0;
            this.cribBinBar.DockRow = 2;
            this.cribBinBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.cribBinBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newCribButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.newBinButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.newItemCribBinButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.propertiesCribBinButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteCribBinButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.examineCribBinButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.toPendingReworkButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.adjustBinCountButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.transferButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.allCribsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewAuctionBinsButton)});
            this.cribBinBar.OptionsBar.AllowQuickCustomization = false;
            this.cribBinBar.OptionsBar.DisableCustomization = true;
            this.cribBinBar.OptionsBar.Hidden = true;
            this.cribBinBar.OptionsBar.MultiLine = true;
            this.cribBinBar.OptionsBar.RotateWhenVertical = false;
            this.cribBinBar.Text = "CribBin Options";
            // 
            // newCribButton
            // 
            this.newCribButton.Caption = "New Crib";
            this.newCribButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.folder_add_32;
            this.newCribButton.Id = 21;
            this.newCribButton.Name = "newCribButton";
            toolTipTitleItem10.Text = "New crib";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Add a new crib record";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            this.newCribButton.SuperTip = superToolTip10;
            this.newCribButton.Tag = "NewObject:Crib";
            this.newCribButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // newBinButton
            // 
            this.newBinButton.Caption = "New Bin";
            this.newBinButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_add_32;
            this.newBinButton.Id = 22;
            this.newBinButton.Name = "newBinButton";
            toolTipTitleItem11.Text = "New bin";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Add a new bin record";
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem11);
            this.newBinButton.SuperTip = superToolTip11;
            this.newBinButton.Tag = "NewObject:STATION";
            this.newBinButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // newItemCribBinButton
            // 
            this.newItemCribBinButton.Caption = "New Item";
            this.newItemCribBinButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_add_32;
            this.newItemCribBinButton.Id = 23;
            this.newItemCribBinButton.Name = "newItemCribBinButton";
            toolTipTitleItem12.Text = "New Item";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Add a new item record";
            superToolTip12.Items.Add(toolTipTitleItem12);
            superToolTip12.Items.Add(toolTipItem12);
            this.newItemCribBinButton.SuperTip = superToolTip12;
            this.newItemCribBinButton.Tag = "NewObject:INVENTRY";
            this.newItemCribBinButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // propertiesCribBinButton
            // 
            this.propertiesCribBinButton.Caption = "Bin Properties";
            this.propertiesCribBinButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.propertiesCribBinButton.Id = 24;
            this.propertiesCribBinButton.Name = "propertiesCribBinButton";
            toolTipTitleItem13.Text = "Properties";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "View property page for the selected crib bin";
            superToolTip13.Items.Add(toolTipTitleItem13);
            superToolTip13.Items.Add(toolTipItem13);
            this.propertiesCribBinButton.SuperTip = superToolTip13;
            this.propertiesCribBinButton.Tag = "PropertyPage";
            this.propertiesCribBinButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PropertiesItemClick);
            // 
            // deleteCribBinButton
            // 
            this.deleteCribBinButton.Caption = "Delete Bin";
            this.deleteCribBinButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.deleteCribBinButton.Id = 25;
            this.deleteCribBinButton.Name = "deleteCribBinButton";
            this.deleteCribBinButton.Tag = "DeleteObjectRecord";
            this.deleteCribBinButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // examineCribBinButton
            // 
            this.examineCribBinButton.Caption = "Examine Bin";
            this.examineCribBinButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_zoom_32;
            this.examineCribBinButton.Id = 26;
            this.examineCribBinButton.Name = "examineCribBinButton";
            toolTipTitleItem14.Text = "Examine";
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = "Examine Item";
            superToolTip14.Items.Add(toolTipTitleItem14);
            superToolTip14.Items.Add(toolTipItem14);
            this.examineCribBinButton.SuperTip = superToolTip14;
            this.examineCribBinButton.Tag = "ExamineItem";
            this.examineCribBinButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // toPendingReworkButton
            // 
            this.toPendingReworkButton.Caption = "To Pending Rework";
            this.toPendingReworkButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.tools_next_32;
            this.toPendingReworkButton.Id = 27;
            this.toPendingReworkButton.Name = "toPendingReworkButton";
            toolTipTitleItem15.Text = "To Pending Rework";
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = "Choose items to send to pending rework";
            superToolTip15.Items.Add(toolTipTitleItem15);
            superToolTip15.Items.Add(toolTipItem15);
            this.toPendingReworkButton.SuperTip = superToolTip15;
            this.toPendingReworkButton.Tag = "BinToRework";
            this.toPendingReworkButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // adjustBinCountButton
            // 
            this.adjustBinCountButton.Caption = "Adjust Bin Count";
            this.adjustBinCountButton.Id = 28;
            this.adjustBinCountButton.Name = "adjustBinCountButton";
            this.adjustBinCountButton.Tag = "NotImplemented";
            this.adjustBinCountButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // transferButton
            // 
            this.transferButton.Caption = "Transfer";
            this.transferButton.Id = 29;
            this.transferButton.Name = "transferButton";
            this.transferButton.Tag = "NotImplemented";
            this.transferButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // allCribsButton
            // 
            this.allCribsButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.allCribsButton.Caption = "All Cribs";
            this.allCribsButton.Id = 30;
            this.allCribsButton.Name = "allCribsButton";
            this.allCribsButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // viewAuctionBinsButton
            // 
            this.viewAuctionBinsButton.Caption = "View Auction Bins";
            this.viewAuctionBinsButton.Id = 32;
            this.viewAuctionBinsButton.Name = "viewAuctionBinsButton";
            this.viewAuctionBinsButton.Tag = "NotImplemented";
            this.viewAuctionBinsButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.viewAuctionBinsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // serialBar
            // 
            this.serialBar.BarName = "Serial Options";
            this.serialBar.DockCol = 0;
            this.serialBar.DockRow = 4;
            this.serialBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.serialBar.FloatLocation = new System.Drawing.Point(486, 273);
            this.serialBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newSerialButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.propertiesSerialButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteSerialButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.gaugeButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.durableButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.kitButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.inspectedToolButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.outOfServiceButton, true)});
            this.serialBar.OptionsBar.AllowQuickCustomization = false;
            this.serialBar.OptionsBar.DisableCustomization = true;
            this.serialBar.OptionsBar.Hidden = true;
            this.serialBar.OptionsBar.MultiLine = true;
            this.serialBar.OptionsBar.RotateWhenVertical = false;
            this.serialBar.Text = "Serial Options";
            // 
            // newSerialButton
            // 
            this.newSerialButton.Caption = "New Serial Id";
            this.newSerialButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.folder_add_32;
            this.newSerialButton.Id = 35;
            this.newSerialButton.Name = "newSerialButton";
            toolTipTitleItem16.Text = "New Serial ID";
            toolTipItem16.LeftIndent = 6;
            toolTipItem16.Text = "Add a new Serial ID record";
            superToolTip16.Items.Add(toolTipTitleItem16);
            superToolTip16.Items.Add(toolTipItem16);
            this.newSerialButton.SuperTip = superToolTip16;
            this.newSerialButton.Tag = "NewObject:ItemSerial";
            this.newSerialButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // propertiesSerialButton
            // 
            this.propertiesSerialButton.Caption = "Serial ID Properties";
            this.propertiesSerialButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.propertiesSerialButton.Id = 34;
            this.propertiesSerialButton.Name = "propertiesSerialButton";
            toolTipTitleItem17.Text = "Properties";
            toolTipItem17.LeftIndent = 6;
            toolTipItem17.Text = "View the property page of the selected serial ID";
            superToolTip17.Items.Add(toolTipTitleItem17);
            superToolTip17.Items.Add(toolTipItem17);
            this.propertiesSerialButton.SuperTip = superToolTip17;
            this.propertiesSerialButton.Tag = "PropertyPage";
            this.propertiesSerialButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PropertiesItemClick);
            // 
            // deleteSerialButton
            // 
            this.deleteSerialButton.Caption = "Delete Serial Id";
            this.deleteSerialButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.deleteSerialButton.Id = 36;
            this.deleteSerialButton.Name = "deleteSerialButton";
            toolTipTitleItem18.Text = "Delete Serial ID";
            toolTipItem18.LeftIndent = 6;
            toolTipItem18.Text = "Delete the current Serial ID record";
            superToolTip18.Items.Add(toolTipTitleItem18);
            superToolTip18.Items.Add(toolTipItem18);
            this.deleteSerialButton.SuperTip = superToolTip18;
            this.deleteSerialButton.Tag = "DeleteObjectRecord";
            this.deleteSerialButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // gaugeButton
            // 
            this.gaugeButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gaugeButton.Appearance.Options.UseFont = true;
            this.gaugeButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.gaugeButton.Caption = "G";
            this.gaugeButton.Id = 37;
            this.gaugeButton.Name = "gaugeButton";
            this.gaugeButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem19.Text = "Gauge";
            toolTipItem19.LeftIndent = 6;
            toolTipItem19.Text = "Show gauges";
            superToolTip19.Items.Add(toolTipTitleItem19);
            superToolTip19.Items.Add(toolTipItem19);
            this.gaugeButton.SuperTip = superToolTip19;
            this.gaugeButton.Tag = "ItemType:3";
            this.gaugeButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // durableButton
            // 
            this.durableButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.durableButton.Appearance.Options.UseFont = true;
            this.durableButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.durableButton.Caption = "D";
            this.durableButton.Id = 38;
            this.durableButton.Name = "durableButton";
            this.durableButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem20.Text = "Durable";
            toolTipItem20.LeftIndent = 6;
            toolTipItem20.Text = "Show durables";
            superToolTip20.Items.Add(toolTipTitleItem20);
            superToolTip20.Items.Add(toolTipItem20);
            this.durableButton.SuperTip = superToolTip20;
            this.durableButton.Tag = "ItemType:2";
            this.durableButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // kitButton
            // 
            this.kitButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kitButton.Appearance.Options.UseFont = true;
            this.kitButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.kitButton.Caption = "K";
            this.kitButton.Id = 39;
            this.kitButton.Name = "kitButton";
            this.kitButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem21.Text = "Kit";
            toolTipItem21.LeftIndent = 6;
            toolTipItem21.Text = "Show Kits";
            superToolTip21.Items.Add(toolTipTitleItem21);
            superToolTip21.Items.Add(toolTipItem21);
            this.kitButton.SuperTip = superToolTip21;
            this.kitButton.Tag = "ItemType:4";
            this.kitButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // inspectedToolButton
            // 
            this.inspectedToolButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inspectedToolButton.Appearance.Options.UseFont = true;
            this.inspectedToolButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.inspectedToolButton.Caption = "I";
            this.inspectedToolButton.Id = 40;
            this.inspectedToolButton.Name = "inspectedToolButton";
            this.inspectedToolButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem22.Text = "Inspected Tool";
            toolTipItem22.LeftIndent = 6;
            toolTipItem22.Text = "Show inspected tools\r\n";
            superToolTip22.Items.Add(toolTipTitleItem22);
            superToolTip22.Items.Add(toolTipItem22);
            this.inspectedToolButton.SuperTip = superToolTip22;
            this.inspectedToolButton.Tag = "InspectedTool:true";
            this.inspectedToolButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // outOfServiceButton
            // 
            this.outOfServiceButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.outOfServiceButton.Caption = "OutOfService";
            this.outOfServiceButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.time_zoom_inactive_32;
            this.outOfServiceButton.Hint = "View out of service/scrapped entries";
            this.outOfServiceButton.Id = 41;
            this.outOfServiceButton.Name = "outOfServiceButton";
            this.outOfServiceButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewInactiveButton_ItemClick);
            // 
            // purchaseOrderBar
            // 
            this.purchaseOrderBar.BarName = "PO Options";
            this.purchaseOrderBar.DockCol = 0;
            this.purchaseOrderBar.DockRow = 3;
            this.purchaseOrderBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.purchaseOrderBar.FloatLocation = new System.Drawing.Point(248, 361);
            this.purchaseOrderBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newPoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.propertiesPoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deletePoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.orderedButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.requestedButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.partialButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.quoteButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.approvedButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.rejectedButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.closedButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.errorButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.printApprovedPosButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.allPoDetailButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.PreviewPOButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.PrintPOButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.sendPOButton)});
            this.purchaseOrderBar.OptionsBar.AllowQuickCustomization = false;
            this.purchaseOrderBar.OptionsBar.DisableCustomization = true;
            this.purchaseOrderBar.OptionsBar.Hidden = true;
            this.purchaseOrderBar.OptionsBar.MultiLine = true;
            this.purchaseOrderBar.OptionsBar.RotateWhenVertical = false;
            this.purchaseOrderBar.Text = "PO Options";
            // 
            // newPoButton
            // 
            this.newPoButton.Caption = "New PO";
            this.newPoButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.folder_add_32;
            this.newPoButton.Id = 44;
            this.newPoButton.Name = "newPoButton";
            toolTipTitleItem23.Text = "New PO";
            toolTipItem23.LeftIndent = 6;
            toolTipItem23.Text = "Create a new purchase order";
            superToolTip23.Items.Add(toolTipTitleItem23);
            superToolTip23.Items.Add(toolTipItem23);
            this.newPoButton.SuperTip = superToolTip23;
            this.newPoButton.Tag = "AuthorizePurchasing";
            this.newPoButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // propertiesPoButton
            // 
            this.propertiesPoButton.Caption = "Properties";
            this.propertiesPoButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.propertiesPoButton.Id = 43;
            this.propertiesPoButton.Name = "propertiesPoButton";
            toolTipTitleItem24.Text = "Properties";
            toolTipItem24.LeftIndent = 6;
            toolTipItem24.Text = "View property page of selected purchase order";
            superToolTip24.Items.Add(toolTipTitleItem24);
            superToolTip24.Items.Add(toolTipItem24);
            this.propertiesPoButton.SuperTip = superToolTip24;
            this.propertiesPoButton.Tag = "PropertyPage";
            this.propertiesPoButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PropertiesItemClick);
            // 
            // deletePoButton
            // 
            this.deletePoButton.Caption = "Delete PO";
            this.deletePoButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.deletePoButton.Id = 45;
            this.deletePoButton.Name = "deletePoButton";
            toolTipTitleItem25.Text = "Delete PO";
            toolTipItem25.LeftIndent = 6;
            toolTipItem25.Text = "Delete the current purchase order";
            superToolTip25.Items.Add(toolTipTitleItem25);
            superToolTip25.Items.Add(toolTipItem25);
            this.deletePoButton.SuperTip = superToolTip25;
            this.deletePoButton.Tag = "DeleteObjectRecord";
            this.deletePoButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // orderedButton
            // 
            this.orderedButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.orderedButton.Appearance.Options.UseFont = true;
            this.orderedButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.orderedButton.Caption = "O";
            this.orderedButton.Id = 47;
            this.orderedButton.Name = "orderedButton";
            this.orderedButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem26.Text = "Ordered";
            toolTipItem26.LeftIndent = 6;
            toolTipItem26.Text = "View Ordered POs";
            superToolTip26.Items.Add(toolTipTitleItem26);
            superToolTip26.Items.Add(toolTipItem26);
            this.orderedButton.SuperTip = superToolTip26;
            this.orderedButton.Tag = "POStatusNo:0";
            this.orderedButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // requestedButton
            // 
            this.requestedButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.requestedButton.Appearance.Options.UseFont = true;
            this.requestedButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.requestedButton.Caption = "R";
            this.requestedButton.Id = 48;
            this.requestedButton.Name = "requestedButton";
            this.requestedButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem27.Text = "Requested";
            toolTipItem27.LeftIndent = 6;
            toolTipItem27.Text = "View Requested POs";
            superToolTip27.Items.Add(toolTipTitleItem27);
            superToolTip27.Items.Add(toolTipItem27);
            this.requestedButton.SuperTip = superToolTip27;
            this.requestedButton.Tag = "POStatusNo:3";
            this.requestedButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // partialButton
            // 
            this.partialButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.partialButton.Appearance.Options.UseFont = true;
            this.partialButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.partialButton.Caption = "P";
            this.partialButton.Id = 49;
            this.partialButton.Name = "partialButton";
            this.partialButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem28.Text = "Partial";
            toolTipItem28.LeftIndent = 6;
            toolTipItem28.Text = "View Partial POs";
            superToolTip28.Items.Add(toolTipTitleItem28);
            superToolTip28.Items.Add(toolTipItem28);
            this.partialButton.SuperTip = superToolTip28;
            this.partialButton.Tag = "POStatusNo:2";
            this.partialButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // quoteButton
            // 
            this.quoteButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.quoteButton.Appearance.Options.UseFont = true;
            this.quoteButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.quoteButton.Caption = "Q";
            this.quoteButton.Id = 50;
            this.quoteButton.Name = "quoteButton";
            this.quoteButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem29.Text = "Quote";
            toolTipItem29.LeftIndent = 6;
            toolTipItem29.Text = "View POs Waiting For Quote";
            superToolTip29.Items.Add(toolTipTitleItem29);
            superToolTip29.Items.Add(toolTipItem29);
            this.quoteButton.SuperTip = superToolTip29;
            this.quoteButton.Tag = "POStatusNo:4";
            this.quoteButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // approvedButton
            // 
            this.approvedButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.approvedButton.Appearance.Options.UseFont = true;
            this.approvedButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.approvedButton.Caption = "A";
            this.approvedButton.Id = 51;
            this.approvedButton.Name = "approvedButton";
            this.approvedButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem30.Text = "Approved";
            toolTipItem30.LeftIndent = 6;
            toolTipItem30.Text = "View Approved POs";
            superToolTip30.Items.Add(toolTipTitleItem30);
            superToolTip30.Items.Add(toolTipItem30);
            this.approvedButton.SuperTip = superToolTip30;
            this.approvedButton.Tag = "POStatusNo:5";
            this.approvedButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // rejectedButton
            // 
            this.rejectedButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Strikeout))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rejectedButton.Appearance.Options.UseFont = true;
            this.rejectedButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.rejectedButton.Caption = "R";
            this.rejectedButton.Id = 52;
            this.rejectedButton.Name = "rejectedButton";
            this.rejectedButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem31.Text = "Rejected";
            toolTipItem31.LeftIndent = 6;
            toolTipItem31.Text = "View Rejected POs";
            superToolTip31.Items.Add(toolTipTitleItem31);
            superToolTip31.Items.Add(toolTipItem31);
            this.rejectedButton.SuperTip = superToolTip31;
            this.rejectedButton.Tag = "POStatusNo:6";
            this.rejectedButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // closedButton
            // 
            this.closedButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closedButton.Appearance.Options.UseFont = true;
            this.closedButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.closedButton.Caption = "C";
            this.closedButton.Id = 53;
            this.closedButton.Name = "closedButton";
            this.closedButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem32.Text = "Closed";
            toolTipItem32.LeftIndent = 6;
            toolTipItem32.Text = "View Closed POs";
            superToolTip32.Items.Add(toolTipTitleItem32);
            superToolTip32.Items.Add(toolTipItem32);
            this.closedButton.SuperTip = superToolTip32;
            this.closedButton.Tag = "POStatusNo:1";
            this.closedButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // errorButton
            // 
            this.errorButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorButton.Appearance.Options.UseFont = true;
            this.errorButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.errorButton.Caption = "E";
            this.errorButton.Id = 54;
            this.errorButton.Name = "errorButton";
            this.errorButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem33.Text = "Error";
            toolTipItem33.LeftIndent = 6;
            toolTipItem33.Text = "View POs with error status";
            superToolTip33.Items.Add(toolTipTitleItem33);
            superToolTip33.Items.Add(toolTipItem33);
            this.errorButton.SuperTip = superToolTip33;
            this.errorButton.Tag = "POStatusNo:7";
            this.errorButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // printApprovedPosButton
            // 
            this.printApprovedPosButton.Caption = "Print Approved POs";
            this.printApprovedPosButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.Print_approved_PO_32;
            this.printApprovedPosButton.Hint = "Print POs in Approved status that were approved by you";
            this.printApprovedPosButton.Id = 101;
            this.printApprovedPosButton.Name = "printApprovedPosButton";
            this.printApprovedPosButton.Tag = "PrintApprovedPOs";
            this.printApprovedPosButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // allPoDetailButton
            // 
            this.allPoDetailButton.Caption = "PO Detail Items";
            this.allPoDetailButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.all_po_32;
            this.allPoDetailButton.Hint = "Display the PO Detail _gridView";
            this.allPoDetailButton.Id = 102;
            this.allPoDetailButton.Name = "allPoDetailButton";
            this.allPoDetailButton.Tag = "PODetailObjectList";
            this.allPoDetailButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // PreviewPOButton
            // 
            this.PreviewPOButton.Caption = "Preview PO";
            this.PreviewPOButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.preview_32;
            this.PreviewPOButton.Hint = "Preview selected PO";
            this.PreviewPOButton.Id = 99;
            this.PreviewPOButton.Name = "PreviewPOButton";
            this.PreviewPOButton.Tag = "PreviewPO";
            this.PreviewPOButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // PrintPOButton
            // 
            this.PrintPOButton.Caption = "Print PO";
            this.PrintPOButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.printer_321;
            this.PrintPOButton.Hint = "Print selected PO";
            this.PrintPOButton.Id = 98;
            this.PrintPOButton.Name = "PrintPOButton";
            this.PrintPOButton.Tag = "PrintPO";
            this.PrintPOButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // sendPOButton
            // 
            this.sendPOButton.Caption = "Send PO";
            this.sendPOButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.web_mail_32;
            this.sendPOButton.Hint = "Send selected PO (EMail, FTP)";
            this.sendPOButton.Id = 100;
            this.sendPOButton.Name = "sendPOButton";
            this.sendPOButton.Tag = "SendPO";
            this.sendPOButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // woBar
            // 
            this.woBar.BarName = "Work Order Options";
            this.woBar.DockCol = 0;
            this.woBar.DockRow = 5;
            this.woBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.woBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newWoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.propertiesWoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteWoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.assignWoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.logLaborButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.openWoButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.assignedWoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.scheduledWoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deferredWoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.partsNeededButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.requestedWoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.closedWoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.rejectedWoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.offsiteWoButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.assignedCurrentUserButton, true)});
            this.woBar.OptionsBar.AllowQuickCustomization = false;
            this.woBar.OptionsBar.DisableCustomization = true;
            this.woBar.OptionsBar.Hidden = true;
            this.woBar.OptionsBar.MultiLine = true;
            this.woBar.OptionsBar.RotateWhenVertical = false;
            this.woBar.Text = "Work Order Options";
            // 
            // newWoButton
            // 
            this.newWoButton.Caption = "New WO";
            this.newWoButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.folder_add_32;
            this.newWoButton.Id = 59;
            this.newWoButton.Name = "newWoButton";
            toolTipTitleItem34.Text = "New WO";
            toolTipItem34.LeftIndent = 6;
            toolTipItem34.Text = "Add a new Work Order record";
            superToolTip34.Items.Add(toolTipTitleItem34);
            superToolTip34.Items.Add(toolTipItem34);
            this.newWoButton.SuperTip = superToolTip34;
            this.newWoButton.Tag = "NewObject:WO";
            this.newWoButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // propertiesWoButton
            // 
            this.propertiesWoButton.Caption = "WO Properties";
            this.propertiesWoButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.propertiesWoButton.Id = 58;
            this.propertiesWoButton.Name = "propertiesWoButton";
            toolTipTitleItem35.Text = "Properties";
            toolTipItem35.LeftIndent = 6;
            toolTipItem35.Text = "View the property page of the selected work order\r\n";
            superToolTip35.Items.Add(toolTipTitleItem35);
            superToolTip35.Items.Add(toolTipItem35);
            this.propertiesWoButton.SuperTip = superToolTip35;
            this.propertiesWoButton.Tag = "PropertyPage";
            this.propertiesWoButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PropertiesItemClick);
            // 
            // deleteWoButton
            // 
            this.deleteWoButton.Caption = "Delete WO";
            this.deleteWoButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.deleteWoButton.Id = 60;
            this.deleteWoButton.Name = "deleteWoButton";
            toolTipTitleItem36.Text = "Delete";
            toolTipItem36.LeftIndent = 6;
            toolTipItem36.Text = "Delete work order";
            superToolTip36.Items.Add(toolTipTitleItem36);
            superToolTip36.Items.Add(toolTipItem36);
            this.deleteWoButton.SuperTip = superToolTip36;
            this.deleteWoButton.Tag = "DeleteObjectRecord";
            this.deleteWoButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // assignWoButton
            // 
            this.assignWoButton.Caption = "Assign";
            this.assignWoButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.machine_operator_ok_32;
            this.assignWoButton.Hint = "Assign employees to selected Work Order";
            this.assignWoButton.Id = 61;
            this.assignWoButton.Name = "assignWoButton";
            this.assignWoButton.Tag = "WorkOrderAssignments";
            this.assignWoButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // logLaborButton
            // 
            this.logLaborButton.Caption = "Log Labor";
            this.logLaborButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.machine_operator_clock_32;
            this.logLaborButton.Hint = "Log labor for selected Work Order";
            this.logLaborButton.Id = 62;
            this.logLaborButton.Name = "logLaborButton";
            this.logLaborButton.Tag = "LogLabor";
            this.logLaborButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // openWoButton
            // 
            this.openWoButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.openWoButton.Appearance.Options.UseFont = true;
            this.openWoButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.openWoButton.Caption = "O";
            this.openWoButton.Id = 63;
            this.openWoButton.Name = "openWoButton";
            this.openWoButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem37.Text = "Open";
            toolTipItem37.LeftIndent = 6;
            toolTipItem37.Text = "View Open Work Orders";
            superToolTip37.Items.Add(toolTipTitleItem37);
            superToolTip37.Items.Add(toolTipItem37);
            this.openWoButton.SuperTip = superToolTip37;
            this.openWoButton.Tag = "WOStatusNo:0";
            this.openWoButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // assignedWoButton
            // 
            this.assignedWoButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.assignedWoButton.Appearance.Options.UseFont = true;
            this.assignedWoButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.assignedWoButton.Caption = "A";
            this.assignedWoButton.Id = 64;
            this.assignedWoButton.Name = "assignedWoButton";
            this.assignedWoButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem38.Text = "Assigned";
            toolTipItem38.LeftIndent = 6;
            toolTipItem38.Text = "View Assigned Work Orders";
            superToolTip38.Items.Add(toolTipTitleItem38);
            superToolTip38.Items.Add(toolTipItem38);
            this.assignedWoButton.SuperTip = superToolTip38;
            this.assignedWoButton.Tag = "WOStatusNo:1";
            this.assignedWoButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // scheduledWoButton
            // 
            this.scheduledWoButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scheduledWoButton.Appearance.Options.UseFont = true;
            this.scheduledWoButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.scheduledWoButton.Caption = "S";
            this.scheduledWoButton.Id = 65;
            this.scheduledWoButton.Name = "scheduledWoButton";
            this.scheduledWoButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem39.Text = "Scheduled";
            toolTipItem39.LeftIndent = 6;
            toolTipItem39.Text = "View Scheduled Work Orders";
            superToolTip39.Items.Add(toolTipTitleItem39);
            superToolTip39.Items.Add(toolTipItem39);
            this.scheduledWoButton.SuperTip = superToolTip39;
            this.scheduledWoButton.Tag = "WOStatusNo:2";
            this.scheduledWoButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // deferredWoButton
            // 
            this.deferredWoButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deferredWoButton.Appearance.Options.UseFont = true;
            this.deferredWoButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.deferredWoButton.Caption = "D";
            this.deferredWoButton.Id = 66;
            this.deferredWoButton.Name = "deferredWoButton";
            this.deferredWoButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem40.Text = "Deferred";
            toolTipItem40.LeftIndent = 6;
            toolTipItem40.Text = "View Deferred Work Orders";
            superToolTip40.Items.Add(toolTipTitleItem40);
            superToolTip40.Items.Add(toolTipItem40);
            this.deferredWoButton.SuperTip = superToolTip40;
            this.deferredWoButton.Tag = "WOStatusNo:3";
            this.deferredWoButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // partsNeededButton
            // 
            this.partsNeededButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.partsNeededButton.Appearance.Options.UseFont = true;
            this.partsNeededButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.partsNeededButton.Caption = "P";
            this.partsNeededButton.Id = 67;
            this.partsNeededButton.Name = "partsNeededButton";
            this.partsNeededButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem41.Text = "Parts Needed";
            toolTipItem41.LeftIndent = 6;
            toolTipItem41.Text = "View WOs with Parts Needed";
            superToolTip41.Items.Add(toolTipTitleItem41);
            superToolTip41.Items.Add(toolTipItem41);
            this.partsNeededButton.SuperTip = superToolTip41;
            this.partsNeededButton.Tag = "WOStatusNo:4";
            this.partsNeededButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // requestedWoButton
            // 
            this.requestedWoButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.requestedWoButton.Appearance.Options.UseFont = true;
            this.requestedWoButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.requestedWoButton.Caption = "R";
            this.requestedWoButton.Id = 68;
            this.requestedWoButton.Name = "requestedWoButton";
            this.requestedWoButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem42.Text = "Requested";
            toolTipItem42.LeftIndent = 6;
            toolTipItem42.Text = "View Requested WOs";
            superToolTip42.Items.Add(toolTipTitleItem42);
            superToolTip42.Items.Add(toolTipItem42);
            this.requestedWoButton.SuperTip = superToolTip42;
            this.requestedWoButton.Tag = "WOStatusNo:8";
            this.requestedWoButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // closedWoButton
            // 
            this.closedWoButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closedWoButton.Appearance.Options.UseFont = true;
            this.closedWoButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.closedWoButton.Caption = "C";
            this.closedWoButton.Id = 69;
            this.closedWoButton.Name = "closedWoButton";
            this.closedWoButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem43.Text = "Closed";
            toolTipItem43.LeftIndent = 6;
            toolTipItem43.Text = "View Closed Work Orders\r\n";
            superToolTip43.Items.Add(toolTipTitleItem43);
            superToolTip43.Items.Add(toolTipItem43);
            this.closedWoButton.SuperTip = superToolTip43;
            this.closedWoButton.Tag = "WOStatusNo:5";
            this.closedWoButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // rejectedWoButton
            // 
            this.rejectedWoButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Strikeout))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rejectedWoButton.Appearance.Options.UseFont = true;
            this.rejectedWoButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.rejectedWoButton.Caption = "R";
            this.rejectedWoButton.Id = 70;
            this.rejectedWoButton.Name = "rejectedWoButton";
            this.rejectedWoButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem44.Text = "Rejected";
            toolTipItem44.LeftIndent = 6;
            toolTipItem44.Text = "View Rejected Work Orders";
            superToolTip44.Items.Add(toolTipTitleItem44);
            superToolTip44.Items.Add(toolTipItem44);
            this.rejectedWoButton.SuperTip = superToolTip44;
            this.rejectedWoButton.Tag = "WOStatusNo:7";
            this.rejectedWoButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // offsiteWoButton
            // 
            this.offsiteWoButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.offsiteWoButton.Appearance.Options.UseFont = true;
            this.offsiteWoButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.offsiteWoButton.Caption = "OS";
            this.offsiteWoButton.Id = 71;
            this.offsiteWoButton.Name = "offsiteWoButton";
            toolTipTitleItem45.Text = "Off Site";
            toolTipItem45.LeftIndent = 6;
            toolTipItem45.Text = "View Off-Site Work Orders";
            superToolTip45.Items.Add(toolTipTitleItem45);
            superToolTip45.Items.Add(toolTipItem45);
            this.offsiteWoButton.SuperTip = superToolTip45;
            this.offsiteWoButton.Tag = "WOStatusNo:6";
            this.offsiteWoButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // assignedCurrentUserButton
            // 
            this.assignedCurrentUserButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.assignedCurrentUserButton.Caption = "Assigned (Current User)";
            this.assignedCurrentUserButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.machine_operator_down_32;
            this.assignedCurrentUserButton.Hint = "View work orders assigned to current user";
            this.assignedCurrentUserButton.Id = 72;
            this.assignedCurrentUserButton.Name = "assignedCurrentUserButton";
            this.assignedCurrentUserButton.Tag = "AssignedCurrentUser";
            this.assignedCurrentUserButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // reservationsBar
            // 
            this.reservationsBar.BarName = "Reservation Options";
            this.reservationsBar.DockCol = 0;
            this.reservationsBar.DockRow = 6;
            this.reservationsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.reservationsBar.FloatLocation = new System.Drawing.Point(315, 474);
            this.reservationsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem10),
            new DevExpress.XtraBars.LinkPersistInfo(this.reservationsPropertyButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.openReservationButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.approvedReservationButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.partialReservationButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.closedReservationButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.rejectedReservationButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deferredReservationButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem9, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrintReservation),
            new DevExpress.XtraBars.LinkPersistInfo(this.allReservationDetailsButton)});
            this.reservationsBar.OptionsBar.AllowQuickCustomization = false;
            this.reservationsBar.OptionsBar.DisableCustomization = true;
            this.reservationsBar.OptionsBar.Hidden = true;
            this.reservationsBar.Text = "Reservation Options";
            // 
            // barLargeButtonItem10
            // 
            this.barLargeButtonItem10.Caption = "New";
            this.barLargeButtonItem10.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.folder_add_32;
            this.barLargeButtonItem10.Hint = "Add new reservation";
            this.barLargeButtonItem10.Id = 84;
            this.barLargeButtonItem10.Name = "barLargeButtonItem10";
            this.barLargeButtonItem10.Tag = "NewObject:Reservation";
            this.barLargeButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // reservationsPropertyButton
            // 
            this.reservationsPropertyButton.Caption = "Properties";
            this.reservationsPropertyButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.reservationsPropertyButton.Hint = "Reservation Properties";
            this.reservationsPropertyButton.Id = 85;
            this.reservationsPropertyButton.Name = "reservationsPropertyButton";
            this.reservationsPropertyButton.Tag = "PropertyPage";
            this.reservationsPropertyButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PropertiesItemClick);
            // 
            // barLargeButtonItem2
            // 
            this.barLargeButtonItem2.Caption = "Delete";
            this.barLargeButtonItem2.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.barLargeButtonItem2.Hint = "Delete Reservation";
            this.barLargeButtonItem2.Id = 75;
            this.barLargeButtonItem2.Name = "barLargeButtonItem2";
            this.barLargeButtonItem2.Tag = "DeleteObjectRecord";
            this.barLargeButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // openReservationButton
            // 
            this.openReservationButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.openReservationButton.Appearance.Options.UseFont = true;
            this.openReservationButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.openReservationButton.Caption = "O";
            this.openReservationButton.Hint = "Open";
            this.openReservationButton.Id = 76;
            this.openReservationButton.Name = "openReservationButton";
            this.openReservationButton.Tag = "ReservationStatus:0";
            this.openReservationButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // approvedReservationButton
            // 
            this.approvedReservationButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.approvedReservationButton.Appearance.Options.UseFont = true;
            this.approvedReservationButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.approvedReservationButton.Caption = "A";
            this.approvedReservationButton.Hint = "Approved";
            this.approvedReservationButton.Id = 77;
            this.approvedReservationButton.Name = "approvedReservationButton";
            this.approvedReservationButton.Tag = "ReservationStatus:1";
            this.approvedReservationButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // partialReservationButton
            // 
            this.partialReservationButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.partialReservationButton.Appearance.Options.UseFont = true;
            this.partialReservationButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.partialReservationButton.Caption = "P";
            this.partialReservationButton.Hint = "Partially Filled";
            this.partialReservationButton.Id = 78;
            this.partialReservationButton.Name = "partialReservationButton";
            this.partialReservationButton.Tag = "ReservationStatus:2";
            this.partialReservationButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // closedReservationButton
            // 
            this.closedReservationButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closedReservationButton.Appearance.Options.UseFont = true;
            this.closedReservationButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.closedReservationButton.Caption = "C";
            this.closedReservationButton.Hint = "Closed";
            this.closedReservationButton.Id = 79;
            this.closedReservationButton.Name = "closedReservationButton";
            this.closedReservationButton.Tag = "ReservationStatus:3";
            this.closedReservationButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // rejectedReservationButton
            // 
            this.rejectedReservationButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Strikeout))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rejectedReservationButton.Appearance.Options.UseFont = true;
            this.rejectedReservationButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.rejectedReservationButton.Caption = "R";
            this.rejectedReservationButton.Hint = "Rejected";
            this.rejectedReservationButton.Id = 80;
            this.rejectedReservationButton.Name = "rejectedReservationButton";
            this.rejectedReservationButton.Tag = "ReservationStatus:4";
            this.rejectedReservationButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // deferredReservationButton
            // 
            this.deferredReservationButton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deferredReservationButton.Appearance.Options.UseFont = true;
            this.deferredReservationButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.deferredReservationButton.Caption = "D";
            this.deferredReservationButton.Hint = "Deferred";
            this.deferredReservationButton.Id = 81;
            this.deferredReservationButton.Name = "deferredReservationButton";
            this.deferredReservationButton.Tag = "ReservationStatus:5";
            this.deferredReservationButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterItemDownChanged);
            // 
            // barLargeButtonItem9
            // 
            this.barLargeButtonItem9.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barLargeButtonItem9.Caption = "Filter By Type";
            this.barLargeButtonItem9.DropDownControl = this.reservationFilterMenu;
            this.barLargeButtonItem9.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.preview_322;
            this.barLargeButtonItem9.Hint = "Filter list by reservation type";
            this.barLargeButtonItem9.Id = 82;
            this.barLargeButtonItem9.Name = "barLargeButtonItem9";
            // 
            // reservationFilterMenu
            // 
            this.reservationFilterMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemAllReservations),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemRegularReservations, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemWalkInReservations),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemSystemReservations)});
            this.reservationFilterMenu.Manager = this.barManager1;
            this.reservationFilterMenu.Name = "reservationFilterMenu";
            // 
            // barCheckItemAllReservations
            // 
            this.barCheckItemAllReservations.Caption = "All";
            this.barCheckItemAllReservations.Id = 90;
            this.barCheckItemAllReservations.Name = "barCheckItemAllReservations";
            this.barCheckItemAllReservations.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.reservationMenuClick);
            // 
            // barCheckItemRegularReservations
            // 
            this.barCheckItemRegularReservations.Caption = "Regular";
            this.barCheckItemRegularReservations.Id = 91;
            this.barCheckItemRegularReservations.Name = "barCheckItemRegularReservations";
            this.barCheckItemRegularReservations.Tag = "ReservationType:0";
            this.barCheckItemRegularReservations.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.reservationMenuClick);
            // 
            // barCheckItemWalkInReservations
            // 
            this.barCheckItemWalkInReservations.Caption = "Walk-in";
            this.barCheckItemWalkInReservations.Id = 92;
            this.barCheckItemWalkInReservations.Name = "barCheckItemWalkInReservations";
            this.barCheckItemWalkInReservations.Tag = "ReservationType:1";
            this.barCheckItemWalkInReservations.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.reservationMenuClick);
            // 
            // barCheckItemSystemReservations
            // 
            this.barCheckItemSystemReservations.Caption = "System";
            this.barCheckItemSystemReservations.Id = 93;
            this.barCheckItemSystemReservations.Name = "barCheckItemSystemReservations";
            this.barCheckItemSystemReservations.Tag = "ReservationType:2";
            this.barCheckItemSystemReservations.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.reservationMenuClick);
            // 
            // barItemPrintReservation
            // 
            this.barItemPrintReservation.Caption = "Print";
            this.barItemPrintReservation.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.printer_321;
            this.barItemPrintReservation.Hint = "Print Reservation";
            this.barItemPrintReservation.Id = 106;
            this.barItemPrintReservation.Name = "barItemPrintReservation";
            this.barItemPrintReservation.Tag = "PrintReservationCommand";
            this.barItemPrintReservation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // allReservationDetailsButton
            // 
            this.allReservationDetailsButton.Caption = "All Details";
            this.allReservationDetailsButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_write_32;
            this.allReservationDetailsButton.Hint = "View all reservation details";
            this.allReservationDetailsButton.Id = 114;
            this.allReservationDetailsButton.Name = "allReservationDetailsButton";
            this.allReservationDetailsButton.Tag = "ReservationDetailList";
            this.allReservationDetailsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // reportsBar
            // 
            this.reportsBar.BarName = "Reports options";
            this.reportsBar.DockCol = 0;
            this.reportsBar.DockRow = 7;
            this.reportsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.reportsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newReportButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.propertiesReportButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteReportButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.designNewReportButton, true)});
            this.reportsBar.Text = "Reports Bar";
            // 
            // newReportButton
            // 
            this.newReportButton.Caption = "Add new Report";
            this.newReportButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.folder_add_32;
            this.newReportButton.Id = 110;
            this.newReportButton.Name = "newReportButton";
            toolTipTitleItem46.Text = "New";
            toolTipItem46.LeftIndent = 6;
            toolTipItem46.Text = "Add a new report";
            superToolTip46.Items.Add(toolTipTitleItem46);
            superToolTip46.Items.Add(toolTipItem46);
            this.newReportButton.SuperTip = superToolTip46;
            this.newReportButton.Tag = "NewObject:Reports";
            this.newReportButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // propertiesReportButton
            // 
            this.propertiesReportButton.Caption = "Properties";
            this.propertiesReportButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.propertiesReportButton.Id = 111;
            this.propertiesReportButton.Name = "propertiesReportButton";
            toolTipTitleItem47.Text = "Properties";
            toolTipItem47.LeftIndent = 6;
            toolTipItem47.Text = "View the property page for the selected item";
            superToolTip47.Items.Add(toolTipTitleItem47);
            superToolTip47.Items.Add(toolTipItem47);
            this.propertiesReportButton.SuperTip = superToolTip47;
            this.propertiesReportButton.Tag = "PropertyPage";
            this.propertiesReportButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PropertiesItemClick);
            // 
            // deleteReportButton
            // 
            this.deleteReportButton.Caption = "Delete Report";
            this.deleteReportButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.close_32;
            this.deleteReportButton.Id = 112;
            this.deleteReportButton.Name = "deleteReportButton";
            toolTipTitleItem48.Text = "Delete";
            toolTipItem48.LeftIndent = 6;
            toolTipItem48.Text = "Delete Record";
            superToolTip48.Items.Add(toolTipTitleItem48);
            superToolTip48.Items.Add(toolTipItem48);
            this.deleteReportButton.SuperTip = superToolTip48;
            this.deleteReportButton.Tag = "DeleteObjectRecord";
            this.deleteReportButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // designNewReportButton
            // 
            this.designNewReportButton.Caption = "Design New Report";
            this.designNewReportButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.invoice_add_32;
            this.designNewReportButton.Id = 113;
            this.designNewReportButton.Name = "designNewReportButton";
            toolTipTitleItem49.Text = "New Custom Report";
            toolTipItem49.LeftIndent = 6;
            toolTipItem49.Text = "Create and design a new custom report";
            superToolTip49.Items.Add(toolTipTitleItem49);
            superToolTip49.Items.Add(toolTipItem49);
            this.designNewReportButton.SuperTip = superToolTip49;
            this.designNewReportButton.Tag = "DesignNewReport";
            this.designNewReportButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(2);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(2);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(2);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(2);
            // 
            // kitComponentPropButton
            // 
            this.kitComponentPropButton.Caption = "Kit Component Properties";
            this.kitComponentPropButton.Id = 10;
            this.kitComponentPropButton.Name = "kitComponentPropButton";
            this.kitComponentPropButton.Tag = "PropertyPage";
            this.kitComponentPropButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // addToKitButton
            // 
            this.addToKitButton.Caption = "Add To Kit";
            this.addToKitButton.Id = 11;
            this.addToKitButton.Name = "addToKitButton";
            this.addToKitButton.Tag = "NotImplemented";
            this.addToKitButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // removeFromKitButton
            // 
            this.removeFromKitButton.Caption = "Remove From Kit";
            this.removeFromKitButton.Id = 12;
            this.removeFromKitButton.Name = "removeFromKitButton";
            this.removeFromKitButton.Tag = "NotImplemented";
            this.removeFromKitButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // parentKitButton
            // 
            this.parentKitButton.Caption = "Parent Kit";
            this.parentKitButton.Id = 13;
            this.parentKitButton.Name = "parentKitButton";
            this.parentKitButton.Tag = "NotImplemented";
            this.parentKitButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // expandKitButton
            // 
            this.expandKitButton.Caption = "Expand Kit";
            this.expandKitButton.Id = 14;
            this.expandKitButton.Name = "expandKitButton";
            this.expandKitButton.Tag = "NotImplemented";
            this.expandKitButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // assembleKitButton
            // 
            this.assembleKitButton.Caption = "Assemble Kit";
            this.assembleKitButton.Id = 15;
            this.assembleKitButton.Name = "assembleKitButton";
            this.assembleKitButton.Tag = "NotImplemented";
            this.assembleKitButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Caption = "Move Up";
            this.moveUpButton.Id = 16;
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Tag = "NotImplemented";
            this.moveUpButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Caption = "Move Down";
            this.moveDownButton.Id = 17;
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Tag = "NotImplemented";
            this.moveDownButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Id = 73;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // sellAuctionButton
            // 
            this.sellAuctionButton.Caption = "Sell/Auction";
            this.sellAuctionButton.Id = 31;
            this.sellAuctionButton.Name = "sellAuctionButton";
            this.sellAuctionButton.Tag = "NotImplemented";
            this.sellAuctionButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemClick);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Id = 94;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Id = 95;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.Id = 96;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem4
            // 
            this.barStaticItem4.Id = 97;
            this.barStaticItem4.Name = "barStaticItem4";
            this.barStaticItem4.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barItemEditGrid
            // 
            this.barItemEditGrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemEditGrid.Caption = "Edit Grid";
            this.barItemEditGrid.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_write_32;
            this.barItemEditGrid.Hint = "Edit data directly in grid";
            this.barItemEditGrid.Id = 105;
            this.barItemEditGrid.Name = "barItemEditGrid";
            this.barItemEditGrid.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemEditTable_DownChanged);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(770, 221);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.wxGrid;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(750, 201);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Caption = "Properties";
            this.barLargeButtonItem1.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.barLargeButtonItem1.Id = 74;
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            this.barLargeButtonItem1.Tag = "PropertyPage";
            // 
            // WxGridHost
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "WxGridHost";
            this.Size = new System.Drawing.Size(770, 564);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationFilterMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.Bar genericBar;
        private DevExpress.XtraBars.Bar itemBar;
        private DevExpress.XtraBars.Bar searchBar;
        private DevExpress.XtraBars.Bar cribBinBar;
        private DevExpress.XtraBars.Bar serialBar;
        private DevExpress.XtraBars.Bar purchaseOrderBar;
        private DevExpress.XtraBars.Bar woBar;
        private DevExpress.XtraBars.Bar reservationsBar;
        private DevExpress.XtraBars.Bar reportsBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem propertiesGenericButton;
        private DevExpress.XtraBars.BarButtonItem newGenericButton;
        private DevExpress.XtraBars.BarButtonItem deleteGenericButton;
        private DevExpress.XtraBars.BarButtonItem helpButton;
        private DevExpress.XtraBars.BarButtonItem searchTableButton;
        private DevExpress.XtraBars.BarButtonItem clearSearchButton;
        private DevExpress.XtraBars.BarButtonItem webCatalogButton;
        private DevExpress.XtraBars.BarButtonItem examineButton;
        private DevExpress.XtraBars.BarButtonItem toggleKitViewButton;
        private DevExpress.XtraBars.BarButtonItem kitComponentPropButton;
        private DevExpress.XtraBars.BarButtonItem addToKitButton;
        private DevExpress.XtraBars.BarButtonItem removeFromKitButton;
        private DevExpress.XtraBars.BarButtonItem parentKitButton;
        private DevExpress.XtraBars.BarButtonItem expandKitButton;
        private DevExpress.XtraBars.BarButtonItem assembleKitButton;
        private DevExpress.XtraBars.BarButtonItem moveUpButton;
        private DevExpress.XtraBars.BarButtonItem moveDownButton;
        private DevExpress.XtraBars.BarButtonItem newItemButton;
        private DevExpress.XtraBars.BarButtonItem propertiesItemButton;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem newCribButton;
        private DevExpress.XtraBars.BarButtonItem newBinButton;
        private DevExpress.XtraBars.BarButtonItem newItemCribBinButton;
        private DevExpress.XtraBars.BarButtonItem propertiesCribBinButton;
        private DevExpress.XtraBars.BarButtonItem deleteCribBinButton;
        private DevExpress.XtraBars.BarButtonItem examineCribBinButton;
        private DevExpress.XtraBars.BarButtonItem toPendingReworkButton;
        private DevExpress.XtraBars.BarButtonItem adjustBinCountButton;
        private DevExpress.XtraBars.BarButtonItem transferButton;
        private DevExpress.XtraBars.BarButtonItem allCribsButton;
        private DevExpress.XtraBars.BarButtonItem sellAuctionButton;
        private DevExpress.XtraBars.BarButtonItem viewAuctionBinsButton;
        private DevExpress.XtraBars.BarButtonItem propertiesSerialButton;
        private DevExpress.XtraBars.BarButtonItem newSerialButton;
        private DevExpress.XtraBars.BarButtonItem deleteSerialButton;
        private DevExpress.XtraBars.BarButtonItem gaugeButton;
        private DevExpress.XtraBars.BarButtonItem durableButton;
        private DevExpress.XtraBars.BarButtonItem kitButton;
        private DevExpress.XtraBars.BarButtonItem inspectedToolButton;
        private DevExpress.XtraBars.BarButtonItem outOfServiceButton;
        private DevExpress.XtraBars.BarButtonItem propertiesPoButton;
        private DevExpress.XtraBars.BarButtonItem newPoButton;
        private DevExpress.XtraBars.BarButtonItem deletePoButton;
        private DevExpress.XtraBars.BarButtonItem orderedButton;
        private DevExpress.XtraBars.BarButtonItem requestedButton;
        private DevExpress.XtraBars.BarButtonItem partialButton;
        private DevExpress.XtraBars.BarButtonItem quoteButton;
        private DevExpress.XtraBars.BarButtonItem approvedButton;
        private DevExpress.XtraBars.BarButtonItem rejectedButton;
        private DevExpress.XtraBars.BarButtonItem closedButton;
        private DevExpress.XtraBars.BarButtonItem errorButton;
        private DevExpress.XtraBars.BarButtonItem deleteItemButton;
        private DevExpress.XtraBars.BarButtonItem propertiesWoButton;
        private DevExpress.XtraBars.BarButtonItem newWoButton;
        private DevExpress.XtraBars.BarButtonItem deleteWoButton;
        private DevExpress.XtraBars.BarButtonItem assignWoButton;
        private DevExpress.XtraBars.BarButtonItem logLaborButton;
        private DevExpress.XtraBars.BarButtonItem openWoButton;
        private DevExpress.XtraBars.BarButtonItem assignedWoButton;
        private DevExpress.XtraBars.BarButtonItem scheduledWoButton;
        private DevExpress.XtraBars.BarButtonItem deferredWoButton;
        private DevExpress.XtraBars.BarButtonItem partsNeededButton;
        private DevExpress.XtraBars.BarButtonItem requestedWoButton;
        private DevExpress.XtraBars.BarButtonItem closedWoButton;
        private DevExpress.XtraBars.BarButtonItem rejectedWoButton;
        private DevExpress.XtraBars.BarButtonItem offsiteWoButton;
        private DevExpress.XtraBars.BarButtonItem assignedCurrentUserButton;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem2;
        private DevExpress.XtraBars.BarLargeButtonItem openReservationButton;
        private DevExpress.XtraBars.BarLargeButtonItem approvedReservationButton;
        private DevExpress.XtraBars.BarLargeButtonItem partialReservationButton;
        private DevExpress.XtraBars.BarLargeButtonItem closedReservationButton;
        private DevExpress.XtraBars.BarLargeButtonItem rejectedReservationButton;
        private DevExpress.XtraBars.BarLargeButtonItem deferredReservationButton;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem9;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem10;
        private DevExpress.XtraBars.BarLargeButtonItem reservationsPropertyButton;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.BarCheckItem barCheckItemAllReservations;
        private DevExpress.XtraBars.BarCheckItem barCheckItemRegularReservations;
        private DevExpress.XtraBars.BarCheckItem barCheckItemWalkInReservations;
        private DevExpress.XtraBars.BarCheckItem barCheckItemSystemReservations;
        private DevExpress.XtraBars.PopupMenu reservationFilterMenu;
        private DevExpress.XtraBars.BarLargeButtonItem PrintPOButton;
        private DevExpress.XtraBars.BarLargeButtonItem PreviewPOButton;
        private DevExpress.XtraBars.BarLargeButtonItem sendPOButton;
        private DevExpress.XtraBars.BarLargeButtonItem printApprovedPosButton;
        private DevExpress.XtraBars.BarLargeButtonItem allPoDetailButton;
        private DevExpress.XtraBars.BarButtonItem barItemEditGrid;
        private DevExpress.XtraBars.BarLargeButtonItem barItemPrintReservation;
        private DevExpress.XtraBars.BarLargeButtonItem refreshTableButton;
        private WxGrid wxGrid;
        private WxGridView wxGridView1;
        private DevExpress.XtraBars.BarLargeButtonItem viewInactiveButton;
        private DevExpress.XtraBars.BarLargeButtonItem warehouseButton;
        private DevExpress.XtraBars.BarLargeButtonItem newReportButton;
        private DevExpress.XtraBars.BarLargeButtonItem propertiesReportButton;
        private DevExpress.XtraBars.BarLargeButtonItem deleteReportButton;
        private DevExpress.XtraBars.BarLargeButtonItem designNewReportButton;
        private DevExpress.XtraBars.BarLargeButtonItem allReservationDetailsButton;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        private DevExpress.XtraBars.BarDockControl barDockControl6;
        private DevExpress.XtraBars.BarDockControl barDockControl7;
        private DevExpress.XtraBars.BarDockControl barDockControl8;
        private DevExpress.XtraBars.BarDockControl barDockControl9;
        private DevExpress.XtraBars.BarDockControl barDockControl10;
        private DevExpress.XtraBars.BarDockControl barDockControl11;
        private DevExpress.XtraBars.BarDockControl barDockControl12;
        private DevExpress.XtraBars.BarDockControl barDockControl13;
        private DevExpress.XtraBars.BarDockControl barDockControl14;
        private DevExpress.XtraBars.BarDockControl barDockControl15;
        private DevExpress.XtraBars.BarDockControl barDockControl16;
        private DevExpress.XtraBars.BarDockControl barDockControl17;
        private DevExpress.XtraBars.BarDockControl barDockControl18;
        private DevExpress.XtraBars.BarDockControl barDockControl19;
        private DevExpress.XtraBars.BarDockControl barDockControl20;
        private DevExpress.XtraBars.BarDockControl barDockControl21;
        private DevExpress.XtraBars.BarDockControl barDockControl22;
        private DevExpress.XtraBars.BarDockControl barDockControl23;
        private DevExpress.XtraBars.BarDockControl barDockControl24;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
    }
}
