using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls.DWControls
{
    partial class OffsiteNeedsList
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
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.wxGrid1 = new WxGrid();
            this.wxGridView1 = new WxGridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barItemProperties = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemPurchase = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemTransfer = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemAllCribs = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemFilter = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemClearFilter = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemRefresh = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.wxGrid2 = new WxGrid();
            this.wxGridView2 = new WxGridView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 60);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.wxGrid1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.wxGrid2);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(568, 439);
            this.splitContainerControl1.SplitterPosition = 259;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // wxGrid1
            // 
            this.wxGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wxGrid1.Location = new System.Drawing.Point(0, 0);
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.MenuManager = this.barManager1;
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.Size = new System.Drawing.Size(259, 439);
            this.wxGrid1.TabIndex = 0;
            this.wxGrid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.wxGrid1.ViewName = null;
            this.wxGrid1.Enter += new System.EventHandler(this.wxGrid1_Enter);
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.GridControl = this.wxGrid1;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.OnSetReadOnlyColumns += new WxGridView.WxGridViewEventHandler(this.wxGridView1_OnSetReadOnlyColumns);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3,
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemProperties,
            this.barItemPurchase,
            this.barItemTransfer,
            this.barItemAllCribs,
            this.barItemFilter,
            this.barItemClearFilter,
            this.barItemRefresh});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 7;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // bar2
            // 
            this.bar2.BarName = "Tools";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPurchase),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemTransfer),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAllCribs, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFilter),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemClearFilter),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRefresh)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Tools";
            // 
            // barItemProperties
            // 
            this.barItemProperties.Caption = "Properties";
            this.barItemProperties.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.barItemProperties.Id = 0;
            this.barItemProperties.Name = "barItemProperties";
            this.barItemProperties.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.propertiesButton_ItemClick);
            // 
            // barItemPurchase
            // 
            this.barItemPurchase.Caption = "Purchase";
            this.barItemPurchase.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_next_32;
            this.barItemPurchase.Hint = "Move to Authorize Purchasing";
            this.barItemPurchase.Id = 1;
            this.barItemPurchase.Name = "barItemPurchase";
            this.barItemPurchase.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemPurchase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPurchase_ItemClick);
            // 
            // barItemTransfer
            // 
            this.barItemTransfer.Caption = "Transfer";
            this.barItemTransfer.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.truck_back_32;
            this.barItemTransfer.Hint = "Create off-site transfer";
            this.barItemTransfer.Id = 2;
            this.barItemTransfer.Name = "barItemTransfer";
            this.barItemTransfer.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemTransfer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemTransfer_ItemClick);
            // 
            // barItemAllCribs
            // 
            this.barItemAllCribs.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemAllCribs.Caption = "All Cribs";
            this.barItemAllCribs.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_down_32;
            this.barItemAllCribs.Id = 3;
            this.barItemAllCribs.Name = "barItemAllCribs";
            this.barItemAllCribs.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemAllCribs.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAllCribs_DownChanged);
            // 
            // barItemFilter
            // 
            this.barItemFilter.Caption = "Filter";
            this.barItemFilter.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_zoom_32;
            this.barItemFilter.Id = 4;
            this.barItemFilter.Name = "barItemFilter";
            this.barItemFilter.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barItemClearFilter
            // 
            this.barItemClearFilter.Caption = "Clear Filter";
            this.barItemClearFilter.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.table_close_32;
            this.barItemClearFilter.Id = 5;
            this.barItemClearFilter.Name = "barItemClearFilter";
            this.barItemClearFilter.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barItemRefresh
            // 
            this.barItemRefresh.Caption = "Refresh";
            this.barItemRefresh.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.refresh_32;
            this.barItemRefresh.Id = 6;
            this.barItemRefresh.Name = "barItemRefresh";
            this.barItemRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRefresh_ItemClick);
            // 
            // wxGrid2
            // 
            this.wxGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wxGrid2.Location = new System.Drawing.Point(0, 0);
            this.wxGrid2.MainView = this.wxGridView2;
            this.wxGrid2.MasterDetailMode = false;
            this.wxGrid2.MenuManager = this.barManager1;
            this.wxGrid2.Name = "wxGrid2";
            this.wxGrid2.Size = new System.Drawing.Size(303, 439);
            this.wxGrid2.TabIndex = 0;
            this.wxGrid2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView2});
            this.wxGrid2.ViewName = null;
            this.wxGrid2.Enter += new System.EventHandler(this.wxGrid2_Enter);
            // 
            // wxGridView2
            // 
            this.wxGridView2.BestFitMaxRowCount = 50;
            this.wxGridView2.ColumnProfileKey = null;
            this.wxGridView2.GridControl = this.wxGrid2;
            this.wxGridView2.Name = "wxGridView2";
            this.wxGridView2.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView2.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView2.OptionsHint.ShowCellHints = false;
            this.wxGridView2.OptionsView.ColumnAutoWidth = false;
            this.wxGridView2.TableName = null;
            // 
            // OffsiteNeedsList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "OffsiteNeedsList";
            this.Size = new System.Drawing.Size(568, 521);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private WxGrid wxGrid1;
        private WxGridView wxGridView1;
        private WxGrid wxGrid2;
        private WxGridView wxGridView2;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarLargeButtonItem barItemProperties;
        private DevExpress.XtraBars.BarLargeButtonItem barItemPurchase;
        private DevExpress.XtraBars.BarLargeButtonItem barItemTransfer;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barItemAllCribs;
        private DevExpress.XtraBars.BarLargeButtonItem barItemFilter;
        private DevExpress.XtraBars.BarLargeButtonItem barItemClearFilter;
        private DevExpress.XtraBars.BarLargeButtonItem barItemRefresh;
        private DevExpress.XtraBars.Bar bar2;
    }
}
