namespace ValviVik.CribMaster.UI.PropertyPage.BinControls
{
    partial class BinOrderInfoControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.avgBinQuantityTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.sTATIONBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.quantityForOrderCheckTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.primaryVendorOverrideNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.dateLastRecalculatedDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.ovrAltVendorNoLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.transfersOutTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.transfersInTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.excessQuantityTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.maxOrderTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reservationMinQtyTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.reservationAddQtyTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.primaryVendorCaseSizeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.maxMonthsTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.safetyStockTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.excessFloorTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.monthlyUsageTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.maxLeadTimeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.avgLeadTimeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.orderQuantityTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.orderPointTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.quantityTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.itemInactiveCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.primaryVendorNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.stationAutoPurchaseCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.stopOrderingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.isSurplusCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.itemTypeDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.quantitySpinEdit = new DevExpress.XtraEditors.TextEdit();
            this.recalcButton = new DevExpress.XtraEditors.SimpleButton();
            this.criticalPointSpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.overrideExcessFloorSpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.overrideSafetyStockSpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.overrideMonthlyUsageSpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.overrideMaxLeadTimeSpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.overrideAvgLeadTimeSpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.overrideOrderQuantitySpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.overrideOrderPointSpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.pendingReworkSpinEdit = new DevExpress.XtraEditors.TextEdit();
            this.onOrderTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.orderNowQuantitySpinEdit = new DevExpress.XtraEditors.TextEdit();
            this.binCapacitySpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.maximumSpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.minOrderSpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.forceOrderSpinEdit = new ValviVik.CribMaster.UI.Controls.NullableSpinEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem39 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem42 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem40 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem38 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem43 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem44 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem45 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem46 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem47 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem48 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem37 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem41 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem33 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutGroupSupplier = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avgBinQuantityTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sTATIONBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantityForOrderCheckTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryVendorOverrideNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastRecalculatedDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastRecalculatedDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ovrAltVendorNoLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transfersOutTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transfersInTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.excessQuantityTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxOrderTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationMinQtyTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationAddQtyTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryVendorCaseSizeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxMonthsTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.safetyStockTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.excessFloorTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthlyUsageTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLeadTimeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.avgLeadTimeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderQuantityTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderPointTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantityTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemInactiveCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryVendorNumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationAutoPurchaseCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopOrderingCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isSurplusCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemTypeDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantitySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.criticalPointSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overrideExcessFloorSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overrideSafetyStockSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overrideMonthlyUsageSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overrideMaxLeadTimeSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overrideAvgLeadTimeSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overrideOrderQuantitySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overrideOrderPointSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pendingReworkSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onOrderTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderNowQuantitySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.binCapacitySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maximumSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minOrderSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.forceOrderSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem46)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem47)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem48)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupSupplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.avgBinQuantityTextEdit);
            this.layoutControl1.Controls.Add(this.quantityForOrderCheckTextEdit);
            this.layoutControl1.Controls.Add(this.primaryVendorOverrideNameTextEdit);
            this.layoutControl1.Controls.Add(this.dateLastRecalculatedDateEdit);
            this.layoutControl1.Controls.Add(this.ovrAltVendorNoLookUpEdit);
            this.layoutControl1.Controls.Add(this.transfersOutTextEdit);
            this.layoutControl1.Controls.Add(this.transfersInTextEdit);
            this.layoutControl1.Controls.Add(this.excessQuantityTextEdit);
            this.layoutControl1.Controls.Add(this.maxOrderTextEdit);
            this.layoutControl1.Controls.Add(this.reservationMinQtyTextEdit);
            this.layoutControl1.Controls.Add(this.reservationAddQtyTextEdit);
            this.layoutControl1.Controls.Add(this.primaryVendorCaseSizeTextEdit);
            this.layoutControl1.Controls.Add(this.maxMonthsTextEdit);
            this.layoutControl1.Controls.Add(this.safetyStockTextEdit);
            this.layoutControl1.Controls.Add(this.excessFloorTextEdit);
            this.layoutControl1.Controls.Add(this.monthlyUsageTextEdit);
            this.layoutControl1.Controls.Add(this.maxLeadTimeTextEdit);
            this.layoutControl1.Controls.Add(this.avgLeadTimeTextEdit);
            this.layoutControl1.Controls.Add(this.orderQuantityTextEdit);
            this.layoutControl1.Controls.Add(this.orderPointTextEdit);
            this.layoutControl1.Controls.Add(this.quantityTextEdit);
            this.layoutControl1.Controls.Add(this.itemInactiveCheckEdit);
            this.layoutControl1.Controls.Add(this.primaryVendorNumberTextEdit);
            this.layoutControl1.Controls.Add(this.stationAutoPurchaseCheckEdit);
            this.layoutControl1.Controls.Add(this.stopOrderingCheckEdit);
            this.layoutControl1.Controls.Add(this.isSurplusCheckEdit);
            this.layoutControl1.Controls.Add(this.itemTypeDescriptionTextEdit);
            this.layoutControl1.Controls.Add(this.quantitySpinEdit);
            this.layoutControl1.Controls.Add(this.recalcButton);
            this.layoutControl1.Controls.Add(this.criticalPointSpinEdit);
            this.layoutControl1.Controls.Add(this.overrideExcessFloorSpinEdit);
            this.layoutControl1.Controls.Add(this.overrideSafetyStockSpinEdit);
            this.layoutControl1.Controls.Add(this.overrideMonthlyUsageSpinEdit);
            this.layoutControl1.Controls.Add(this.overrideMaxLeadTimeSpinEdit);
            this.layoutControl1.Controls.Add(this.overrideAvgLeadTimeSpinEdit);
            this.layoutControl1.Controls.Add(this.overrideOrderQuantitySpinEdit);
            this.layoutControl1.Controls.Add(this.overrideOrderPointSpinEdit);
            this.layoutControl1.Controls.Add(this.pendingReworkSpinEdit);
            this.layoutControl1.Controls.Add(this.onOrderTextEdit);
            this.layoutControl1.Controls.Add(this.orderNowQuantitySpinEdit);
            this.layoutControl1.Controls.Add(this.binCapacitySpinEdit);
            this.layoutControl1.Controls.Add(this.maximumSpinEdit);
            this.layoutControl1.Controls.Add(this.minOrderSpinEdit);
            this.layoutControl1.Controls.Add(this.forceOrderSpinEdit);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(2);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignMode.AlignInGroups;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(660, 574);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // avgBinQuantityTextEdit
            // 
            this.avgBinQuantityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "AvgBinQuantity", true));
            this.avgBinQuantityTextEdit.Location = new System.Drawing.Point(141, 284);
            this.avgBinQuantityTextEdit.Name = "avgBinQuantityTextEdit";
            this.avgBinQuantityTextEdit.Properties.DisplayFormat.FormatString = "f4";
            this.avgBinQuantityTextEdit.Properties.ReadOnly = true;
            this.avgBinQuantityTextEdit.Size = new System.Drawing.Size(142, 20);
            this.avgBinQuantityTextEdit.StyleController = this.layoutControl1;
            this.avgBinQuantityTextEdit.TabIndex = 71;
            // 
            // sTATIONBindingSource
            // 
            this.sTATIONBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.STATION);
            // 
            // quantityForOrderCheckTextEdit
            // 
            this.quantityForOrderCheckTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "QuantityForOrderCheck", true));
            this.quantityForOrderCheckTextEdit.Location = new System.Drawing.Point(141, 260);
            this.quantityForOrderCheckTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.quantityForOrderCheckTextEdit.Name = "quantityForOrderCheckTextEdit";
            this.quantityForOrderCheckTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.quantityForOrderCheckTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.quantityForOrderCheckTextEdit.Properties.ReadOnly = true;
            this.quantityForOrderCheckTextEdit.Size = new System.Drawing.Size(142, 20);
            this.quantityForOrderCheckTextEdit.StyleController = this.layoutControl1;
            this.quantityForOrderCheckTextEdit.TabIndex = 70;
            // 
            // primaryVendorOverrideNameTextEdit
            // 
            this.primaryVendorOverrideNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "PrimaryVendorOverrideName", true));
            this.primaryVendorOverrideNameTextEdit.Location = new System.Drawing.Point(290, 474);
            this.primaryVendorOverrideNameTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.primaryVendorOverrideNameTextEdit.Name = "primaryVendorOverrideNameTextEdit";
            this.primaryVendorOverrideNameTextEdit.Properties.ReadOnly = true;
            this.primaryVendorOverrideNameTextEdit.Size = new System.Drawing.Size(346, 20);
            this.primaryVendorOverrideNameTextEdit.StyleController = this.layoutControl1;
            this.primaryVendorOverrideNameTextEdit.TabIndex = 69;
            // 
            // dateLastRecalculatedDateEdit
            // 
            this.dateLastRecalculatedDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "DateLastRecalculated", true));
            this.dateLastRecalculatedDateEdit.EditValue = null;
            this.dateLastRecalculatedDateEdit.Location = new System.Drawing.Point(131, 416);
            this.dateLastRecalculatedDateEdit.Margin = new System.Windows.Forms.Padding(2);
            this.dateLastRecalculatedDateEdit.Name = "dateLastRecalculatedDateEdit";
            this.dateLastRecalculatedDateEdit.Properties.DisplayFormat.FormatString = "G";
            this.dateLastRecalculatedDateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.dateLastRecalculatedDateEdit.Properties.EditFormat.FormatString = "G";
            this.dateLastRecalculatedDateEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateLastRecalculatedDateEdit.Properties.Mask.EditMask = "G";
            this.dateLastRecalculatedDateEdit.Properties.ReadOnly = true;
            this.dateLastRecalculatedDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.dateLastRecalculatedDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateLastRecalculatedDateEdit.Size = new System.Drawing.Size(221, 20);
            this.dateLastRecalculatedDateEdit.StyleController = this.layoutControl1;
            this.dateLastRecalculatedDateEdit.TabIndex = 68;
            // 
            // ovrAltVendorNoLookUpEdit
            // 
            this.ovrAltVendorNoLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OvrAltVendorNo", true));
            this.ovrAltVendorNoLookUpEdit.Location = new System.Drawing.Point(24, 474);
            this.ovrAltVendorNoLookUpEdit.Margin = new System.Windows.Forms.Padding(2);
            this.ovrAltVendorNoLookUpEdit.Name = "ovrAltVendorNoLookUpEdit";
            this.ovrAltVendorNoLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.ovrAltVendorNoLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Supplier Properties", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "Clear", null, null, true)});
            this.ovrAltVendorNoLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("VendorNumberWithBlanketPO", "Vendor"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Cost", "Cost", 20, DevExpress.Utils.FormatType.Numeric, "c4", true, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Expiration", "PriceExpiration", 30, DevExpress.Utils.FormatType.DateTime, "d", true, DevExpress.Utils.HorzAlignment.Default)});
            this.ovrAltVendorNoLookUpEdit.Properties.DisplayMember = "VendorNumberWithBlanketPO";
            this.ovrAltVendorNoLookUpEdit.Properties.NullText = "";
            this.ovrAltVendorNoLookUpEdit.Properties.ValueMember = "RecNumber";
            this.ovrAltVendorNoLookUpEdit.Size = new System.Drawing.Size(262, 20);
            this.ovrAltVendorNoLookUpEdit.StyleController = this.layoutControl1;
            this.ovrAltVendorNoLookUpEdit.TabIndex = 67;
            this.ovrAltVendorNoLookUpEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ovrAltVendorNoLookUpEdit_ButtonClick);
            // 
            // transfersOutTextEdit
            // 
            this.transfersOutTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "TransfersOut", true));
            this.transfersOutTextEdit.Location = new System.Drawing.Point(453, 392);
            this.transfersOutTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.transfersOutTextEdit.Name = "transfersOutTextEdit";
            this.transfersOutTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.transfersOutTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.transfersOutTextEdit.Properties.ReadOnly = true;
            this.transfersOutTextEdit.Size = new System.Drawing.Size(73, 20);
            this.transfersOutTextEdit.StyleController = this.layoutControl1;
            this.transfersOutTextEdit.TabIndex = 66;
            // 
            // transfersInTextEdit
            // 
            this.transfersInTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "TransfersIn", true));
            this.transfersInTextEdit.Location = new System.Drawing.Point(598, 392);
            this.transfersInTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.transfersInTextEdit.Name = "transfersInTextEdit";
            this.transfersInTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.transfersInTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.transfersInTextEdit.Properties.ReadOnly = true;
            this.transfersInTextEdit.Size = new System.Drawing.Size(50, 20);
            this.transfersInTextEdit.StyleController = this.layoutControl1;
            this.transfersInTextEdit.TabIndex = 65;
            // 
            // excessQuantityTextEdit
            // 
            this.excessQuantityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "ExcessQuantity", true));
            this.excessQuantityTextEdit.Location = new System.Drawing.Point(585, 368);
            this.excessQuantityTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.excessQuantityTextEdit.Name = "excessQuantityTextEdit";
            this.excessQuantityTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.excessQuantityTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.excessQuantityTextEdit.Properties.ReadOnly = true;
            this.excessQuantityTextEdit.Size = new System.Drawing.Size(63, 20);
            this.excessQuantityTextEdit.StyleController = this.layoutControl1;
            this.excessQuantityTextEdit.TabIndex = 64;
            // 
            // maxOrderTextEdit
            // 
            this.maxOrderTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "MaxOrder", true));
            this.maxOrderTextEdit.Location = new System.Drawing.Point(585, 344);
            this.maxOrderTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.maxOrderTextEdit.Name = "maxOrderTextEdit";
            this.maxOrderTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.maxOrderTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.maxOrderTextEdit.Properties.ReadOnly = true;
            this.maxOrderTextEdit.Size = new System.Drawing.Size(63, 20);
            this.maxOrderTextEdit.StyleController = this.layoutControl1;
            this.maxOrderTextEdit.TabIndex = 63;
            // 
            // reservationMinQtyTextEdit
            // 
            this.reservationMinQtyTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "ReservationMinQty", true));
            this.reservationMinQtyTextEdit.Location = new System.Drawing.Point(162, 392);
            this.reservationMinQtyTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.reservationMinQtyTextEdit.Name = "reservationMinQtyTextEdit";
            this.reservationMinQtyTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.reservationMinQtyTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.reservationMinQtyTextEdit.Properties.ReadOnly = true;
            this.reservationMinQtyTextEdit.Size = new System.Drawing.Size(121, 20);
            this.reservationMinQtyTextEdit.StyleController = this.layoutControl1;
            this.reservationMinQtyTextEdit.TabIndex = 62;
            // 
            // reservationAddQtyTextEdit
            // 
            this.reservationAddQtyTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "ReservationAddQty", true));
            this.reservationAddQtyTextEdit.Location = new System.Drawing.Point(162, 368);
            this.reservationAddQtyTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.reservationAddQtyTextEdit.Name = "reservationAddQtyTextEdit";
            this.reservationAddQtyTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.reservationAddQtyTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.reservationAddQtyTextEdit.Properties.ReadOnly = true;
            this.reservationAddQtyTextEdit.Size = new System.Drawing.Size(121, 20);
            this.reservationAddQtyTextEdit.StyleController = this.layoutControl1;
            this.reservationAddQtyTextEdit.TabIndex = 61;
            // 
            // primaryVendorCaseSizeTextEdit
            // 
            this.primaryVendorCaseSizeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "PrimaryVendorCaseSize", true));
            this.primaryVendorCaseSizeTextEdit.Location = new System.Drawing.Point(162, 320);
            this.primaryVendorCaseSizeTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.primaryVendorCaseSizeTextEdit.Name = "primaryVendorCaseSizeTextEdit";
            this.primaryVendorCaseSizeTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.primaryVendorCaseSizeTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.primaryVendorCaseSizeTextEdit.Properties.ReadOnly = true;
            this.primaryVendorCaseSizeTextEdit.Size = new System.Drawing.Size(121, 20);
            this.primaryVendorCaseSizeTextEdit.StyleController = this.layoutControl1;
            this.primaryVendorCaseSizeTextEdit.TabIndex = 60;
            // 
            // maxMonthsTextEdit
            // 
            this.maxMonthsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "MaxMonths", true));
            this.maxMonthsTextEdit.Location = new System.Drawing.Point(162, 344);
            this.maxMonthsTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.maxMonthsTextEdit.Name = "maxMonthsTextEdit";
            this.maxMonthsTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.maxMonthsTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.maxMonthsTextEdit.Properties.ReadOnly = true;
            this.maxMonthsTextEdit.Size = new System.Drawing.Size(121, 20);
            this.maxMonthsTextEdit.StyleController = this.layoutControl1;
            this.maxMonthsTextEdit.TabIndex = 59;
            // 
            // safetyStockTextEdit
            // 
            this.safetyStockTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "SafetyStock", true));
            this.safetyStockTextEdit.Location = new System.Drawing.Point(400, 164);
            this.safetyStockTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.safetyStockTextEdit.Name = "safetyStockTextEdit";
            this.safetyStockTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.safetyStockTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.safetyStockTextEdit.Properties.ReadOnly = true;
            this.safetyStockTextEdit.Size = new System.Drawing.Size(77, 20);
            this.safetyStockTextEdit.StyleController = this.layoutControl1;
            this.safetyStockTextEdit.TabIndex = 58;
            // 
            // excessFloorTextEdit
            // 
            this.excessFloorTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "ExcessFloor", true));
            this.excessFloorTextEdit.Location = new System.Drawing.Point(400, 188);
            this.excessFloorTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.excessFloorTextEdit.Name = "excessFloorTextEdit";
            this.excessFloorTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.excessFloorTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.excessFloorTextEdit.Properties.ReadOnly = true;
            this.excessFloorTextEdit.Size = new System.Drawing.Size(77, 20);
            this.excessFloorTextEdit.StyleController = this.layoutControl1;
            this.excessFloorTextEdit.TabIndex = 57;
            // 
            // monthlyUsageTextEdit
            // 
            this.monthlyUsageTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "MonthlyUsage", true));
            this.monthlyUsageTextEdit.Location = new System.Drawing.Point(400, 140);
            this.monthlyUsageTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.monthlyUsageTextEdit.Name = "monthlyUsageTextEdit";
            this.monthlyUsageTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.monthlyUsageTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.monthlyUsageTextEdit.Properties.ReadOnly = true;
            this.monthlyUsageTextEdit.Size = new System.Drawing.Size(77, 20);
            this.monthlyUsageTextEdit.StyleController = this.layoutControl1;
            this.monthlyUsageTextEdit.TabIndex = 56;
            // 
            // maxLeadTimeTextEdit
            // 
            this.maxLeadTimeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "MaxLeadTime", true));
            this.maxLeadTimeTextEdit.Location = new System.Drawing.Point(400, 116);
            this.maxLeadTimeTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.maxLeadTimeTextEdit.Name = "maxLeadTimeTextEdit";
            this.maxLeadTimeTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.maxLeadTimeTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.maxLeadTimeTextEdit.Properties.ReadOnly = true;
            this.maxLeadTimeTextEdit.Size = new System.Drawing.Size(77, 20);
            this.maxLeadTimeTextEdit.StyleController = this.layoutControl1;
            this.maxLeadTimeTextEdit.TabIndex = 55;
            // 
            // avgLeadTimeTextEdit
            // 
            this.avgLeadTimeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "AvgLeadTime", true));
            this.avgLeadTimeTextEdit.Location = new System.Drawing.Point(400, 92);
            this.avgLeadTimeTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.avgLeadTimeTextEdit.Name = "avgLeadTimeTextEdit";
            this.avgLeadTimeTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.avgLeadTimeTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.avgLeadTimeTextEdit.Properties.ReadOnly = true;
            this.avgLeadTimeTextEdit.Size = new System.Drawing.Size(77, 20);
            this.avgLeadTimeTextEdit.StyleController = this.layoutControl1;
            this.avgLeadTimeTextEdit.TabIndex = 54;
            // 
            // orderQuantityTextEdit
            // 
            this.orderQuantityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OrderQuantity", true));
            this.orderQuantityTextEdit.Location = new System.Drawing.Point(400, 68);
            this.orderQuantityTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.orderQuantityTextEdit.Name = "orderQuantityTextEdit";
            this.orderQuantityTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.orderQuantityTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.orderQuantityTextEdit.Properties.ReadOnly = true;
            this.orderQuantityTextEdit.Size = new System.Drawing.Size(77, 20);
            this.orderQuantityTextEdit.StyleController = this.layoutControl1;
            this.orderQuantityTextEdit.TabIndex = 53;
            // 
            // orderPointTextEdit
            // 
            this.orderPointTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OrderPoint", true));
            this.orderPointTextEdit.Location = new System.Drawing.Point(400, 44);
            this.orderPointTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.orderPointTextEdit.Name = "orderPointTextEdit";
            this.orderPointTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.orderPointTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.orderPointTextEdit.Properties.ReadOnly = true;
            this.orderPointTextEdit.Size = new System.Drawing.Size(77, 20);
            this.orderPointTextEdit.StyleController = this.layoutControl1;
            this.orderPointTextEdit.TabIndex = 52;
            // 
            // quantityTextEdit
            // 
            this.quantityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "Quantity", true));
            this.quantityTextEdit.Location = new System.Drawing.Point(141, 236);
            this.quantityTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.quantityTextEdit.Name = "quantityTextEdit";
            this.quantityTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.quantityTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.quantityTextEdit.Properties.ReadOnly = true;
            this.quantityTextEdit.Size = new System.Drawing.Size(142, 20);
            this.quantityTextEdit.StyleController = this.layoutControl1;
            this.quantityTextEdit.TabIndex = 51;
            // 
            // itemInactiveCheckEdit
            // 
            this.itemInactiveCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "ItemInactive", true));
            this.itemInactiveCheckEdit.Location = new System.Drawing.Point(287, 320);
            this.itemInactiveCheckEdit.Margin = new System.Windows.Forms.Padding(2);
            this.itemInactiveCheckEdit.Name = "itemInactiveCheckEdit";
            this.itemInactiveCheckEdit.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.DarkGray;
            this.itemInactiveCheckEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.itemInactiveCheckEdit.Properties.Caption = "Item Inactive";
            this.itemInactiveCheckEdit.Properties.ReadOnly = true;
            this.itemInactiveCheckEdit.Size = new System.Drawing.Size(132, 19);
            this.itemInactiveCheckEdit.StyleController = this.layoutControl1;
            this.itemInactiveCheckEdit.TabIndex = 50;
            // 
            // primaryVendorNumberTextEdit
            // 
            this.primaryVendorNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "PrimaryVendorNumber", true));
            this.primaryVendorNumberTextEdit.Location = new System.Drawing.Point(509, 320);
            this.primaryVendorNumberTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.primaryVendorNumberTextEdit.Name = "primaryVendorNumberTextEdit";
            this.primaryVendorNumberTextEdit.Properties.ReadOnly = true;
            this.primaryVendorNumberTextEdit.Size = new System.Drawing.Size(139, 20);
            this.primaryVendorNumberTextEdit.StyleController = this.layoutControl1;
            this.primaryVendorNumberTextEdit.TabIndex = 49;
            // 
            // stationAutoPurchaseCheckEdit
            // 
            this.stationAutoPurchaseCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "StationAutoPurchase", true));
            this.stationAutoPurchaseCheckEdit.Location = new System.Drawing.Point(481, 212);
            this.stationAutoPurchaseCheckEdit.Margin = new System.Windows.Forms.Padding(2);
            this.stationAutoPurchaseCheckEdit.Name = "stationAutoPurchaseCheckEdit";
            this.stationAutoPurchaseCheckEdit.Properties.Caption = "Auto Purchase";
            this.stationAutoPurchaseCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.stationAutoPurchaseCheckEdit.Size = new System.Drawing.Size(155, 19);
            this.stationAutoPurchaseCheckEdit.StyleController = this.layoutControl1;
            this.stationAutoPurchaseCheckEdit.TabIndex = 47;
            // 
            // stopOrderingCheckEdit
            // 
            this.stopOrderingCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "StopOrdering", true));
            this.stopOrderingCheckEdit.Location = new System.Drawing.Point(287, 212);
            this.stopOrderingCheckEdit.Margin = new System.Windows.Forms.Padding(2);
            this.stopOrderingCheckEdit.Name = "stopOrderingCheckEdit";
            this.stopOrderingCheckEdit.Properties.Caption = "Stop Ordering";
            this.stopOrderingCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.stopOrderingCheckEdit.Size = new System.Drawing.Size(106, 19);
            this.stopOrderingCheckEdit.StyleController = this.layoutControl1;
            this.stopOrderingCheckEdit.TabIndex = 46;
            // 
            // isSurplusCheckEdit
            // 
            this.isSurplusCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "IsSurplus", true));
            this.isSurplusCheckEdit.Location = new System.Drawing.Point(397, 212);
            this.isSurplusCheckEdit.Margin = new System.Windows.Forms.Padding(2);
            this.isSurplusCheckEdit.Name = "isSurplusCheckEdit";
            this.isSurplusCheckEdit.Properties.Caption = "Surplus Bin";
            this.isSurplusCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.isSurplusCheckEdit.Size = new System.Drawing.Size(80, 19);
            this.isSurplusCheckEdit.StyleController = this.layoutControl1;
            this.isSurplusCheckEdit.TabIndex = 45;
            // 
            // itemTypeDescriptionTextEdit
            // 
            this.itemTypeDescriptionTextEdit.Location = new System.Drawing.Point(287, 235);
            this.itemTypeDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.itemTypeDescriptionTextEdit.Name = "itemTypeDescriptionTextEdit";
            this.itemTypeDescriptionTextEdit.Properties.ReadOnly = true;
            this.itemTypeDescriptionTextEdit.Size = new System.Drawing.Size(190, 20);
            this.itemTypeDescriptionTextEdit.StyleController = this.layoutControl1;
            this.itemTypeDescriptionTextEdit.TabIndex = 43;
            // 
            // quantitySpinEdit
            // 
            this.quantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "BinQuantity", true));
            this.quantitySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.quantitySpinEdit.Location = new System.Drawing.Point(141, 212);
            this.quantitySpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.quantitySpinEdit.Name = "quantitySpinEdit";
            this.quantitySpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.quantitySpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.quantitySpinEdit.Properties.ReadOnly = true;
            this.quantitySpinEdit.Size = new System.Drawing.Size(142, 20);
            this.quantitySpinEdit.StyleController = this.layoutControl1;
            this.quantitySpinEdit.TabIndex = 42;
            // 
            // recalcButton
            // 
            this.recalcButton.AutoWidthInLayoutControl = true;
            this.recalcButton.Image = global::ValviVik.CribMaster.UI.Properties.Resources.calc_ok_16;
            this.recalcButton.Location = new System.Drawing.Point(574, 416);
            this.recalcButton.Margin = new System.Windows.Forms.Padding(2);
            this.recalcButton.Name = "recalcButton";
            this.recalcButton.Size = new System.Drawing.Size(74, 22);
            this.recalcButton.StyleController = this.layoutControl1;
            this.recalcButton.TabIndex = 30;
            this.recalcButton.Text = "Calc Now";
            this.recalcButton.Click += new System.EventHandler(this.recalcButton_Click);
            // 
            // criticalPointSpinEdit
            // 
            this.criticalPointSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "CriticalPoint", true));
            this.criticalPointSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.criticalPointSpinEdit.Location = new System.Drawing.Point(561, 235);
            this.criticalPointSpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.criticalPointSpinEdit.Name = "criticalPointSpinEdit";
            this.criticalPointSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.criticalPointSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.criticalPointSpinEdit.Size = new System.Drawing.Size(75, 20);
            this.criticalPointSpinEdit.StyleController = this.layoutControl1;
            this.criticalPointSpinEdit.TabIndex = 28;
            // 
            // overrideExcessFloorSpinEdit
            // 
            this.overrideExcessFloorSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OverrideExcessFloor", true));
            this.overrideExcessFloorSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.overrideExcessFloorSpinEdit.Location = new System.Drawing.Point(561, 188);
            this.overrideExcessFloorSpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.overrideExcessFloorSpinEdit.Name = "overrideExcessFloorSpinEdit";
            this.overrideExcessFloorSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.overrideExcessFloorSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.overrideExcessFloorSpinEdit.Size = new System.Drawing.Size(75, 20);
            this.overrideExcessFloorSpinEdit.StyleController = this.layoutControl1;
            this.overrideExcessFloorSpinEdit.TabIndex = 25;
            // 
            // overrideSafetyStockSpinEdit
            // 
            this.overrideSafetyStockSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OverrideSafetyStock", true));
            this.overrideSafetyStockSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.overrideSafetyStockSpinEdit.Location = new System.Drawing.Point(561, 164);
            this.overrideSafetyStockSpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.overrideSafetyStockSpinEdit.Name = "overrideSafetyStockSpinEdit";
            this.overrideSafetyStockSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.overrideSafetyStockSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.overrideSafetyStockSpinEdit.Size = new System.Drawing.Size(75, 20);
            this.overrideSafetyStockSpinEdit.StyleController = this.layoutControl1;
            this.overrideSafetyStockSpinEdit.TabIndex = 24;
            // 
            // overrideMonthlyUsageSpinEdit
            // 
            this.overrideMonthlyUsageSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OverrideMonthlyUsage", true));
            this.overrideMonthlyUsageSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.overrideMonthlyUsageSpinEdit.Location = new System.Drawing.Point(561, 140);
            this.overrideMonthlyUsageSpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.overrideMonthlyUsageSpinEdit.Name = "overrideMonthlyUsageSpinEdit";
            this.overrideMonthlyUsageSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.overrideMonthlyUsageSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.overrideMonthlyUsageSpinEdit.Size = new System.Drawing.Size(75, 20);
            this.overrideMonthlyUsageSpinEdit.StyleController = this.layoutControl1;
            this.overrideMonthlyUsageSpinEdit.TabIndex = 23;
            // 
            // overrideMaxLeadTimeSpinEdit
            // 
            this.overrideMaxLeadTimeSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OverrideMaxLeadTime", true));
            this.overrideMaxLeadTimeSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.overrideMaxLeadTimeSpinEdit.Location = new System.Drawing.Point(561, 116);
            this.overrideMaxLeadTimeSpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.overrideMaxLeadTimeSpinEdit.Name = "overrideMaxLeadTimeSpinEdit";
            this.overrideMaxLeadTimeSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.overrideMaxLeadTimeSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.overrideMaxLeadTimeSpinEdit.Size = new System.Drawing.Size(75, 20);
            this.overrideMaxLeadTimeSpinEdit.StyleController = this.layoutControl1;
            this.overrideMaxLeadTimeSpinEdit.TabIndex = 22;
            // 
            // overrideAvgLeadTimeSpinEdit
            // 
            this.overrideAvgLeadTimeSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OverrideAvgLeadTime", true));
            this.overrideAvgLeadTimeSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.overrideAvgLeadTimeSpinEdit.Location = new System.Drawing.Point(561, 92);
            this.overrideAvgLeadTimeSpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.overrideAvgLeadTimeSpinEdit.Name = "overrideAvgLeadTimeSpinEdit";
            this.overrideAvgLeadTimeSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.overrideAvgLeadTimeSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.overrideAvgLeadTimeSpinEdit.Size = new System.Drawing.Size(75, 20);
            this.overrideAvgLeadTimeSpinEdit.StyleController = this.layoutControl1;
            this.overrideAvgLeadTimeSpinEdit.TabIndex = 21;
            // 
            // overrideOrderQuantitySpinEdit
            // 
            this.overrideOrderQuantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OverrideOrderQuantity", true));
            this.overrideOrderQuantitySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.overrideOrderQuantitySpinEdit.Location = new System.Drawing.Point(561, 68);
            this.overrideOrderQuantitySpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.overrideOrderQuantitySpinEdit.Name = "overrideOrderQuantitySpinEdit";
            this.overrideOrderQuantitySpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.overrideOrderQuantitySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.overrideOrderQuantitySpinEdit.Size = new System.Drawing.Size(75, 20);
            this.overrideOrderQuantitySpinEdit.StyleController = this.layoutControl1;
            this.overrideOrderQuantitySpinEdit.TabIndex = 20;
            // 
            // overrideOrderPointSpinEdit
            // 
            this.overrideOrderPointSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OverrideOrderPoint", true));
            this.overrideOrderPointSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.overrideOrderPointSpinEdit.Location = new System.Drawing.Point(561, 44);
            this.overrideOrderPointSpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.overrideOrderPointSpinEdit.Name = "overrideOrderPointSpinEdit";
            this.overrideOrderPointSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.overrideOrderPointSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.overrideOrderPointSpinEdit.Size = new System.Drawing.Size(75, 20);
            this.overrideOrderPointSpinEdit.StyleController = this.layoutControl1;
            this.overrideOrderPointSpinEdit.TabIndex = 19;
            // 
            // pendingReworkSpinEdit
            // 
            this.pendingReworkSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "PendingRework", true));
            this.pendingReworkSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pendingReworkSpinEdit.Location = new System.Drawing.Point(141, 188);
            this.pendingReworkSpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.pendingReworkSpinEdit.Name = "pendingReworkSpinEdit";
            this.pendingReworkSpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.pendingReworkSpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.pendingReworkSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pendingReworkSpinEdit.Properties.ReadOnly = true;
            this.pendingReworkSpinEdit.Size = new System.Drawing.Size(142, 20);
            this.pendingReworkSpinEdit.StyleController = this.layoutControl1;
            this.pendingReworkSpinEdit.TabIndex = 11;
            // 
            // onOrderTextEdit
            // 
            this.onOrderTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OnOrder", true));
            this.onOrderTextEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.onOrderTextEdit.Location = new System.Drawing.Point(141, 164);
            this.onOrderTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.onOrderTextEdit.Name = "onOrderTextEdit";
            this.onOrderTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.onOrderTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.onOrderTextEdit.Properties.ReadOnly = true;
            this.onOrderTextEdit.Size = new System.Drawing.Size(142, 20);
            this.onOrderTextEdit.StyleController = this.layoutControl1;
            this.onOrderTextEdit.TabIndex = 10;
            // 
            // orderNowQuantitySpinEdit
            // 
            this.orderNowQuantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "OrderNowQuantity", true));
            this.orderNowQuantitySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.orderNowQuantitySpinEdit.Location = new System.Drawing.Point(141, 140);
            this.orderNowQuantitySpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.orderNowQuantitySpinEdit.Name = "orderNowQuantitySpinEdit";
            this.orderNowQuantitySpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.orderNowQuantitySpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.orderNowQuantitySpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.orderNowQuantitySpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.orderNowQuantitySpinEdit.Properties.ReadOnly = true;
            this.orderNowQuantitySpinEdit.Size = new System.Drawing.Size(142, 20);
            this.orderNowQuantitySpinEdit.StyleController = this.layoutControl1;
            this.orderNowQuantitySpinEdit.TabIndex = 9;
            // 
            // binCapacitySpinEdit
            // 
            this.binCapacitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "BinCapacity", true));
            this.binCapacitySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.binCapacitySpinEdit.Location = new System.Drawing.Point(141, 116);
            this.binCapacitySpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.binCapacitySpinEdit.Name = "binCapacitySpinEdit";
            this.binCapacitySpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.binCapacitySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.binCapacitySpinEdit.Size = new System.Drawing.Size(142, 20);
            this.binCapacitySpinEdit.StyleController = this.layoutControl1;
            this.binCapacitySpinEdit.TabIndex = 8;
            // 
            // maximumSpinEdit
            // 
            this.maximumSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "Maximum", true));
            this.maximumSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.maximumSpinEdit.Location = new System.Drawing.Point(141, 92);
            this.maximumSpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.maximumSpinEdit.Name = "maximumSpinEdit";
            this.maximumSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.maximumSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.maximumSpinEdit.Size = new System.Drawing.Size(142, 20);
            this.maximumSpinEdit.StyleController = this.layoutControl1;
            this.maximumSpinEdit.TabIndex = 7;
            // 
            // minOrderSpinEdit
            // 
            this.minOrderSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "MinOrder", true));
            this.minOrderSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.minOrderSpinEdit.Location = new System.Drawing.Point(141, 68);
            this.minOrderSpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.minOrderSpinEdit.Name = "minOrderSpinEdit";
            this.minOrderSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.minOrderSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.minOrderSpinEdit.Size = new System.Drawing.Size(142, 20);
            this.minOrderSpinEdit.StyleController = this.layoutControl1;
            this.minOrderSpinEdit.TabIndex = 6;
            // 
            // forceOrderSpinEdit
            // 
            this.forceOrderSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sTATIONBindingSource, "ForceOrder", true));
            this.forceOrderSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.forceOrderSpinEdit.Location = new System.Drawing.Point(141, 44);
            this.forceOrderSpinEdit.Margin = new System.Windows.Forms.Padding(2);
            this.forceOrderSpinEdit.Name = "forceOrderSpinEdit";
            this.forceOrderSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.forceOrderSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.forceOrderSpinEdit.Size = new System.Drawing.Size(142, 20);
            this.forceOrderSpinEdit.StyleController = this.layoutControl1;
            this.forceOrderSpinEdit.TabIndex = 5;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlItem1,
            this.layoutControlGroup6,
            this.layoutControlItem41,
            this.layoutControlItem33,
            this.emptySpaceItem1,
            this.layoutControlItem14,
            this.layoutControlItem15,
            this.layoutControlItem23,
            this.emptySpaceItem2,
            this.emptySpaceItem3,
            this.emptySpaceItem4,
            this.layoutControlItem28,
            this.layoutGroupSupplier,
            this.layoutControlItem27});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(660, 574);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Order Information";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup3,
            this.layoutControlGroup4,
            this.layoutControlGroup5});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.layoutControlGroup2.Size = new System.Drawing.Size(640, 308);
            this.layoutControlGroup2.Text = "Order Information";
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem39,
            this.layoutControlItem42,
            this.layoutControlItem31,
            this.layoutControlItem32});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(263, 264);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.forceOrderSpinEdit;
            this.layoutControlItem2.CustomizationFormText = "Force Order:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(263, 24);
            this.layoutControlItem2.Text = "Force Order Quantity:";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.minOrderSpinEdit;
            this.layoutControlItem3.CustomizationFormText = "Min Order:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(263, 24);
            this.layoutControlItem3.Text = "Minimum Order:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.maximumSpinEdit;
            this.layoutControlItem4.CustomizationFormText = "Maximum:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(263, 24);
            this.layoutControlItem4.Text = "Fill Bin To Qty (MAX):";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.binCapacitySpinEdit;
            this.layoutControlItem5.CustomizationFormText = "Bin Capacity:";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(263, 24);
            this.layoutControlItem5.Text = "Bin Capacity:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.orderNowQuantitySpinEdit;
            this.layoutControlItem6.CustomizationFormText = "Order Now Quantity:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(263, 24);
            this.layoutControlItem6.Text = "Order Now Quantity:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.onOrderTextEdit;
            this.layoutControlItem7.CustomizationFormText = "On Order:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(263, 24);
            this.layoutControlItem7.Text = "On Order/At Rework:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.pendingReworkSpinEdit;
            this.layoutControlItem8.CustomizationFormText = "Pending Rework:";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(263, 24);
            this.layoutControlItem8.Text = "Pending Rework:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem39
            // 
            this.layoutControlItem39.Control = this.quantitySpinEdit;
            this.layoutControlItem39.CustomizationFormText = "Quantity:";
            this.layoutControlItem39.Location = new System.Drawing.Point(0, 168);
            this.layoutControlItem39.Name = "layoutControlItem39";
            this.layoutControlItem39.Size = new System.Drawing.Size(263, 24);
            this.layoutControlItem39.Text = "Items In Bin:";
            this.layoutControlItem39.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem42
            // 
            this.layoutControlItem42.Control = this.quantityTextEdit;
            this.layoutControlItem42.CustomizationFormText = "Items In Bin + Ckd Out";
            this.layoutControlItem42.Location = new System.Drawing.Point(0, 192);
            this.layoutControlItem42.Name = "layoutControlItem42";
            this.layoutControlItem42.Size = new System.Drawing.Size(263, 24);
            this.layoutControlItem42.Text = "Items In Bin + Ckd Out:";
            this.layoutControlItem42.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.quantityForOrderCheckTextEdit;
            this.layoutControlItem31.CustomizationFormText = "Pri && Sec + Ckd Out:";
            this.layoutControlItem31.Location = new System.Drawing.Point(0, 216);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(263, 24);
            this.layoutControlItem31.Text = "Pri && Sec + Ckd Out:";
            this.layoutControlItem31.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.avgBinQuantityTextEdit;
            this.layoutControlItem32.CustomizationFormText = "Avg Bin Quantity:";
            this.layoutControlItem32.Location = new System.Drawing.Point(0, 240);
            this.layoutControlItem32.Name = "layoutControlItem32";
            this.layoutControlItem32.Size = new System.Drawing.Size(263, 24);
            this.layoutControlItem32.Text = "Avg Bin Quantity:";
            this.layoutControlItem32.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "layoutControlGroup4";
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem26,
            this.layoutControlItem24,
            this.layoutControlItem40,
            this.layoutControlItem38,
            this.layoutControlItem43,
            this.layoutControlItem44,
            this.layoutControlItem45,
            this.layoutControlItem46,
            this.layoutControlItem47,
            this.layoutControlItem48});
            this.layoutControlGroup4.Location = new System.Drawing.Point(263, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.layoutControlGroup4.Size = new System.Drawing.Size(194, 264);
            this.layoutControlGroup4.Text = "layoutControlGroup4";
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.stopOrderingCheckEdit;
            this.layoutControlItem26.CustomizationFormText = "Stop Ordering:";
            this.layoutControlItem26.Location = new System.Drawing.Point(0, 168);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(110, 23);
            this.layoutControlItem26.Text = "Stop Ordering:";
            this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem26.TextToControlDistance = 0;
            this.layoutControlItem26.TextVisible = false;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.isSurplusCheckEdit;
            this.layoutControlItem24.CustomizationFormText = "Is Surplus:";
            this.layoutControlItem24.Location = new System.Drawing.Point(110, 168);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(84, 23);
            this.layoutControlItem24.Text = "Is Surplus:";
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextToControlDistance = 0;
            this.layoutControlItem24.TextVisible = false;
            // 
            // layoutControlItem40
            // 
            this.layoutControlItem40.Control = this.itemTypeDescriptionTextEdit;
            this.layoutControlItem40.CustomizationFormText = "Item Type Description:";
            this.layoutControlItem40.Location = new System.Drawing.Point(0, 191);
            this.layoutControlItem40.Name = "layoutControlItem40";
            this.layoutControlItem40.Size = new System.Drawing.Size(194, 73);
            this.layoutControlItem40.Text = "Item Type Description:";
            this.layoutControlItem40.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem40.TextToControlDistance = 0;
            this.layoutControlItem40.TextVisible = false;
            // 
            // layoutControlItem38
            // 
            this.layoutControlItem38.Control = this.orderPointTextEdit;
            this.layoutControlItem38.CustomizationFormText = "Order Point";
            this.layoutControlItem38.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem38.Name = "layoutControlItem38";
            this.layoutControlItem38.Size = new System.Drawing.Size(194, 24);
            this.layoutControlItem38.Text = "Order Point:";
            this.layoutControlItem38.TextSize = new System.Drawing.Size(110, 13);
            // 
            // layoutControlItem43
            // 
            this.layoutControlItem43.Control = this.orderQuantityTextEdit;
            this.layoutControlItem43.CustomizationFormText = "Order Quantity";
            this.layoutControlItem43.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem43.Name = "layoutControlItem43";
            this.layoutControlItem43.Size = new System.Drawing.Size(194, 24);
            this.layoutControlItem43.Text = "Order Quantity:";
            this.layoutControlItem43.TextSize = new System.Drawing.Size(110, 13);
            // 
            // layoutControlItem44
            // 
            this.layoutControlItem44.Control = this.avgLeadTimeTextEdit;
            this.layoutControlItem44.CustomizationFormText = "Avg Lead Time (Days)";
            this.layoutControlItem44.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem44.Name = "layoutControlItem44";
            this.layoutControlItem44.Size = new System.Drawing.Size(194, 24);
            this.layoutControlItem44.Text = "Avg Lead Time (Days):";
            this.layoutControlItem44.TextSize = new System.Drawing.Size(110, 13);
            // 
            // layoutControlItem45
            // 
            this.layoutControlItem45.Control = this.maxLeadTimeTextEdit;
            this.layoutControlItem45.CustomizationFormText = "Max Lead Time (Days)";
            this.layoutControlItem45.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem45.Name = "layoutControlItem45";
            this.layoutControlItem45.Size = new System.Drawing.Size(194, 24);
            this.layoutControlItem45.Text = "Max Lead Time (Days):";
            this.layoutControlItem45.TextSize = new System.Drawing.Size(110, 13);
            // 
            // layoutControlItem46
            // 
            this.layoutControlItem46.Control = this.monthlyUsageTextEdit;
            this.layoutControlItem46.CustomizationFormText = "Monthly Usage";
            this.layoutControlItem46.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem46.Name = "layoutControlItem46";
            this.layoutControlItem46.Size = new System.Drawing.Size(194, 24);
            this.layoutControlItem46.Text = "Monthly Usage:";
            this.layoutControlItem46.TextSize = new System.Drawing.Size(110, 13);
            // 
            // layoutControlItem47
            // 
            this.layoutControlItem47.Control = this.excessFloorTextEdit;
            this.layoutControlItem47.CustomizationFormText = "Excess Floor";
            this.layoutControlItem47.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItem47.Name = "layoutControlItem47";
            this.layoutControlItem47.Size = new System.Drawing.Size(194, 24);
            this.layoutControlItem47.Text = "Excess Floor:";
            this.layoutControlItem47.TextSize = new System.Drawing.Size(110, 13);
            // 
            // layoutControlItem48
            // 
            this.layoutControlItem48.Control = this.safetyStockTextEdit;
            this.layoutControlItem48.CustomizationFormText = "Safety Stock";
            this.layoutControlItem48.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem48.Name = "layoutControlItem48";
            this.layoutControlItem48.Size = new System.Drawing.Size(194, 24);
            this.layoutControlItem48.Text = "Safety Stock:";
            this.layoutControlItem48.TextSize = new System.Drawing.Size(110, 13);
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CustomizationFormText = "layoutControlGroup5";
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem16,
            this.layoutControlItem17,
            this.layoutControlItem18,
            this.layoutControlItem19,
            this.layoutControlItem20,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem37,
            this.layoutControlItem25});
            this.layoutControlGroup5.Location = new System.Drawing.Point(457, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.layoutControlGroup5.Size = new System.Drawing.Size(159, 264);
            this.layoutControlGroup5.Text = "layoutControlGroup5";
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.overrideOrderPointSpinEdit;
            this.layoutControlItem16.CustomizationFormText = "Override Order Point:";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(159, 24);
            this.layoutControlItem16.Text = "Override (MIN):";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.overrideOrderQuantitySpinEdit;
            this.layoutControlItem17.CustomizationFormText = "Override Order Quantity:";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(159, 24);
            this.layoutControlItem17.Text = "(+SF) Override:";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.overrideAvgLeadTimeSpinEdit;
            this.layoutControlItem18.CustomizationFormText = "Override Avg Lead Time:";
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(159, 24);
            this.layoutControlItem18.Text = "Override:";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.overrideMaxLeadTimeSpinEdit;
            this.layoutControlItem19.CustomizationFormText = "Override Max Lead Time:";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(159, 24);
            this.layoutControlItem19.Text = "Override:";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.overrideMonthlyUsageSpinEdit;
            this.layoutControlItem20.CustomizationFormText = "Override Monthly Usage:";
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(159, 24);
            this.layoutControlItem20.Text = "Override:";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.overrideSafetyStockSpinEdit;
            this.layoutControlItem21.CustomizationFormText = "Override Safety Stock:";
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(159, 24);
            this.layoutControlItem21.Text = "Override:";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.overrideExcessFloorSpinEdit;
            this.layoutControlItem22.CustomizationFormText = "Override Excess Floor:";
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(159, 24);
            this.layoutControlItem22.Text = "Override:";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem37
            // 
            this.layoutControlItem37.Control = this.stationAutoPurchaseCheckEdit;
            this.layoutControlItem37.CustomizationFormText = "Station Auto Purchase:";
            this.layoutControlItem37.Location = new System.Drawing.Point(0, 168);
            this.layoutControlItem37.Name = "layoutControlItem37";
            this.layoutControlItem37.Size = new System.Drawing.Size(159, 23);
            this.layoutControlItem37.Text = "Station Auto Purchase:";
            this.layoutControlItem37.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem37.TextToControlDistance = 0;
            this.layoutControlItem37.TextVisible = false;
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.criticalPointSpinEdit;
            this.layoutControlItem25.CustomizationFormText = "Critical Point:";
            this.layoutControlItem25.Location = new System.Drawing.Point(0, 191);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(159, 73);
            this.layoutControlItem25.Text = "Critical Point:";
            this.layoutControlItem25.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.recalcButton;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(562, 404);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(78, 26);
            this.layoutControlItem1.Text = "Calc Now";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.CustomizationFormText = "layoutControlGroup6";
            this.layoutControlGroup6.GroupBordersVisible = false;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem11,
            this.layoutControlItem10,
            this.layoutControlItem12,
            this.layoutControlItem13});
            this.layoutControlGroup6.Location = new System.Drawing.Point(0, 308);
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            this.layoutControlGroup6.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.layoutControlGroup6.Size = new System.Drawing.Size(275, 96);
            this.layoutControlGroup6.Text = "layoutControlGroup6";
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.primaryVendorCaseSizeTextEdit;
            this.layoutControlItem11.CustomizationFormText = "Case Size for Primary Supplier";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(275, 24);
            this.layoutControlItem11.Text = "Case Size for Primary Supplier:";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(147, 13);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.maxMonthsTextEdit;
            this.layoutControlItem10.CustomizationFormText = "Max Months Supply allowed";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(275, 24);
            this.layoutControlItem10.Text = "Max Months Supply allowed:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(147, 13);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.reservationAddQtyTextEdit;
            this.layoutControlItem12.CustomizationFormText = "Reservation Needs Additional";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(275, 24);
            this.layoutControlItem12.Text = "Reservation Needs Additional:";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(147, 13);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.reservationMinQtyTextEdit;
            this.layoutControlItem13.CustomizationFormText = "Reservation Needs Minimum";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(275, 24);
            this.layoutControlItem13.Text = "Reservation Needs Minimum:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(147, 13);
            // 
            // layoutControlItem41
            // 
            this.layoutControlItem41.Control = this.itemInactiveCheckEdit;
            this.layoutControlItem41.CustomizationFormText = "Item Inactive:";
            this.layoutControlItem41.Location = new System.Drawing.Point(275, 308);
            this.layoutControlItem41.Name = "layoutControlItem41";
            this.layoutControlItem41.Size = new System.Drawing.Size(136, 24);
            this.layoutControlItem41.Text = "Item Inactive:";
            this.layoutControlItem41.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem41.TextToControlDistance = 0;
            this.layoutControlItem41.TextVisible = false;
            // 
            // layoutControlItem33
            // 
            this.layoutControlItem33.Control = this.primaryVendorNumberTextEdit;
            this.layoutControlItem33.CustomizationFormText = "Primary Vendor Number:";
            this.layoutControlItem33.Location = new System.Drawing.Point(411, 308);
            this.layoutControlItem33.Name = "layoutControlItem33";
            this.layoutControlItem33.Size = new System.Drawing.Size(229, 24);
            this.layoutControlItem33.Text = "Primary Supplier:";
            this.layoutControlItem33.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem33.TextSize = new System.Drawing.Size(81, 13);
            this.layoutControlItem33.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(344, 404);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(218, 26);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.maxOrderTextEdit;
            this.layoutControlItem14.CustomizationFormText = "-> times Monthly Usage = Max On Hand";
            this.layoutControlItem14.Location = new System.Drawing.Point(373, 332);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(267, 24);
            this.layoutControlItem14.Text = "-> times Monthly Usage = Max On Hand:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(197, 13);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.excessQuantityTextEdit;
            this.layoutControlItem15.CustomizationFormText = "Excess Quantity Available for other bins";
            this.layoutControlItem15.Location = new System.Drawing.Point(373, 356);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(267, 24);
            this.layoutControlItem15.Text = "Excess Quantity Available for other bins:";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(197, 13);
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.transfersInTextEdit;
            this.layoutControlItem23.CustomizationFormText = "Transfers In:";
            this.layoutControlItem23.Location = new System.Drawing.Point(518, 380);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(122, 24);
            this.layoutControlItem23.Text = "Transfers In:";
            this.layoutControlItem23.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem23.TextSize = new System.Drawing.Size(63, 13);
            this.layoutControlItem23.TextToControlDistance = 5;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(275, 332);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(98, 24);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(275, 356);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(98, 24);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(275, 380);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(90, 24);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.transfersOutTextEdit;
            this.layoutControlItem28.CustomizationFormText = "Transfers Out:";
            this.layoutControlItem28.Location = new System.Drawing.Point(365, 380);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(153, 24);
            this.layoutControlItem28.Text = "Transfers Out:";
            this.layoutControlItem28.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem28.TextSize = new System.Drawing.Size(71, 13);
            this.layoutControlItem28.TextToControlDistance = 5;
            // 
            // layoutGroupSupplier
            // 
            this.layoutGroupSupplier.CustomizationFormText = "Override Primary Supplier [Blanket #]";
            this.layoutGroupSupplier.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem29,
            this.layoutControlItem30,
            this.emptySpaceItem5});
            this.layoutGroupSupplier.Location = new System.Drawing.Point(0, 430);
            this.layoutGroupSupplier.Name = "layoutGroupSupplier";
            this.layoutGroupSupplier.Size = new System.Drawing.Size(640, 124);
            this.layoutGroupSupplier.Text = "Override Primary Supplier [Blanket #]";
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.ovrAltVendorNoLookUpEdit;
            this.layoutControlItem29.CustomizationFormText = "layoutControlItem29";
            this.layoutControlItem29.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(266, 24);
            this.layoutControlItem29.Text = "Override Primary Supplier";
            this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem29.TextToControlDistance = 0;
            this.layoutControlItem29.TextVisible = false;
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.primaryVendorOverrideNameTextEdit;
            this.layoutControlItem30.CustomizationFormText = "Primary Vendor Override Name:";
            this.layoutControlItem30.Location = new System.Drawing.Point(266, 0);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Size = new System.Drawing.Size(350, 24);
            this.layoutControlItem30.Text = "Primary Vendor Override Name:";
            this.layoutControlItem30.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem30.TextToControlDistance = 0;
            this.layoutControlItem30.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 24);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(616, 56);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.dateLastRecalculatedDateEdit;
            this.layoutControlItem27.CustomizationFormText = "Date Last Recalculated:";
            this.layoutControlItem27.Location = new System.Drawing.Point(0, 404);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(344, 26);
            this.layoutControlItem27.Text = "Date Last Recalculated:";
            this.layoutControlItem27.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem27.TextSize = new System.Drawing.Size(114, 13);
            this.layoutControlItem27.TextToControlDistance = 5;
            // 
            // BinOrderInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "BinOrderInfoControl";
            this.Size = new System.Drawing.Size(660, 574);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.avgBinQuantityTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sTATIONBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantityForOrderCheckTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryVendorOverrideNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastRecalculatedDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastRecalculatedDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ovrAltVendorNoLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transfersOutTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transfersInTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.excessQuantityTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxOrderTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationMinQtyTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservationAddQtyTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryVendorCaseSizeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxMonthsTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.safetyStockTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.excessFloorTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthlyUsageTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLeadTimeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.avgLeadTimeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderQuantityTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderPointTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantityTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemInactiveCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryVendorNumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationAutoPurchaseCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopOrderingCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isSurplusCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemTypeDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantitySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.criticalPointSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overrideExcessFloorSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overrideSafetyStockSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overrideMonthlyUsageSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overrideMaxLeadTimeSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overrideAvgLeadTimeSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overrideOrderQuantitySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overrideOrderPointSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pendingReworkSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onOrderTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderNowQuantitySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.binCapacitySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maximumSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minOrderSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.forceOrderSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem46)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem47)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupSupplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        #region Components

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private ValviVik.CribMaster.UI.Controls.NullableSpinEdit forceOrderSpinEdit;
        private System.Windows.Forms.BindingSource sTATIONBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private ValviVik.CribMaster.UI.Controls.NullableSpinEdit overrideExcessFloorSpinEdit;
        private ValviVik.CribMaster.UI.Controls.NullableSpinEdit overrideSafetyStockSpinEdit;
        private ValviVik.CribMaster.UI.Controls.NullableSpinEdit overrideMonthlyUsageSpinEdit;
        private ValviVik.CribMaster.UI.Controls.NullableSpinEdit overrideMaxLeadTimeSpinEdit;
        private ValviVik.CribMaster.UI.Controls.NullableSpinEdit overrideAvgLeadTimeSpinEdit;
        private ValviVik.CribMaster.UI.Controls.NullableSpinEdit overrideOrderQuantitySpinEdit;
        private ValviVik.CribMaster.UI.Controls.NullableSpinEdit overrideOrderPointSpinEdit;
        private DevExpress.XtraEditors.TextEdit pendingReworkSpinEdit;
        private DevExpress.XtraEditors.TextEdit onOrderTextEdit;
        private DevExpress.XtraEditors.TextEdit orderNowQuantitySpinEdit;
        private ValviVik.CribMaster.UI.Controls.NullableSpinEdit binCapacitySpinEdit;
        private ValviVik.CribMaster.UI.Controls.NullableSpinEdit maximumSpinEdit;
        private ValviVik.CribMaster.UI.Controls.NullableSpinEdit minOrderSpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private ValviVik.CribMaster.UI.Controls.NullableSpinEdit criticalPointSpinEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraEditors.SimpleButton recalcButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.TextEdit quantitySpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem39;
        private DevExpress.XtraEditors.TextEdit itemTypeDescriptionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem40;
        private DevExpress.XtraEditors.CheckEdit stationAutoPurchaseCheckEdit;
        private DevExpress.XtraEditors.CheckEdit stopOrderingCheckEdit;
        private DevExpress.XtraEditors.CheckEdit isSurplusCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem37;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraEditors.TextEdit primaryVendorNumberTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
        private DevExpress.XtraEditors.CheckEdit itemInactiveCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem41;
        private DevExpress.XtraEditors.TextEdit quantityTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem42;
        private DevExpress.XtraEditors.TextEdit avgLeadTimeTextEdit;
        private DevExpress.XtraEditors.TextEdit orderQuantityTextEdit;
        private DevExpress.XtraEditors.TextEdit orderPointTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem38;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem43;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem44;
        private DevExpress.XtraEditors.TextEdit safetyStockTextEdit;
        private DevExpress.XtraEditors.TextEdit excessFloorTextEdit;
        private DevExpress.XtraEditors.TextEdit monthlyUsageTextEdit;
        private DevExpress.XtraEditors.TextEdit maxLeadTimeTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem45;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem46;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem47;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem48;
        private DevExpress.XtraEditors.TextEdit reservationMinQtyTextEdit;
        private DevExpress.XtraEditors.TextEdit reservationAddQtyTextEdit;
        private DevExpress.XtraEditors.TextEdit primaryVendorCaseSizeTextEdit;
        private DevExpress.XtraEditors.TextEdit maxMonthsTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraEditors.TextEdit excessQuantityTextEdit;
        private DevExpress.XtraEditors.TextEdit maxOrderTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraEditors.TextEdit transfersOutTextEdit;
        private DevExpress.XtraEditors.TextEdit transfersInTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.LookUpEdit ovrAltVendorNoLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupSupplier;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraEditors.DateEdit dateLastRecalculatedDateEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraEditors.TextEdit primaryVendorOverrideNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraEditors.TextEdit quantityForOrderCheckTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraEditors.TextEdit avgBinQuantityTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;

        #endregion
    }
}
