namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    partial class KitBuildingControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lazyChildrenGridControl1 = new ValviVik.CribMaster.UI.Controls.LazyChildrenGridControl();
            this.DelayedBindingControlConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barItemProperties = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemComponentProperties = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemAdd = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemRemove = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemAddMultiple = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemMoveUp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemMoveDown = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemAssemble = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemExtendedData = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemPrint = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLockKitBOM = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.lazyChildrenGridControl1.GridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayedBindingControlConvertedLayout)).BeginInit();
            this.DelayedBindingControlConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // lazyChildrenGridControl1
            // 
            this.lazyChildrenGridControl1.AllowNew = true;
            this.lazyChildrenGridControl1.GridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lazyChildrenGridControl1.GridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.lazyChildrenGridControl1.GridControl.Location = new System.Drawing.Point(0, 0);
            this.lazyChildrenGridControl1.GridControl.Margin = new System.Windows.Forms.Padding(4);
            this.lazyChildrenGridControl1.GridControl.MasterDetailMode = false;
            this.lazyChildrenGridControl1.GridControl.Name = "gridControl";
            this.lazyChildrenGridControl1.GridControl.Size = new System.Drawing.Size(849, 454);
            this.lazyChildrenGridControl1.GridControl.TabIndex = 1;
            this.lazyChildrenGridControl1.GridControl.ViewName = null;
            this.lazyChildrenGridControl1.ListProperty = null;
            this.lazyChildrenGridControl1.Location = new System.Drawing.Point(8, 8);
            this.lazyChildrenGridControl1.MainLayoutControl = null;
            this.lazyChildrenGridControl1.Margin = new System.Windows.Forms.Padding(5);
            this.lazyChildrenGridControl1.Name = "lazyChildrenGridControl1";
            this.lazyChildrenGridControl1.ReadOnly = false;
            this.lazyChildrenGridControl1.Size = new System.Drawing.Size(849, 454);
            this.lazyChildrenGridControl1.TabIndex = 0;
            this.lazyChildrenGridControl1.VisibilityIndex = 0;
            // 
            // DelayedBindingControlConvertedLayout
            // 
            this.DelayedBindingControlConvertedLayout.Controls.Add(this.lazyChildrenGridControl1);
            this.DelayedBindingControlConvertedLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DelayedBindingControlConvertedLayout.Location = new System.Drawing.Point(0, 65);
            this.DelayedBindingControlConvertedLayout.Name = "DelayedBindingControlConvertedLayout";
            this.DelayedBindingControlConvertedLayout.Root = this.layoutControlGroup1;
            this.DelayedBindingControlConvertedLayout.Size = new System.Drawing.Size(865, 470);
            this.DelayedBindingControlConvertedLayout.TabIndex = 9;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem9});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup1.Size = new System.Drawing.Size(865, 470);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.lazyChildrenGridControl1;
            this.layoutControlItem9.CustomizationFormText = "LazyGriditem";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem9.Name = "LazyGriditem";
            this.layoutControlItem9.Size = new System.Drawing.Size(853, 458);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemProperties,
            this.barItemComponentProperties,
            this.barItemAdd,
            this.barItemRemove,
            this.barItemMoveUp,
            this.barItemMoveDown,
            this.barItemAssemble,
            this.barItemExtendedData,
            this.barItemPrint,
            this.barItemAddMultiple,
            this.barLockKitBOM});
            this.barManager1.MaxItemId = 11;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemComponentProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAddMultiple, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMoveUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMoveDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAssemble, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemExtendedData),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLockKitBOM)});
            this.bar1.Text = "Tools";
            // 
            // barItemProperties
            // 
            this.barItemProperties.Caption = "Properties";
            this.barItemProperties.Id = 0;
            this.barItemProperties.ImageOptions.Image = ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.barItemProperties.Name = "barItemProperties";
            this.barItemProperties.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemProperties_ItemClick);
            // 
            // barItemComponentProperties
            // 
            this.barItemComponentProperties.Caption = "Kit Item Detail";
            this.barItemComponentProperties.Id = 1;
            this.barItemComponentProperties.ImageOptions.Image = ValviVik.CribMaster.UI.Properties.Resources.brcase_zoom_32;
            this.barItemComponentProperties.Name = "barItemComponentProperties";
            this.barItemComponentProperties.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemComponentProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemComponentProperties_ItemClick);
            // 
            // barItemAdd
            // 
            this.barItemAdd.Caption = "Add Item";
            this.barItemAdd.Id = 2;
            this.barItemAdd.ImageOptions.Image = ValviVik.CribMaster.UI.Properties.Resources.tools_add_32;
            this.barItemAdd.Name = "barItemAdd";
            this.barItemAdd.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAdd_ItemClick);
            // 
            // barItemRemove
            // 
            this.barItemRemove.Caption = "Remove Item";
            this.barItemRemove.Id = 3;
            this.barItemRemove.ImageOptions.Image = ValviVik.CribMaster.UI.Properties.Resources.tools_close_32;
            this.barItemRemove.Name = "barItemRemove";
            this.barItemRemove.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRemove_ItemClick);
            // 
            // barItemAddMultiple
            // 
            this.barItemAddMultiple.Caption = "Add Multiple";
            this.barItemAddMultiple.Id = 9;
            this.barItemAddMultiple.ImageOptions.Image = ValviVik.CribMaster.UI.Properties.Resources.group_data_add_32;
            this.barItemAddMultiple.Name = "barItemAddMultiple";
            this.barItemAddMultiple.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemAddMultiple.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAddMultiple_ItemClick);
            // 
            // barItemMoveUp
            // 
            this.barItemMoveUp.Caption = "Move Up";
            this.barItemMoveUp.Id = 4;
            this.barItemMoveUp.ImageOptions.Image = ValviVik.CribMaster.UI.Properties.Resources.list_up_32;
            this.barItemMoveUp.Name = "barItemMoveUp";
            this.barItemMoveUp.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemMoveUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemMoveUp_ItemClick);
            // 
            // barItemMoveDown
            // 
            this.barItemMoveDown.Caption = "Move Down";
            this.barItemMoveDown.Id = 5;
            this.barItemMoveDown.ImageOptions.Image = ValviVik.CribMaster.UI.Properties.Resources.list_down_32;
            this.barItemMoveDown.Name = "barItemMoveDown";
            this.barItemMoveDown.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemMoveDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemMoveDown_ItemClick);
            // 
            // barItemAssemble
            // 
            this.barItemAssemble.Caption = "Assemble";
            this.barItemAssemble.Id = 6;
            this.barItemAssemble.ImageOptions.Image = ValviVik.CribMaster.UI.Properties.Resources.brcase_ok_32;
            this.barItemAssemble.Name = "barItemAssemble";
            this.barItemAssemble.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemAssemble.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAssemble_ItemClick);
            // 
            // barItemExtendedData
            // 
            this.barItemExtendedData.Caption = "Extended Data";
            this.barItemExtendedData.Id = 7;
            this.barItemExtendedData.ImageOptions.Image = ValviVik.CribMaster.UI.Properties.Resources.tools_zoom_32;
            this.barItemExtendedData.Name = "barItemExtendedData";
            this.barItemExtendedData.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemExtendedData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExtendedData_ItemClick);
            // 
            // barItemPrint
            // 
            this.barItemPrint.Caption = "Print";
            this.barItemPrint.Hint = "Print Kit Details";
            this.barItemPrint.Id = 8;
            this.barItemPrint.ImageOptions.Image = ValviVik.CribMaster.UI.Properties.Resources.printer_321;
            this.barItemPrint.Name = "barItemPrint";
            this.barItemPrint.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPrint_ItemClick);
            // 
            // barLockKitBOM
            // 
            this.barLockKitBOM.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barLockKitBOM.Caption = "Unlocked";
            this.barLockKitBOM.Id = 10;
            this.barLockKitBOM.ImageOptions.Image = ValviVik.CribMaster.UI.Properties.Resources.lock_32;
            this.barLockKitBOM.Name = "barLockKitBOM";
            this.barLockKitBOM.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barLockKitBOM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLockKitBOM_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlTop.Size = new System.Drawing.Size(865, 65);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 535);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlBottom.Size = new System.Drawing.Size(865, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 65);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 470);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(865, 65);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 470);
            // 
            // KitBuildingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DelayedBindingControlConvertedLayout);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "KitBuildingControl";
            this.Size = new System.Drawing.Size(865, 535);
            ((System.ComponentModel.ISupportInitialize)(this.lazyChildrenGridControl1.GridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayedBindingControlConvertedLayout)).EndInit();
            this.DelayedBindingControlConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ValviVik.CribMaster.UI.Controls.LazyChildrenGridControl lazyChildrenGridControl1;
        private DevExpress.XtraLayout.LayoutControl DelayedBindingControlConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem barItemProperties;
        private DevExpress.XtraBars.BarLargeButtonItem barItemComponentProperties;
        private DevExpress.XtraBars.BarLargeButtonItem barItemAdd;
        private DevExpress.XtraBars.BarLargeButtonItem barItemRemove;
        private DevExpress.XtraBars.BarLargeButtonItem barItemMoveUp;
        private DevExpress.XtraBars.BarLargeButtonItem barItemMoveDown;
        private DevExpress.XtraBars.BarLargeButtonItem barItemAssemble;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barItemExtendedData;
        private DevExpress.XtraBars.BarLargeButtonItem barItemPrint;
        private DevExpress.XtraBars.BarLargeButtonItem barItemAddMultiple;
        private DevExpress.XtraBars.BarLargeButtonItem barLockKitBOM;
    }
}
