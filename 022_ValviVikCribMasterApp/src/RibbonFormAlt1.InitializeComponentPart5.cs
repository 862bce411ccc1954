namespace ValviVik.CribMaster.App
{
    public partial class RibbonFormAlt1 : DevExpress.XtraBars.Ribbon.RibbonForm, ValviVik.CPPNativeProxy.IBarCodeClient
    {
        void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonFormAlt1));
            // 
            // barButtonItemWOLocationCodes
            // 
            this.barButtonItemWOLocationCodes.Tag = "WorkOrderLocationList";
            // 
            // bbiTransReasonCodes
            // 
            this.bbiTransReasonCodes.Caption = "Transaction Reason Codes";
            this.bbiTransReasonCodes.Hint = "Transaction reason codes";
            this.bbiTransReasonCodes.Id = 283;
            this.bbiTransReasonCodes.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.cashbox_help_16;
            this.bbiTransReasonCodes.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.cashbox_help_32;
            this.bbiTransReasonCodes.Name = "bbiTransReasonCodes";
            this.bbiTransReasonCodes.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText));
            this.bbiTransReasonCodes.Tag = "TransactionReasonCodeObjectList";
            // 
            // bbiPODetailReasonCodes
            // 
            this.bbiPODetailReasonCodes.Caption = "PO Detail Reason Codes";
            this.bbiPODetailReasonCodes.Hint = "PO Detail Reason Codes";
            this.bbiPODetailReasonCodes.Id = 284;
            this.bbiPODetailReasonCodes.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.sign_dollar_ok_16;
            this.bbiPODetailReasonCodes.Name = "bbiPODetailReasonCodes";
            this.bbiPODetailReasonCodes.Tag = "PODetailReasonCodeObjectList";
            // 
            // cribGroups
            // 
            this.cribGroups.Caption = "Crib Groups";
            this.cribGroups.CategoryGuid = new System.Guid("49646e23-9c4e-4317-bf5a-effa1e1b2c4d");
            this.cribGroups.Hint = "Crib Groups";
            this.cribGroups.Id = 83;
            this.cribGroups.Name = "cribGroups";
            this.cribGroups.Tag = "CribGroups";
            this.bbiPODetailReasonCodes.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.our_team_16;
            this.cribGroups.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bsiOtherCodes
            // 
            this.bsiOtherCodes.Caption = "Other Codes";
            this.bsiOtherCodes.Hint = "Other codes";
            this.bsiOtherCodes.Id = 286;
            this.bsiOtherCodes.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPODetailReasonCodes),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiItemStatusCodes),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCraftCodes),
            new DevExpress.XtraBars.LinkPersistInfo(this.cribGroups),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRequestReasonCodes)});
            this.bsiOtherCodes.Name = "bsiOtherCodes";
            // 
            // bbiItemStatusCodes
            // 
            this.bbiItemStatusCodes.Caption = "Item Status Codes";
            this.bbiItemStatusCodes.Hint = "Item Status Codes";
            this.bbiItemStatusCodes.Id = 287;
            this.bbiItemStatusCodes.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.tools_info_16;
            this.bbiItemStatusCodes.Name = "bbiItemStatusCodes";
            this.bbiItemStatusCodes.Tag = "ItemStatusCodeObjectList";
            // 
            // bbiRequestReasonCodes
            // 
            this.bbiRequestReasonCodes.Caption = "Request Reason Codes";
            this.bbiRequestReasonCodes.Id = 349;
            this.bbiRequestReasonCodes.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.conf_write_16;
            this.bbiRequestReasonCodes.Name = "bbiRequestReasonCodes";
            this.bbiRequestReasonCodes.Tag = "ReqDetReasonCodeObjectList";
            // 
            // bbiStatusReasonCodes
            // 
            this.bbiStatusReasonCodes.Caption = "Status Reason Codes";
            this.bbiStatusReasonCodes.Hint = "Status reason codes";
            this.bbiStatusReasonCodes.Id = 288;
            this.bbiStatusReasonCodes.Name = "bbiStatusReasonCodes";
            this.bbiStatusReasonCodes.Tag = "SerialIDStatusReasonCodeList";
            // 
            // bsiOptions
            // 
            this.bsiOptions.Caption = "System Options";
            this.bsiOptions.Description = "Access system-wide options";
            this.bsiOptions.Hint = "Options";
            this.bsiOptions.Id = 293;
            this.bsiOptions.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.blacklist_config_24;
            this.bsiOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiConfigurationOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPMOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSiteOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCycleCounting),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiInventoryGroupsOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiKeywordManagement),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiToolBag),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOrderingOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiUserDefinedFieldOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPerformanceOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiBarCodeMapping),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiMailConfiguration),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCNSOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiATROptionTemplate)});
            this.bsiOptions.Name = "bsiOptions";
            // 
            // bbiConfigurationOptions
            // 
            this.bbiConfigurationOptions.Caption = "Configuration...";
            this.bbiConfigurationOptions.Hint = "Configuration";
            this.bbiConfigurationOptions.Id = 294;
            this.bbiConfigurationOptions.Name = "bbiConfigurationOptions";
            this.bbiConfigurationOptions.Tag = "ConfigurationOptions";
            // 
            // bbiPMOptions
            // 
            this.bbiPMOptions.Caption = "Preventive Maintenance...";
            this.bbiPMOptions.Hint = "Preventive Maintenance";
            this.bbiPMOptions.Id = 295;
            this.bbiPMOptions.Name = "bbiPMOptions";
            this.bbiPMOptions.Tag = "PMOptions";
            // 
            // bbiSiteOptions
            // 
            this.bbiSiteOptions.Caption = "Site...";
            this.bbiSiteOptions.Hint = "Site";
            this.bbiSiteOptions.Id = 296;
            this.bbiSiteOptions.Name = "bbiSiteOptions";
            this.bbiSiteOptions.Tag = "DefaultSiteProfile";
            // 
            // bbiCycleCounting
            // 
            this.bbiCycleCounting.Caption = "Cycle Counting...";
            this.bbiCycleCounting.Id = 324;
            this.bbiCycleCounting.Name = "bbiCycleCounting";
            this.bbiCycleCounting.Tag = "CycleCountingOptions";
            // 
            // bbiInventoryGroupsOptions
            // 
            this.bbiInventoryGroupsOptions.Caption = "Inventory Groups...";
            this.bbiInventoryGroupsOptions.Hint = "Inventory Groups";
            this.bbiInventoryGroupsOptions.Id = 300;
            this.bbiInventoryGroupsOptions.Name = "bbiInventoryGroupsOptions";
            this.bbiInventoryGroupsOptions.Tag = "ItemClassObjectList";
            // 
            // bbiKeywordManagement
            // 
            this.bbiKeywordManagement.Caption = "Keyword Management...";
            this.bbiKeywordManagement.Id = 367;
            this.bbiKeywordManagement.Name = "bbiKeywordManagement";
            this.bbiKeywordManagement.Tag = "KeywordManagement";
            // 
            // bbiToolBag
            // 
            this.bbiToolBag.Caption = "Toolbag Management...";
            this.bbiToolBag.Id = 366;
            this.bbiToolBag.Name = "bbiToolBag";
            this.bbiToolBag.Tag = "ToolbagManagement";
            this.bbiToolBag.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiToolBag_ItemClick);
            // 
            // bbiOrderingOptions
            // 
            this.bbiOrderingOptions.Caption = "Ordering...";
            this.bbiOrderingOptions.Hint = "Ordering";
            this.bbiOrderingOptions.Id = 297;
            this.bbiOrderingOptions.Name = "bbiOrderingOptions";
            this.bbiOrderingOptions.Tag = "OrderingOptions";
            // 
            // bbiUserDefinedFieldOptions
            // 
            this.bbiUserDefinedFieldOptions.Caption = "User Defined Fields...";
            this.bbiUserDefinedFieldOptions.Hint = "User Defined Fields";
            this.bbiUserDefinedFieldOptions.Id = 298;
            this.bbiUserDefinedFieldOptions.Name = "bbiUserDefinedFieldOptions";
            this.bbiUserDefinedFieldOptions.Tag = "UserDefinedFieldOptions";
            // 
            // bbiPerformanceOptions
            // 
            this.bbiPerformanceOptions.Caption = "Performance...";
            this.bbiPerformanceOptions.Hint = "Performance";
            this.bbiPerformanceOptions.Id = 299;
            this.bbiPerformanceOptions.Name = "bbiPerformanceOptions";
            this.bbiPerformanceOptions.Tag = "PerformanceOptions";
            // 
            // bbiBarCodeMapping
            // 
            this.bbiBarCodeMapping.Caption = "Bar Code Mapping...";
            this.bbiBarCodeMapping.Id = 320;
            this.bbiBarCodeMapping.Name = "bbiBarCodeMapping";
            this.bbiBarCodeMapping.Tag = "BarCodeMappingOptions";
            // 
            // bbiMailConfiguration
            // 
            this.bbiMailConfiguration.Caption = "Mail Configuration...";
            this.bbiMailConfiguration.Id = 325;
            this.bbiMailConfiguration.Name = "bbiMailConfiguration";
            this.bbiMailConfiguration.Tag = "MailConfigurationOptions";
            // 
            // bbiCNSOptions
            // 
            this.bbiCNSOptions.Caption = "Common Numbering System...";
            this.bbiCNSOptions.Id = 354;
            this.bbiCNSOptions.Name = "bbiCNSOptions";
            this.bbiCNSOptions.Tag = "CNSOptions";
            // 
            // bbiATROptionTemplate
            // 
            this.bbiATROptionTemplate.Caption = "ATR Option Templates...";
            this.bbiATROptionTemplate.Id = 360;
            this.bbiATROptionTemplate.Name = "bbiATROptionTemplate";
            this.bbiATROptionTemplate.Tag = "OptionTemplateList";
            // 
            // bsiCustomFieldCodes
            // 
            this.bsiCustomFieldCodes.Caption = "Custom Field Codes";
            this.bsiCustomFieldCodes.Hint = "Custom Field codes";
            this.bsiCustomFieldCodes.Id = 302;
            this.bsiCustomFieldCodes.Name = "bsiCustomFieldCodes";
            // 
            // bbiScheduledReports
            // 
            this.bbiScheduledReports.Caption = "Scheduled Reports...";
            this.bbiScheduledReports.Hint = "Scheduled Reports";
            this.bbiScheduledReports.Id = 304;
            this.bbiScheduledReports.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.report_clock_16;
            this.bbiScheduledReports.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.report_clock_32;
            this.bbiScheduledReports.Name = "bbiScheduledReports";
            this.bbiScheduledReports.Tag = "ReportScheduleList";
            // 
            // bbiResetColumns
            // 
            this.bbiResetColumns.Caption = "Reset Column Headings";
            this.bbiResetColumns.Hint = "Reset Column Headings";
            this.bbiResetColumns.Id = 306;
            this.bbiResetColumns.Name = "bbiResetColumns";
            this.bbiResetColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiResetColumns_ItemClick);
            // 
            // bsiPreferences
            // 
            this.bsiPreferences.Caption = "Preferences";
            this.bsiPreferences.Hint = "Preferences";
            this.bsiPreferences.Id = 307;
            this.bsiPreferences.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiResetColumns),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiShowInactive),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciVirtualGridMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiShowStartPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRequestNotifications),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiEnableGridAutoFilter),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiEnableGridFindPanel)});
            this.bsiPreferences.Name = "bsiPreferences";
            this.bsiPreferences.Popup += new System.EventHandler(this.bsiPreferences_Popup);
            // 
            // bciVirtualGridMode
            // 
            this.bciVirtualGridMode.Caption = "Enable virtual grid mode";
            this.bciVirtualGridMode.Edit = this.repositoryItemCheckEdit5;
            this.bciVirtualGridMode.Id = 313;
            this.bciVirtualGridMode.Name = "bciVirtualGridMode";
            // 
            // repositoryItemCheckEdit5
            // 
            this.repositoryItemCheckEdit5.AutoHeight = false;
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            this.repositoryItemCheckEdit5.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.bciVirtualGridMode.EditValueChanged += new System.EventHandler(this.bciVirtualGridMode_EditValueChanged);
            // 
            // beiShowStartPage
            // 
            this.beiShowStartPage.Caption = "Show Start Page";
            this.beiShowStartPage.Edit = this.repositoryItemCheckEdit4;
            this.beiShowStartPage.Id = 315;
            this.beiShowStartPage.Name = "beiShowStartPage";
            // 
            // repositoryItemCheckEdit4
            // 
            this.repositoryItemCheckEdit4.AutoHeight = false;
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            this.repositoryItemCheckEdit4.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.beiShowStartPage.EditValueChanged += new System.EventHandler(this.beiShowStartPage_EditValueChanged);
            // 
            // bbiRequestNotifications
            // 
            this.bbiRequestNotifications.Caption = "Request Notifications...";
            this.bbiRequestNotifications.Id = 346;
            this.bbiRequestNotifications.Name = "bbiRequestNotifications";
            this.bbiRequestNotifications.Tag = "RequestNotificationOptions";
            // 
            // beiEnableGridAutoFilter
            // 
            this.beiEnableGridAutoFilter.Caption = "Enable Grid Auto-Filter";
            this.beiEnableGridAutoFilter.Edit = this.repositoryItemCheckEdit5;
            this.beiEnableGridAutoFilter.Id = 357;
            this.beiEnableGridAutoFilter.Name = "beiEnableGridAutoFilter";
            this.beiEnableGridAutoFilter.EditValueChanged += new System.EventHandler(this.beiEnableGridAutoFilter_EditValueChanged);
            // 
            // beiEnableGridFindPanel
            // 
            this.beiEnableGridFindPanel.Caption = "Enable Grid Find Panel";
            this.beiEnableGridFindPanel.Edit = this.repositoryItemCheckEdit3;
            this.beiEnableGridFindPanel.Id = 369;
            this.beiEnableGridFindPanel.Name = "beiEnableGridFindPanel";
            this.beiEnableGridFindPanel.EditValueChanged += new System.EventHandler(this.beiEnableGridFindPanel_EditValueChanged);
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // bsiBroadCastMessage
            // 
            this.bsiBroadCastMessage.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiBroadCastMessage.Caption = "(Broadcast Message)";
            this.bsiBroadCastMessage.Hint = "Broadcast Message";
            this.bsiBroadCastMessage.Id = 308;
            this.bsiBroadCastMessage.Name = "bsiBroadCastMessage";
            this.bsiBroadCastMessage.TextAlignment = System.Drawing.StringAlignment.Near;
            this.bsiBroadCastMessage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bsiBroadCastMessage.Width = 300;
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.Caption = "barCheckItem1";
            this.barCheckItem1.Id = 312;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // barButtonItem26
            // 
            this.barButtonItem26.Caption = "barButtonItem26";
            this.barButtonItem26.Id = 319;
            this.barButtonItem26.Name = "barButtonItem26";
            // 
            // bbiEditRecBill
            // 
            this.bbiEditRecBill.Caption = "Recovery Management...";
            this.bbiEditRecBill.Description = "Recovery Bills";
            this.bbiEditRecBill.Hint = "Recovery Management";
            this.bbiEditRecBill.Id = 328;
            this.bbiEditRecBill.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.payment_write_32;
            this.bbiEditRecBill.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.payment_write_32;
            this.bbiEditRecBill.Name = "bbiEditRecBill";
            this.bbiEditRecBill.Tag = "RecoveryBills";
            // 
            // bbiCheckForUpdates
            // 
            this.bbiCheckForUpdates.Caption = "Software Updates";
            this.bbiCheckForUpdates.Hint = "Check for software updates now";
            this.bbiCheckForUpdates.Id = 334;
            this.bbiCheckForUpdates.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.offer_bulet_1_down_32;
            this.bbiCheckForUpdates.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.offer_bulet_1_down_32;
            this.bbiCheckForUpdates.Name = "bbiCheckForUpdates";
            this.bbiCheckForUpdates.Tag = "CheckForUpdates";
            // 
            // bbiNewServiceRequest
            // 
            this.bbiNewServiceRequest.Caption = "New Service Request...";
            this.bbiNewServiceRequest.Hint = "New Service Request";
            this.bbiNewServiceRequest.Id = 335;
            this.bbiNewServiceRequest.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.machine_operator_add_16;
            this.bbiNewServiceRequest.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.machine_operator_add_32;
            this.bbiNewServiceRequest.Name = "bbiNewServiceRequest";
            this.bbiNewServiceRequest.Tag = "NewServiceRequest";
            // 
            // bbiPODetails
            // 
            this.bbiPODetails.Caption = "Purchase Order Details...";
            this.bbiPODetails.Id = 338;
            this.bbiPODetails.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.sign_dollar_zoom_16;
            this.bbiPODetails.Name = "bbiPODetails";
            this.bbiPODetails.Tag = "PODetailObjectList";
            // 
            // bbiItemSupplierDetails
            // 
            this.bbiItemSupplierDetails.Caption = "Item Pricing...";
            this.bbiItemSupplierDetails.Id = 339;
            this.bbiItemSupplierDetails.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.sign_dollar_zoom_16;
            this.bbiItemSupplierDetails.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.sign_dollar_zoom_32;
            this.bbiItemSupplierDetails.Name = "bbiItemSupplierDetails";
            // 
            // bbiRequests
            // 
            this.bbiRequests.Caption = "Requests...";
            this.bbiRequests.Hint = "Submit and research purchase requests";
            this.bbiRequests.Id = 343;
            this.bbiRequests.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.po_detail_32;
            this.bbiRequests.Name = "bbiRequests";
            this.bbiRequests.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bbiRequests.Tag = "RequestList";
            // 
            // bbiApproveRequests
            // 
            this.bbiApproveRequests.Caption = "Approve Requests";
            this.bbiApproveRequests.Hint = "Approve purchase requests";
            this.bbiApproveRequests.Id = 344;
            this.bbiApproveRequests.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.sign_dollar_ok_16;
            this.bbiApproveRequests.Name = "bbiApproveRequests";
            this.bbiApproveRequests.Tag = "ApproveRequests";
            // 
            // bbiRequestReports
            // 
            this.bbiRequestReports.Caption = "Requests...";
            this.bbiRequestReports.Hint = "Request and request detail reports";
            this.bbiRequestReports.Id = 347;
            this.bbiRequestReports.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.report_ok_16;
            this.bbiRequestReports.Name = "bbiRequestReports";
            this.bbiRequestReports.Tag = "RequestDetailReports";
            // 
            // bbiRequestsExternal
            // 
            this.bbiRequestsExternal.Caption = "Receive External Orders";
            this.bbiRequestsExternal.Hint = "Receive orders that were externally ordered";
            this.bbiRequestsExternal.Id = 350;
            this.bbiRequestsExternal.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.sign_dollar_next_16;
            this.bbiRequestsExternal.Name = "bbiRequestsExternal";
            this.bbiRequestsExternal.Tag = "RequestListExternal";
            // 
            // bbiRequestDetails
            // 
            this.bbiRequestDetails.Caption = "Request Details...";
            this.bbiRequestDetails.Hint = "View request line item details";
            this.bbiRequestDetails.Id = 353;
            this.bbiRequestDetails.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.report_zoom_16;
            this.bbiRequestDetails.Name = "bbiRequestDetails";
            this.bbiRequestDetails.Tag = "RequestDetailList";
            // 
            // bsiSite
            // 
            this.bsiSite.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiSite.Hint = "Current site";
            this.bsiSite.Id = 355;
            this.bsiSite.Name = "bsiSite";
            this.bsiSite.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bbiRptCommonNumber
            // 
            this.bbiRptCommonNumber.Caption = "Common Number";
            this.bbiRptCommonNumber.Hint = "Common Numbering System reports";
            this.bbiRptCommonNumber.Id = 358;
            this.bbiRptCommonNumber.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.report_number_32;
            this.bbiRptCommonNumber.Name = "bbiRptCommonNumber";
            this.bbiRptCommonNumber.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiRptCommonNumber.Tag = "CommonNumberReports";
            // 
            // bbiLimitGroups
            // 
            this.bbiLimitGroups.Caption = "Groups...";
            this.bbiLimitGroups.Hint = "Define item groups for item limits";
            this.bbiLimitGroups.Id = 360;
            this.bbiLimitGroups.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.conf_write_16;
            this.bbiLimitGroups.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.bbiLimitGroups.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.bbiLimitGroups.Name = "bbiLimitGroups";
            this.bbiLimitGroups.Tag = "ItemLimitGroupList";
            // 
            // bbiItemLimits
            // 
            this.bbiItemLimits.Caption = "Limits...";
            this.bbiItemLimits.Hint = "Manage item limits";
            this.bbiItemLimits.Id = 362;
            this.bbiItemLimits.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.reservations_16;
            this.bbiItemLimits.Name = "bbiItemLimits";
            this.bbiItemLimits.Tag = "ManageItemLimits";
            // 
            // bbiRFIDRptLabel
            // 
            this.bbiRFIDRptLabel.Caption = "RFID Labels";
            this.bbiRFIDRptLabel.Id = 363;
            this.bbiRFIDRptLabel.ImageOptions.Image = global::ValviVik.CribMaster.App.Properties.Resources.satelite_antenne_16;
            this.bbiRFIDRptLabel.Name = "bbiRFIDRptLabel";
            this.bbiRFIDRptLabel.Tag = "RFIDLabelReports";
            this.bbiRFIDRptLabel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemClick_ExecuteTagCommand);
            // 
            // bbiOffsiteNeeds
            // 
            this.bbiOffsiteNeeds.Caption = "Offsite Needs";
            this.bbiOffsiteNeeds.Hint = "View order requirements where offsite surplus is available";
            this.bbiOffsiteNeeds.Id = 364;
            this.bbiOffsiteNeeds.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.truck_back_32;
            this.bbiOffsiteNeeds.Name = "bbiOffsiteNeeds";
            this.bbiOffsiteNeeds.Tag = "OffsiteNeedsList";
            // 
            // bbiIntersiteTransfers
            // 
            this.bbiIntersiteTransfers.Caption = "Intersite Transfers";
            this.bbiIntersiteTransfers.Hint = "View pending intersite transfers";
            this.bbiIntersiteTransfers.Id = 365;
            this.bbiIntersiteTransfers.ImageOptions.LargeImage = global::ValviVik.CribMaster.App.Properties.Resources.truck_zoom_32;
            this.bbiIntersiteTransfers.Name = "bbiIntersiteTransfers";
            this.bbiIntersiteTransfers.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiIntersiteTransfers.Tag = "SiteTransfersObjectList";
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // rpHome
            // 
            this.rpHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupData,
            this.rpgItemLimits,
            this.ribbonPageGroupHomeActions,
            this.ribbonPageGroupPM});
            this.rpHome.Name = "rpHome";
            this.rpHome.Text = "Home";
            // 
            // ribbonPageGroupData
            // 
            this.ribbonPageGroupData.ItemLinks.Add(this.bbiItemInv);
            this.ribbonPageGroupData.ItemLinks.Add(this.bbiBin);
            this.ribbonPageGroupData.ItemLinks.Add(this.bbiSerialId);
            this.ribbonPageGroupData.ItemLinks.Add(this.bbiUsrDef1, true);
            this.ribbonPageGroupData.ItemLinks.Add(this.bbiUsrDef2);
            this.ribbonPageGroupData.ItemLinks.Add(this.bbiUsrDef3);
            this.ribbonPageGroupData.ItemLinks.Add(this.bbiUsrDef4);
            this.ribbonPageGroupData.ItemLinks.Add(this.bbiUsrDef5);
            this.ribbonPageGroupData.ItemLinks.Add(this.bbiUsrDef6);
            this.ribbonPageGroupData.ItemLinks.Add(this.bbiEmployee, true);
            this.ribbonPageGroupData.ItemLinks.Add(this.bbiSupplier);
            this.ribbonPageGroupData.ItemLinks.Add(this.bbiEditPOs);
            this.ribbonPageGroupData.ItemLinks.Add(this.bbiTrans);
            this.ribbonPageGroupData.Name = "ribbonPageGroupData";
            this.ribbonPageGroupData.ShowCaptionButton = false;
            this.ribbonPageGroupData.Text = "Data Management";
            // 
            // rpgItemLimits
            // 
            this.rpgItemLimits.ItemLinks.Add(this.bbiItemLimits);
            this.rpgItemLimits.ItemLinks.Add(this.bbiLimitGroups);
            this.rpgItemLimits.Name = "rpgItemLimits";
            this.rpgItemLimits.Text = "Item Limits";
            // 
            // ribbonPageGroupHomeActions
            // 
            this.ribbonPageGroupHomeActions.ItemLinks.Add(this.bbiIssueItem);
            this.ribbonPageGroupHomeActions.ItemLinks.Add(this.bbiRetItem);
            this.ribbonPageGroupHomeActions.ItemLinks.Add(this.bbiBinToPRwk);
            this.ribbonPageGroupHomeActions.ItemLinks.Add(this.bbiFindItem);
            this.ribbonPageGroupHomeActions.ItemLinks.Add(this.bbiXferItems);
            this.ribbonPageGroupHomeActions.Name = "ribbonPageGroupHomeActions";
            this.ribbonPageGroupHomeActions.ShowCaptionButton = false;
            this.ribbonPageGroupHomeActions.Text = "Transactions";
            // 
            // ribbonPageGroupPM
            // 
            this.ribbonPageGroupPM.ItemLinks.Add(this.bbiAssets);
            this.ribbonPageGroupPM.ItemLinks.Add(this.bbiEditOTask);
            this.ribbonPageGroupPM.ItemLinks.Add(this.bbiEditWOTemplate);
            this.ribbonPageGroupPM.ItemLinks.Add(this.bbiEditWOSched);
            this.ribbonPageGroupPM.ItemLinks.Add(this.bbiCreateWOs);
            this.ribbonPageGroupPM.ItemLinks.Add(this.bbiEditWOs, true);
            this.ribbonPageGroupPM.Name = "ribbonPageGroupPM";
            this.ribbonPageGroupPM.ShowCaptionButton = false;
            this.ribbonPageGroupPM.Text = "Preventive Maint.";
            // 
            // rpSystem
            // 
            this.rpSystem.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgUser,
            this.rpgFileDatabase,
            this.rpgGeneral,
            this.rpgCodes,
            this.rpgAppearance,
            this.rpgFileExit});
            this.rpSystem.Name = "rpSystem";
            this.rpSystem.Text = "System";
            // 
            // rpgUser
            // 
            this.rpgUser.AllowMinimize = false;
            this.rpgUser.ItemLinks.Add(this.bbiChangeUser);
            this.rpgUser.ItemLinks.Add(this.bbiSignOnNew, true);
            this.rpgUser.ItemLinks.Add(this.bbiSignOff);
            this.rpgUser.ItemLinks.Add(this.bbiChgPasswd);
            this.rpgUser.Name = "rpgUser";
            this.rpgUser.ShowCaptionButton = false;
            this.rpgUser.Text = "User Actions";
            // 
            // rpgFileDatabase
            // 
            this.rpgFileDatabase.AllowMinimize = false;
            this.rpgFileDatabase.AllowTextClipping = false;
            this.rpgFileDatabase.ItemLinks.Add(this.bbiDataSrc);
            this.rpgFileDatabase.ItemLinks.Add(this.bsiDbUtils);
            this.rpgFileDatabase.ItemLinks.Add(this.bsiOptions);
            this.rpgFileDatabase.ItemLinks.Add(this.bbiLocalOpts);
            this.rpgFileDatabase.ItemLinks.Add(this.bsiTest);
            this.rpgFileDatabase.Name = "rpgFileDatabase";
            this.rpgFileDatabase.ShowCaptionButton = false;
            this.rpgFileDatabase.Text = "Database Actions";
            // 
            // rpgGeneral
            // 
            this.rpgGeneral.ItemLinks.Add(this.bbiSendFaxEmail, true);
            this.rpgGeneral.ItemLinks.Add(this.blciViewLogs);
            this.rpgGeneral.Name = "rpgGeneral";
            this.rpgGeneral.ShowCaptionButton = false;
            this.rpgGeneral.Text = "General";
            // 
            // rpgCodes
            // 
            this.rpgCodes.ItemLinks.Add(this.bbiSecAccCode);
            this.rpgCodes.ItemLinks.Add(this.bbiItemAccCodes);
            this.rpgCodes.ItemLinks.Add(this.bbiXRefCodes);
            this.rpgCodes.ItemLinks.Add(this.bbiTransReasonCodes);
            this.rpgCodes.ItemLinks.Add(this.bbiStatusReasonCodes);
            this.rpgCodes.ItemLinks.Add(this.bsiCustomFieldCodes);
            this.rpgCodes.ItemLinks.Add(this.bsiOtherCodes);
            this.rpgCodes.Name = "rpgCodes";
            this.rpgCodes.ShowCaptionButton = false;
            this.rpgCodes.Text = "Codes";
            // 
            // rpgAppearance
            // 
            this.rpgAppearance.ItemLinks.Add(this.bbiBroadcastMsg);
            this.rpgAppearance.ItemLinks.Add(this.bsiPreferences);
            this.rpgAppearance.ItemLinks.Add(this.rgbiSkins, true);
            this.rpgAppearance.Name = "rpgAppearance";
            this.rpgAppearance.ShowCaptionButton = false;
            this.rpgAppearance.Text = "Appearance";
            // 
            // rpgFileExit
            // 
            this.rpgFileExit.AllowMinimize = false;
            this.rpgFileExit.ItemLinks.Add(this.bbiExit);
            this.rpgFileExit.Name = "rpgFileExit";
            this.rpgFileExit.ShowCaptionButton = false;
            this.rpgFileExit.Text = "Exit";
            // 
            // rbActions
            // 
            this.rbActions.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgItems,
            this.rpgLocations,
            this.rpgGauges,
            this.rpgOther});
            this.rbActions.Name = "rbActions";
            this.rbActions.Text = "Actions";
            // 
            // rpgItems
            // 
            this.rpgItems.AllowMinimize = false;
            this.rpgItems.ItemLinks.Add(this.bbiIssueItem);
            this.rpgItems.ItemLinks.Add(this.bbiRetItem);
            this.rpgItems.ItemLinks.Add(this.bbiFindItem);
            this.rpgItems.ItemLinks.Add(this.bbiReservtns);
            this.rpgItems.Name = "rpgItems";
            this.rpgItems.ShowCaptionButton = false;
            this.rpgItems.Text = "Items";
            // 
            // rpgLocations
            // 
            this.rpgLocations.ItemLinks.Add(this.bbiItemInv);
            this.rpgLocations.ItemLinks.Add(this.bbiBin);
            this.rpgLocations.ItemLinks.Add(this.bbiPRwkToSup, true);
            this.rpgLocations.ItemLinks.Add(this.bbiBinToPRwk);
            this.rpgLocations.ItemLinks.Add(this.bbiPRwkToBin);
            this.rpgLocations.ItemLinks.Add(this.bbiCycleCount, true);
            this.rpgLocations.ItemLinks.Add(this.bbiRecalcAllBins);
            this.rpgLocations.ItemLinks.Add(this.bbiCancelBinRecalc);
            this.rpgLocations.Name = "rpgLocations";
            this.rpgLocations.ShowCaptionButton = false;
            this.rpgLocations.Text = "Locations";
            // 
            // rpgGauges
            // 
            this.rpgGauges.ItemLinks.Add(this.bbiGaugeToCal);
            this.rpgGauges.ItemLinks.Add(this.bbiGaugesFromCal);
            this.rpgGauges.ItemLinks.Add(this.bbiRecalcAllGuageDates);
            this.rpgGauges.Name = "rpgGauges";
            this.rpgGauges.ShowCaptionButton = false;
            this.rpgGauges.Text = "Gauges";
            // 
            // rpgOther
            // 
            this.rpgOther.ItemLinks.Add(this.bbiImpBatchTrans);
            this.rpgOther.ItemLinks.Add(this.bbiRecBatchTrans);
            this.rpgOther.ItemLinks.Add(this.bbiSyncIntersiteXfers);
            this.rpgOther.ItemLinks.Add(this.bbiPickItem);
            this.rpgOther.Name = "rpgOther";
            this.rpgOther.ShowCaptionButton = false;
            this.rpgOther.Text = "Other";
            // 
            // rpPM
            // 
            this.rpPM.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgWOObjects,
            this.rpgWOs,
            this.rpgWO,
            this.rpgPMMore,
            this.rpgPMReports});
            this.rpPM.Name = "rpPM";
            this.rpPM.Text = "PM";
            // 
            // rpgWOObjects
            // 
            this.rpgWOObjects.ItemLinks.Add(this.bbiNewWO);
            this.rpgWOObjects.ItemLinks.Add(this.bbiNewWOTask);
            this.rpgWOObjects.ItemLinks.Add(this.bbiNewWOTemplate);
            this.rpgWOObjects.ItemLinks.Add(this.bbiNewWOSched);
            this.rpgWOObjects.ItemLinks.Add(this.bbiNewServiceRequest);
            this.rpgWOObjects.Name = "rpgWOObjects";
            this.rpgWOObjects.ShowCaptionButton = false;
            this.rpgWOObjects.Text = "New ";
            // 
            // rpgWOs
            // 
            this.rpgWOs.AllowMinimize = false;
            this.rpgWOs.ItemLinks.Add(this.bbiEditWOs);
            this.rpgWOs.ItemLinks.Add(this.bbiEditWOSched);
            this.rpgWOs.ItemLinks.Add(this.bbiEditWOTemplate);
            this.rpgWOs.ItemLinks.Add(this.bbiEditOTask);
            this.rpgWOs.ItemLinks.Add(this.bbiAssets);
            this.rpgWOs.Name = "rpgWOs";
            this.rpgWOs.ShowCaptionButton = false;
            this.rpgWOs.Text = "Work Order Data";
            // 
            // rpgWO
            // 
            this.rpgWO.ItemLinks.Add(this.bbiCreateWOs, true);
            this.rpgWO.ItemLinks.Add(this.bbiEmplAssignToWO);
            this.rpgWO.ItemLinks.Add(this.bbiRebldWOResvs);
            this.rpgWO.Name = "rpgWO";
            this.rpgWO.ShowCaptionButton = false;
            this.rpgWO.Text = "WO Actions";
            // 
            // rpgPMMore
            // 
            this.rpgPMMore.AllowMinimize = false;
            this.rpgPMMore.ItemLinks.Add(this.barButtonItemCraftCodes, true);
            this.rpgPMMore.ItemLinks.Add(this.barButtonItemActionCodes);
            this.rpgPMMore.ItemLinks.Add(this.barButtonItemReasonCodes);
            this.rpgPMMore.ItemLinks.Add(this.barButtonItemWOLocationCodes);
            this.rpgPMMore.Name = "rpgPMMore";
            this.rpgPMMore.ShowCaptionButton = false;
            this.rpgPMMore.Text = "Codes";
            // 
            // rpgPMReports
            // 
            this.rpgPMReports.ItemLinks.Add(this.bbiPrtWOs);
            this.rpgPMReports.ItemLinks.Add(this.bbiPrtTasks);
            this.rpgPMReports.ItemLinks.Add(this.bbiPrtWOTmpls);
            this.rpgPMReports.ItemLinks.Add(this.bbiPrtWOScheds);
            this.rpgPMReports.ItemLinks.Add(this.bbiPrtWOTrans);
            this.rpgPMReports.ItemLinks.Add(this.bbiPrtLabor);
            this.rpgPMReports.ItemLinks.Add(this.bbiPrtAssets);
            this.rpgPMReports.Name = "rpgPMReports";
            this.rpgPMReports.ShowCaptionButton = false;
            this.rpgPMReports.Text = "PM Reports";
            // 
            // rpPurchasing
            // 
            this.rpPurchasing.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup14,
            this.rpgPurchActions,
            this.rpgProcData,
            this.rpgProcXfer,
            this.rpgRequests,
            this.rpgXMLEDI,
            this.rpgRecoveryBilling,
            this.rpgDW});
            this.rpPurchasing.Name = "rpPurchasing";
            this.rpPurchasing.Text = "Purchasing";
            // 
            // ribbonPageGroup14
            // 
            this.ribbonPageGroup14.ItemLinks.Add(this.bbiAuthPO);
            this.ribbonPageGroup14.ItemLinks.Add(this.bbiReqPO);
            this.ribbonPageGroup14.ItemLinks.Add(this.bbiRetPurchases);
            this.ribbonPageGroup14.ItemLinks.Add(this.bbiRvwOrdReqs);
            this.ribbonPageGroup14.Name = "ribbonPageGroup14";
            this.ribbonPageGroup14.ShowCaptionButton = false;
            this.ribbonPageGroup14.Text = "Purchasing";
            // 
            // rpgPurchActions
            // 
            this.rpgPurchActions.ItemLinks.Add(this.bbiRcvOrdRewk);
            this.rpgPurchActions.ItemLinks.Add(this.bbiInspRcpts);
            this.rpgPurchActions.ItemLinks.Add(this.bbiEditPOs);
            this.rpgPurchActions.ItemLinks.Add(this.bbiPODetails);
            this.rpgPurchActions.Name = "rpgPurchActions";
            this.rpgPurchActions.ShowCaptionButton = false;
            this.rpgPurchActions.Text = "Orders";
            // 
            // rpgProcData
            // 
            this.rpgProcData.ItemLinks.Add(this.bbiBuyerGrps);
            this.rpgProcData.ItemLinks.Add(this.bbiSiteProfs);
            this.rpgProcData.ItemLinks.Add(this.bbiLotNums);
            this.rpgProcData.ItemLinks.Add(this.bbiItemSupplierDetails);
            this.rpgProcData.Name = "rpgProcData";
            this.rpgProcData.ShowCaptionButton = false;
            this.rpgProcData.Text = "Data";
            // 
            // rpgProcXfer
            // 
            this.rpgProcXfer.ItemLinks.Add(this.bbiCompXfers);
            this.rpgProcXfer.ItemLinks.Add(this.bbiXferItems);
            this.rpgProcXfer.ItemLinks.Add(this.bbiStkSatBins);
            this.rpgProcXfer.ItemLinks.Add(this.bbiRestkXfers);
            this.rpgProcXfer.Name = "rpgProcXfer";
            this.rpgProcXfer.ShowCaptionButton = false;
            this.rpgProcXfer.Text = "Transfer";
            // 
            // rpgRequests
            // 
            this.rpgRequests.ItemLinks.Add(this.bbiRequests);
            this.rpgRequests.ItemLinks.Add(this.bbiApproveRequests);
            this.rpgRequests.ItemLinks.Add(this.bbiRequestsExternal);
            this.rpgRequests.ItemLinks.Add(this.bbiRequestDetails);
            this.rpgRequests.Name = "rpgRequests";
            this.rpgRequests.ShowCaptionButton = false;
            this.rpgRequests.Text = "Requests";
            // 
            // rpgXMLEDI
            // 
            this.rpgXMLEDI.ItemLinks.Add(this.bbiPushPOs);
            this.rpgXMLEDI.ItemLinks.Add(this.bbiPullFromFTP);
            this.rpgXMLEDI.ItemLinks.Add(this.bbiImpXMLFiles);
            this.rpgXMLEDI.ItemLinks.Add(this.bbiViewRcvASN);
            this.rpgXMLEDI.Name = "rpgXMLEDI";
            this.rpgXMLEDI.ShowCaptionButton = false;
            this.rpgXMLEDI.Text = "XML EDI";
            // 
            // rpgRecoveryBilling
            // 
            this.rpgRecoveryBilling.ItemLinks.Add(this.bbiEditRecBill);
            this.rpgRecoveryBilling.Name = "rpgRecoveryBilling";
            this.rpgRecoveryBilling.ShowCaptionButton = false;
            this.rpgRecoveryBilling.Text = "Recovery Mgt";
            // 
            // rpgDW
            // 
            this.rpgDW.ItemLinks.Add(this.bbiOffsiteNeeds);
            this.rpgDW.ItemLinks.Add(this.bbiIntersiteTransfers);
            this.rpgDW.Name = "rpgDW";
            this.rpgDW.Text = "Data Warehouse";
            // 
            // rpReports
            // 
            this.rpReports.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgRpts,
            this.reportsPage2,
            this.rpgUserDefRpts,
            this.reportsGroup3,
            this.reportsGroup4,
            this.rpgProcReports,
            this.reportsGroup5});
            this.rpReports.Name = "rpReports";
            this.rpReports.Text = "Reports";
            // 
            // rpgRpts
            // 
            this.rpgRpts.AllowMinimize = false;
        }
    }
}
