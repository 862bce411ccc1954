namespace ValviVik.CribMaster.App {
    partial class RibbonFormAlt1 {
        private void InitializeComponentPart2() {
            // 
            // bbiPRwkToBin
            // 
            this.bbiPRwkToBin.Hint = "Pending rework back to bin quantity";
            this.bbiPRwkToBin.Id = 92;
            this.bbiPRwkToBin.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.pending_rework_back_16;
            this.bbiPRwkToBin.Name = "bbiPRwkToBin";
            this.bbiPRwkToBin.Tag = "PendingToBin";
            this.bbiPRwkToBin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiPRwkToSup
            // 
            this.bbiPRwkToSup.Caption = "Pending Rework To Supplier...";
            this.bbiPRwkToSup.CategoryGuid = new System.Guid( "e2e45d05-1f55-4b57-86fd-239560e95d86" );
            this.bbiPRwkToSup.Hint = "Send pending rework to supplier";
            this.bbiPRwkToSup.Id = 93;
            this.bbiPRwkToSup.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.rework_to_supplier_16;
            this.bbiPRwkToSup.Name = "bbiPRwkToSup";
            this.bbiPRwkToSup.Tag = "PendingReworkToSupplier";
            // 
            // bbiCycleCount
            // 
            this.bbiCycleCount.Caption = "Cycle Counting...";
            this.bbiCycleCount.CategoryGuid = new System.Guid( "e2e45d05-1f55-4b57-86fd-239560e95d86" );
            this.bbiCycleCount.Hint = "Cycle Counting";
            this.bbiCycleCount.Id = 94;
            this.bbiCycleCount.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.abacus_clock_16;
            this.bbiCycleCount.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.abacus_clock_32;
            this.bbiCycleCount.Name = "bbiCycleCount";
            this.bbiCycleCount.Tag = "CycleCountingCommand";
            // 
            // bsiActAdvanced
            // 
            this.bsiActAdvanced.Caption = "&Advanced";
            this.bsiActAdvanced.CategoryGuid = new System.Guid( "e2e45d05-1f55-4b57-86fd-239560e95d86" );
            this.bsiActAdvanced.Id = 97;
            this.bsiActAdvanced.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRecalcAllBins),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCancelBinRecalc),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRecalcAllGuageDates, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSyncIntersiteXfers),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRebldWOResvs, true)} );
            this.bsiActAdvanced.Name = "bsiActAdvanced";
            // 
            // bbiRecalcAllBins
            // 
            this.bbiRecalcAllBins.Caption = "Recalculate All Bins...";
            this.bbiRecalcAllBins.CategoryGuid = new System.Guid( "e2e45d05-1f55-4b57-86fd-239560e95d86" );
            this.bbiRecalcAllBins.Hint = "Recalculate All Bins";
            this.bbiRecalcAllBins.Id = 100;
            this.bbiRecalcAllBins.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.bin_recalculate_16;
            this.bbiRecalcAllBins.Name = "bbiRecalcAllBins";
            this.bbiRecalcAllBins.Tag = "RecalculateAllBins";
            this.bbiRecalcAllBins.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiCancelBinRecalc
            // 
            this.bbiCancelBinRecalc.Caption = "Cancel Bin Recalculation...";
            this.bbiCancelBinRecalc.CategoryGuid = new System.Guid( "e2e45d05-1f55-4b57-86fd-239560e95d86" );
            this.bbiCancelBinRecalc.Hint = "Cancel Bin Recalculation";
            this.bbiCancelBinRecalc.Id = 101;
            this.bbiCancelBinRecalc.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.cancelrecalc_16;
            this.bbiCancelBinRecalc.Name = "bbiCancelBinRecalc";
            this.bbiCancelBinRecalc.Tag = "CancelBinRecalculation";
            this.bbiCancelBinRecalc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRecalcAllGuageDates
            // 
            this.bbiRecalcAllGuageDates.Caption = "Recalculate All Gauge Dates...";
            this.bbiRecalcAllGuageDates.CategoryGuid = new System.Guid( "e2e45d05-1f55-4b57-86fd-239560e95d86" );
            this.bbiRecalcAllGuageDates.Hint = "Recalculate all Gauge calibration dates";
            this.bbiRecalcAllGuageDates.Id = 102;
            this.bbiRecalcAllGuageDates.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.recalculate_gauge_dates_16;
            this.bbiRecalcAllGuageDates.Name = "bbiRecalcAllGuageDates";
            this.bbiRecalcAllGuageDates.Tag = "RecalculateAllGaugeDates";
            // 
            // bbiSyncIntersiteXfers
            // 
            this.bbiSyncIntersiteXfers.Caption = "Synchronize Intersite Transfers";
            this.bbiSyncIntersiteXfers.CategoryGuid = new System.Guid( "e2e45d05-1f55-4b57-86fd-239560e95d86" );
            this.bbiSyncIntersiteXfers.Hint = "Synchronize intersite transfers";
            this.bbiSyncIntersiteXfers.Id = 103;
            this.bbiSyncIntersiteXfers.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.synchronize_intersite_16;
            this.bbiSyncIntersiteXfers.Name = "bbiSyncIntersiteXfers";
            // 
            // bbiRebldWOResvs
            // 
            this.bbiRebldWOResvs.Caption = "Rebuild WO Reservations";
            this.bbiRebldWOResvs.CategoryGuid = new System.Guid( "e2e45d05-1f55-4b57-86fd-239560e95d86" );
            this.bbiRebldWOResvs.Hint = "Rebuild Work Order Reservations";
            this.bbiRebldWOResvs.Id = 104;
            this.bbiRebldWOResvs.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.report_clock_16;
            this.bbiRebldWOResvs.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.report_clock_32;
            this.bbiRebldWOResvs.Name = "bbiRebldWOResvs";
            this.bbiRebldWOResvs.Tag = "RebuildWOReservations";
            // 
            // bbiGaugeToCal
            // 
            this.bbiGaugeToCal.Caption = "Send Gauges To Calibration...";
            this.bbiGaugeToCal.CategoryGuid = new System.Guid( "e2e45d05-1f55-4b57-86fd-239560e95d86" );
            this.bbiGaugeToCal.Hint = "Send gauges to calibration";
            this.bbiGaugeToCal.Id = 95;
            this.bbiGaugeToCal.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.send_to_calibrate_16;
            this.bbiGaugeToCal.Name = "bbiGaugeToCal";
            this.bbiGaugeToCal.Tag = "SendGaugeToCal";
            // 
            // bbiGaugesFromCal
            // 
            this.bbiGaugesFromCal.Caption = "Return Gauges From Calibration...";
            this.bbiGaugesFromCal.CategoryGuid = new System.Guid( "e2e45d05-1f55-4b57-86fd-239560e95d86" );
            this.bbiGaugesFromCal.Hint = "Return gauges from calibration";
            this.bbiGaugesFromCal.Id = 96;
            this.bbiGaugesFromCal.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.return_from_calibrate_16;
            this.bbiGaugesFromCal.Name = "bbiGaugesFromCal";
            this.bbiGaugesFromCal.Tag = "ReturnGaugeFromCal";
            // 
            // bbiImpBatchTrans
            // 
            this.bbiImpBatchTrans.Caption = "Import Batch Transactions...";
            this.bbiImpBatchTrans.CategoryGuid = new System.Guid( "e2e45d05-1f55-4b57-86fd-239560e95d86" );
            this.bbiImpBatchTrans.Hint = "Import batch transactions";
            this.bbiImpBatchTrans.Id = 98;
            this.bbiImpBatchTrans.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.Import_batch_16;
            this.bbiImpBatchTrans.Name = "bbiImpBatchTrans";
            this.bbiImpBatchTrans.Tag = "ImportBatchFile";
            // 
            // bbiRecBatchTrans
            // 
            this.bbiRecBatchTrans.Caption = "Reconcile Batch Transactions...";
            this.bbiRecBatchTrans.CategoryGuid = new System.Guid( "e2e45d05-1f55-4b57-86fd-239560e95d86" );
            this.bbiRecBatchTrans.Hint = "Reconcile batch transactions";
            this.bbiRecBatchTrans.Id = 99;
            this.bbiRecBatchTrans.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.conciliation_16;
            this.bbiRecBatchTrans.Name = "bbiRecBatchTrans";
            this.bbiRecBatchTrans.Tag = "BatchTransactionList";
            // 
            // blciMaintenance
            // 
            this.blciMaintenance.Caption = "Maintenance";
            this.blciMaintenance.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.blciMaintenance.Id = 18;
            this.blciMaintenance.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiEditOTask, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiEditWOTemplate),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiEditWOs),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiEditWOSched),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiEmplAssignToWO),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiWOReasCodes, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCraftCodes),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiActionCodes),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiWOLocs),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCreateWOs, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrtWOs, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrtTasks),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrtWOTmpls),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrtWOScheds),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrtWOTrans),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrtLabor),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrtAssets),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAssets, true)} );
            this.blciMaintenance.Name = "blciMaintenance";
            // 
            // bsiNew
            // 
            this.bsiNew.Caption = "&New";
            this.bsiNew.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bsiNew.Id = 105;
            this.bsiNew.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNewWOTask),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNewWOTemplate),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNewWO),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNewWOSched)} );
            this.bsiNew.Name = "bsiNew";
            // 
            // bbiNewWOTask
            // 
            this.bbiNewWOTask.Caption = "New Task...";
            this.bbiNewWOTask.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiNewWOTask.Hint = "New task";
            this.bbiNewWOTask.Id = 106;
            this.bbiNewWOTask.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.notes_add_32;
            this.bbiNewWOTask.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.notes_add_32;
            this.bbiNewWOTask.Name = "bbiNewWOTask";
            this.bbiNewWOTask.RibbonStyle = ( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles )( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText ) ) );
            this.bbiNewWOTask.Tag = "NewObject:Task";
            this.bbiNewWOTask.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiNewWOTemplate
            // 
            this.bbiNewWOTemplate.Caption = "New WO Template...";
            this.bbiNewWOTemplate.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiNewWOTemplate.Hint = "New Work Order Template";
            this.bbiNewWOTemplate.Id = 107;
            this.bbiNewWOTemplate.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.template_add_16;
            this.bbiNewWOTemplate.Name = "bbiNewWOTemplate";
            this.bbiNewWOTemplate.RibbonStyle = ( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles )( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText ) ) );
            this.bbiNewWOTemplate.Tag = "NewObject:WODef";
            this.bbiNewWOTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiNewWO
            // 
            this.bbiNewWO.Caption = "New WO...";
            this.bbiNewWO.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiNewWO.Hint = "New Work Order";
            this.bbiNewWO.Id = 108;
            this.bbiNewWO.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.report_add_16;
            this.bbiNewWO.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.report_add_32;
            this.bbiNewWO.Name = "bbiNewWO";
            this.bbiNewWO.RibbonStyle = ( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles )( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText ) ) );
            this.bbiNewWO.Tag = "NewObject:WO";
            this.bbiNewWO.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiNewWOSched
            // 
            this.bbiNewWOSched.Caption = "New WO Schedule...";
            this.bbiNewWOSched.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiNewWOSched.Hint = "New Work Order Schedule";
            this.bbiNewWOSched.Id = 109;
            this.bbiNewWOSched.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.date_add_16;
            this.bbiNewWOSched.Name = "bbiNewWOSched";
            this.bbiNewWOSched.RibbonStyle = ( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles )( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText ) ) );
            this.bbiNewWOSched.Tag = "NewObject:WODefSchedule";
            this.bbiNewWOSched.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiEditOTask
            // 
            this.bbiEditOTask.Caption = "Tasks...";
            this.bbiEditOTask.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiEditOTask.Hint = "Tasks";
            this.bbiEditOTask.Id = 110;
            this.bbiEditOTask.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.notes_write_32;
            this.bbiEditOTask.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.notes_write_32;
            this.bbiEditOTask.Name = "bbiEditOTask";
            this.bbiEditOTask.RibbonStyle = ( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles )( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText ) ) );
            this.bbiEditOTask.Tag = "WorkOrderTaskList";
            this.bbiEditOTask.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiEditWOTemplate
            // 
            this.bbiEditWOTemplate.Caption = "WO Templates...";
            this.bbiEditWOTemplate.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiEditWOTemplate.Hint = "Work Order Templates";
            this.bbiEditWOTemplate.Id = 111;
            this.bbiEditWOTemplate.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.template_write_16;
            this.bbiEditWOTemplate.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.template_write_32;
            this.bbiEditWOTemplate.Name = "bbiEditWOTemplate";
            this.bbiEditWOTemplate.RibbonStyle = ( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles )( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText ) ) );
            this.bbiEditWOTemplate.Tag = "WOTemplateList";
            this.bbiEditWOTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiEditWOs
            // 
            this.bbiEditWOs.Caption = "Work Orders...";
            this.bbiEditWOs.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiEditWOs.Hint = "Work Orders";
            this.bbiEditWOs.Id = 112;
            this.bbiEditWOs.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.report_write_16;
            this.bbiEditWOs.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.report_write_32;
            this.bbiEditWOs.Name = "bbiEditWOs";
            this.bbiEditWOs.RibbonStyle = ( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles )( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText ) ) );
            this.bbiEditWOs.Tag = "WorkOrderList";
            this.bbiEditWOs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiEditWOSched
            // 
            this.bbiEditWOSched.Caption = "Schedules...";
            this.bbiEditWOSched.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiEditWOSched.Hint = "Work Order Schedules";
            this.bbiEditWOSched.Id = 113;
            this.bbiEditWOSched.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.date_write_16;
            this.bbiEditWOSched.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.date_write_32;
            this.bbiEditWOSched.Name = "bbiEditWOSched";
            this.bbiEditWOSched.RibbonStyle = ( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles )( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText ) ) );
            this.bbiEditWOSched.Tag = "WorkOrderScheduleList";
            this.bbiEditWOSched.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiEmplAssignToWO
            // 
            this.bbiEmplAssignToWO.Caption = "Assignments...";
            this.bbiEmplAssignToWO.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiEmplAssignToWO.Hint = "Assign Employees to Work Orders";
            this.bbiEmplAssignToWO.Id = 114;
            this.bbiEmplAssignToWO.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.machine_operator_refresh_16;
            this.bbiEmplAssignToWO.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.machine_operator_refresh_32;
            this.bbiEmplAssignToWO.Name = "bbiEmplAssignToWO";
            this.bbiEmplAssignToWO.RibbonStyle = ( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles )( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText ) ) );
            this.bbiEmplAssignToWO.Tag = "WOAssignments";
            // 
            // bbiWOReasCodes
            // 
            this.bbiWOReasCodes.Caption = "Work Order Reason Codes...";
            this.bbiWOReasCodes.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiWOReasCodes.Hint = "Work Order Reason Codes";
            this.bbiWOReasCodes.Id = 115;
            this.bbiWOReasCodes.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.report_help_16;
            this.bbiWOReasCodes.Name = "bbiWOReasCodes";
            this.bbiWOReasCodes.Tag = "WOReasonCodeList";
            this.bbiWOReasCodes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiCraftCodes
            // 
            this.bbiCraftCodes.Caption = "Craft Codes...";
            this.bbiCraftCodes.CategoryGuid = new System.Guid( "49646e23-9c4e-4317-bf5a-effa1e1b2c4d" );
            this.bbiCraftCodes.Hint = "Craft Codes";
            this.bbiCraftCodes.Id = 75;
            this.bbiCraftCodes.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.graphic_design_16;
            this.bbiCraftCodes.Name = "bbiCraftCodes";
            this.bbiCraftCodes.Tag = "CraftCodeList";
            this.bbiCraftCodes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiActionCodes
            // 
            this.bbiActionCodes.Caption = "Action Codes...";
            this.bbiActionCodes.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiActionCodes.Hint = "Action Codes";
            this.bbiActionCodes.Id = 117;
            this.bbiActionCodes.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.action_codes_16;
            this.bbiActionCodes.Name = "bbiActionCodes";
            this.bbiActionCodes.Tag = "ActionCodeList";
            this.bbiActionCodes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiWOLocs
            // 
            this.bbiWOLocs.Caption = "Work Order Locations...";
            this.bbiWOLocs.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiWOLocs.Hint = "Work Order Locations";
            this.bbiWOLocs.Id = 118;
            this.bbiWOLocs.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.mobile_net_16;
            this.bbiWOLocs.Name = "bbiWOLocs";
            this.bbiWOLocs.Tag = "WorkOrderLocationList";
            this.bbiWOLocs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiCreateWOs
            // 
            this.bbiCreateWOs.Caption = "Scheduled Work Orders...";
            this.bbiCreateWOs.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiCreateWOs.Hint = "Create Work Orders from schedules";
            this.bbiCreateWOs.Id = 119;
            this.bbiCreateWOs.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.create_from_schedule16;
            this.bbiCreateWOs.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.create_from_schedule32;
            this.bbiCreateWOs.Name = "bbiCreateWOs";
            this.bbiCreateWOs.RibbonStyle = ( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles )( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText ) ) );
            this.bbiCreateWOs.Tag = "WoFromSched";
            // 
            // bbiPrtWOs
            // 
            this.bbiPrtWOs.Caption = "Work Orders...";
            this.bbiPrtWOs.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiPrtWOs.Hint = "Work Order reports";
            this.bbiPrtWOs.Id = 120;
            this.bbiPrtWOs.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.report_zoom_16;
            this.bbiPrtWOs.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.report_zoom_32;
            this.bbiPrtWOs.Name = "bbiPrtWOs";
            this.bbiPrtWOs.RibbonStyle = ( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles )( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText ) ) );
            this.bbiPrtWOs.Tag = "WoReports";
            this.bbiPrtWOs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiPrtTasks
            // 
            this.bbiPrtTasks.Caption = "Tasks...";
            this.bbiPrtTasks.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiPrtTasks.Hint = "Task reports";
            this.bbiPrtTasks.Id = 121;
            this.bbiPrtTasks.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.notes_zoom_16;
            this.bbiPrtTasks.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.notes_zoom_32;
            this.bbiPrtTasks.Name = "bbiPrtTasks";
            this.bbiPrtTasks.RibbonStyle = ( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles )( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText ) ) );
            this.bbiPrtTasks.Tag = "TaskReports";
            this.bbiPrtTasks.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiPrtWOTmpls
            // 
            this.bbiPrtWOTmpls.Caption = "WO Templates";
            this.bbiPrtWOTmpls.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiPrtWOTmpls.Hint = "Work Order Template reports";
            this.bbiPrtWOTmpls.Id = 122;
            this.bbiPrtWOTmpls.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.template_zoom_16;
            this.bbiPrtWOTmpls.Name = "bbiPrtWOTmpls";
            this.bbiPrtWOTmpls.Tag = "WoDefReports";
            this.bbiPrtWOTmpls.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiPrtWOScheds
            // 
            this.bbiPrtWOScheds.Caption = "WO Schedules...";
            this.bbiPrtWOScheds.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiPrtWOScheds.Hint = "Work Order Schedule reports";
            this.bbiPrtWOScheds.Id = 123;
            this.bbiPrtWOScheds.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.date_zoom_16;
            this.bbiPrtWOScheds.Name = "bbiPrtWOScheds";
            this.bbiPrtWOScheds.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiPrtWOScheds.Tag = "WoScheduleReports";
            this.bbiPrtWOScheds.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiPrtWOTrans
            // 
            this.bbiPrtWOTrans.Caption = "WO Transactions...";
            this.bbiPrtWOTrans.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiPrtWOTrans.Hint = "Work Order Transaction reports";
            this.bbiPrtWOTrans.Id = 124;
            this.bbiPrtWOTrans.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.cashbox_zoom_16;
            this.bbiPrtWOTrans.Name = "bbiPrtWOTrans";
            this.bbiPrtWOTrans.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiPrtWOTrans.Tag = "WoTransReports";
            this.bbiPrtWOTrans.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiPrtLabor
            // 
            this.bbiPrtLabor.Caption = "Labor...";
            this.bbiPrtLabor.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiPrtLabor.Hint = "Labor reports";
            this.bbiPrtLabor.Id = 125;
            this.bbiPrtLabor.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.labor_zoom_16;
            this.bbiPrtLabor.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.labor_zoom_32;
            this.bbiPrtLabor.Name = "bbiPrtLabor";
            this.bbiPrtLabor.Tag = "LaborReports";
            this.bbiPrtLabor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiPrtAssets
            // 
            this.bbiPrtAssets.Caption = "Assets...";
            this.bbiPrtAssets.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiPrtAssets.Hint = "Asset reports";
            this.bbiPrtAssets.Id = 126;
            this.bbiPrtAssets.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.assets_report_16;
            this.bbiPrtAssets.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.assets_report_32;
            this.bbiPrtAssets.Name = "bbiPrtAssets";
            this.bbiPrtAssets.Tag = "AssetReports";
            this.bbiPrtAssets.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiAssets
            // 
            this.bbiAssets.Caption = "Assets...";
            this.bbiAssets.CategoryGuid = new System.Guid( "626880df-d592-4ce3-a75f-e7d79b4426b2" );
            this.bbiAssets.Hint = "Assets";
            this.bbiAssets.Id = 127;
            this.bbiAssets.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.asset_16;
            this.bbiAssets.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.asset_32;
            this.bbiAssets.Name = "bbiAssets";
            this.bbiAssets.RibbonStyle = ( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles )( ( DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText ) ) );
            this.bbiAssets.Tag = "AssetList";
            this.bbiAssets.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // blciReports
            // 
            this.blciReports.Caption = "Reports";
            this.blciReports.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.blciReports.Id = 20;
            this.blciReports.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptBin),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptEmpl),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptinv),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptKit),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptSupplier),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptUserDef1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptUserDef2),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptUserDef3),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptUserDef4),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptUserDef5),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptUserDef6),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptTrans, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptRcpt),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptRedFlag),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptCyCnt),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptExp),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptResv),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptBinLbl, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptEmplCard),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRptSerLbl),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiItemsRwk, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiItemsChkdOut),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSerialItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddtlRpts, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiMoreRpts),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSchedRpts)} );
            this.blciReports.Name = "blciReports";
            // 
            // bbiRptBin
            // 
            this.bbiRptBin.Caption = "Bin...";
            this.bbiRptBin.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptBin.Hint = "Bin reports";
            this.bbiRptBin.Id = 151;
            this.bbiRptBin.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.Bin_with_tool_16;
            this.bbiRptBin.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.Bin_with_tool_32;
            this.bbiRptBin.Name = "bbiRptBin";
            this.bbiRptBin.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiRptBin.Tag = "BinReports";
            this.bbiRptBin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRptEmpl
            // 
            this.bbiRptEmpl.Caption = "Employee...";
            this.bbiRptEmpl.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptEmpl.Hint = "Employee reports";
            this.bbiRptEmpl.Id = 152;
            this.bbiRptEmpl.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.our_team_16;
            this.bbiRptEmpl.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.our_team_32;
            this.bbiRptEmpl.Name = "bbiRptEmpl";
            this.bbiRptEmpl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiRptEmpl.Tag = "EmployeeReports";
            this.bbiRptEmpl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRptinv
            // 
            this.bbiRptinv.Caption = "Inventory...";
            this.bbiRptinv.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptinv.Hint = "Item Reports";
            this.bbiRptinv.Id = 153;
            this.bbiRptinv.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.hammernwrench_16;
            this.bbiRptinv.Name = "bbiRptinv";
            // 
            // bbiRptKit
            // 
            this.bbiRptKit.Caption = "Kit...";
            this.bbiRptKit.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptKit.Hint = "Kit reports";
            this.bbiRptKit.Id = 154;
            this.bbiRptKit.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.brcase_16;
            this.bbiRptKit.Name = "bbiRptKit";
            this.bbiRptKit.Tag = "KitReports";
            this.bbiRptKit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRptSupplier
            // 
            this.bbiRptSupplier.Caption = "Supplier...";
            this.bbiRptSupplier.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptSupplier.Hint = "Supplier reports";
            this.bbiRptSupplier.Id = 155;
            this.bbiRptSupplier.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.truck_16;
            this.bbiRptSupplier.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.truck_32;
            this.bbiRptSupplier.Name = "bbiRptSupplier";
            this.bbiRptSupplier.Tag = "SupplierReports";
            this.bbiRptSupplier.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRptUserDef1
            // 
            this.bbiRptUserDef1.Caption = "User1...";
            this.bbiRptUserDef1.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptUserDef1.Hint = "User1 Reports";
            this.bbiRptUserDef1.Id = 156;
            this.bbiRptUserDef1.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.labor_16;
            this.bbiRptUserDef1.Name = "bbiRptUserDef1";
            this.bbiRptUserDef1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiRptUserDef1.Tag = "User1Reports";
            this.bbiRptUserDef1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRptUserDef2
            // 
            this.bbiRptUserDef2.Caption = "User2...";
            this.bbiRptUserDef2.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptUserDef2.Hint = "User 2 Reports";
            this.bbiRptUserDef2.Id = 157;
            this.bbiRptUserDef2.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.safety_glasses_16;
            this.bbiRptUserDef2.Name = "bbiRptUserDef2";
            this.bbiRptUserDef2.Tag = "User2Reports";
            this.bbiRptUserDef2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRptUserDef3
            // 
            this.bbiRptUserDef3.Caption = "User3...";
            this.bbiRptUserDef3.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptUserDef3.Hint = "User 3 Reports";
            this.bbiRptUserDef3.Id = 158;
            this.bbiRptUserDef3.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.machine_16;
            this.bbiRptUserDef3.Name = "bbiRptUserDef3";
            this.bbiRptUserDef3.Tag = "User3Reports";
            this.bbiRptUserDef3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRptUserDef4
            // 
            this.bbiRptUserDef4.Caption = "User4...";
            this.bbiRptUserDef4.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptUserDef4.Hint = "User 4 Reports";
            this.bbiRptUserDef4.Id = 159;
            this.bbiRptUserDef4.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.machine_operator_16;
            this.bbiRptUserDef4.Name = "bbiRptUserDef4";
            this.bbiRptUserDef4.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiRptUserDef4.Tag = "User4Reports";
            this.bbiRptUserDef4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRptUserDef5
            // 
            this.bbiRptUserDef5.Caption = "User5...";
            this.bbiRptUserDef5.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptUserDef5.Hint = "User 5 Reports";
            this.bbiRptUserDef5.Id = 160;
            this.bbiRptUserDef5.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.plane_16;
            this.bbiRptUserDef5.Name = "bbiRptUserDef5";
            this.bbiRptUserDef5.Tag = "User5Reports";
            this.bbiRptUserDef5.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiRptUserDef5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRptUserDef6
            // 
            this.bbiRptUserDef6.Caption = "User6...";
            this.bbiRptUserDef6.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptUserDef6.Hint = "User 6 Reports";
            this.bbiRptUserDef6.Id = 161;
            this.bbiRptUserDef6.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.calculator_16;
            this.bbiRptUserDef6.Name = "bbiRptUserDef6";
            this.bbiRptUserDef6.Tag = "User6Reports";
            this.bbiRptUserDef6.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiRptUserDef6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRptTrans
            // 
            this.bbiRptTrans.Caption = "Transaction...";
            this.bbiRptTrans.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptTrans.Hint = "Transaction reports";
            this.bbiRptTrans.Id = 178;
            this.bbiRptTrans.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.cashbox_16;
            this.bbiRptTrans.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.cashbox_32;
            this.bbiRptTrans.Name = "bbiRptTrans";
            this.bbiRptTrans.Tag = "TransactionReports";
            this.bbiRptTrans.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRptRcpt
            // 
            this.bbiRptRcpt.Caption = "Receipt...";
            this.bbiRptRcpt.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptRcpt.Hint = "Receipt reports";
            this.bbiRptRcpt.Id = 179;
            this.bbiRptRcpt.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.check_24;
            this.bbiRptRcpt.Name = "bbiRptRcpt";
            this.bbiRptRcpt.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiRptRcpt.Tag = "ReceiptReports";
            this.bbiRptRcpt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRptRedFlag
            // 
            this.bbiRptRedFlag.Caption = "Red Flag...";
            this.bbiRptRedFlag.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptRedFlag.Hint = "Red Flag reports";
            this.bbiRptRedFlag.Id = 180;
            this.bbiRptRedFlag.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.urgent_mail_16;
            this.bbiRptRedFlag.Name = "bbiRptRedFlag";
            this.bbiRptRedFlag.Tag = "RedFlagReports";
            this.bbiRptRedFlag.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRptCyCnt
            // 
            this.bbiRptCyCnt.Caption = "Cycle Counting...";
            this.bbiRptCyCnt.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
            this.bbiRptCyCnt.Hint = "Cycle Counting reports";
            this.bbiRptCyCnt.Id = 181;
            this.bbiRptCyCnt.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.abacus_clock_16;
            this.bbiRptCyCnt.Name = "bbiRptCyCnt";
            this.bbiRptCyCnt.Tag = "CycleCountReports";
            this.bbiRptCyCnt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.BarItemClick_ExecuteTagCommand );
            // 
            // bbiRptExp
            // 
            this.bbiRptExp.Caption = "Expiration...";
            this.bbiRptExp.CategoryGuid = new System.Guid( "2713dc63-1655-422a-b7f3-6e77fcebe2a1" );
        }
    }
}
