/*
 * Builds a dashboard page from a layout control that holds fixed inventory widgets, plus one
 * Crystal report control for each report row in section 71 whose file exists. The constructor adds
 * those report controls as hidden items and records the default layout. It then restores the
 * current user's saved layout and starts report requests for the Crystal controls. Leaving the
 * layout control saves the arrangement back to the user profile. A crib change raised by the
 * status control is forwarded to every child that implements IRefreshCribData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data;
using ValviVik.Crystal.Interface;

namespace ValviVik.CribMaster.UI.StartPageItems {
	public class StartPageControl : XtraUserControl  {
		private IContainer components;
		private LayoutControl layoutControl1;
		private ItemsPastDue itemsPastDue1;
		private LayoutControlGroup layoutControlGroup1;
		private LayoutControlItem layoutControlItem1;
		private ValueByCribGraph valueByCribGraph1;
		private LayoutControlItem layoutControlItem3;
		private RedLightGreenLightControl redLightGreenLightControl1;
		private LayoutControlItem layoutControlItem4;
		private SplitterItem splitterItem1;
		private StockOutsGraph stockOutsGraph1;
		private LayoutControlItem layoutControlItem5;
		private BinsAtZeroQty binsAtZeroQty1;
		private LayoutControlItem layoutControlItem6;
		private DeadStock deadStock1;
		private LayoutControlItem layoutControlItem7;
		private SplitterItem splitterItem2;
		private ItemsAtZeroQty itemsAtZeroQty1;
		private LayoutControlItem layoutControlItem2;
		private SiteTransaction24HrTrend site24hrTrend1;
		private LayoutControlItem layoutControlItem8;

		public StartPageControl() {
			InitializeComponent();

			
			// Reports whose file is missing are skipped, so they get no layout item at all.
			try {
				IList<Reports> objReportList = GetCommonReports();
				foreach (Reports objReport in objReportList) {
					string strReportName = objReport.ReportFilename;
					if (System.IO.File.Exists(RangerBO.MakeFullReportName(strReportName))) {
						LayoutControlItem layoutControlItem = new LayoutControlItem();
						// Each report item goes into HiddenItems, so it starts off the page and
						// CustomizationFormText is the name it is listed under.
						layoutControl1.HiddenItems.AddRange(new BaseLayoutItem[]{
                                              layoutControlItem});
						layoutControlItem.Control =
							(Control)CmCrystal.CreateCrystalControl(strReportName);
						// Control and item names come from the report filename, so they stay the
						// same between the layout save and the later restore.
						layoutControlItem.Control.Name = strReportName;
						layoutControlItem.Name = "Layout_" + strReportName;
						layoutControlItem.CustomizationFormText = objReport.ReportName;
						layoutControlItem.TextVisible = false;
						this.layoutControl1.Controls.Add(layoutControlItem.Control);
					}
				}
			}
			finally {
				// Set the default layout; do this no matter what.
				this.layoutControl1.SetDefaultLayout();
			}

			// Respond to crib changes
			redLightGreenLightControl1.CribChanged += new RedLightGreenLightControl.CribChangedEventHandler(redLightGreenLightControl1_CribChanged);

			// Get the layout from the user profile.
			GetLayoutFromUserProfile();			
			// These handlers are attached only after the restore above, so neither one fires
			// during it.
			layoutControl1.Leave += new EventHandler(layoutControl1_Leave);
			layoutControl1.ItemAdded += new EventHandler(layoutControl1_ItemAdded);
		}

		private void redLightGreenLightControl1_CribChanged(object sender, int NewCrib) {
			// Controls[0] is layoutControl1, the only control this page adds in
			// InitializeComponent, so only its direct children are refreshed.
			foreach (Control objControl in this.Controls[0].Controls)
				if (objControl is IRefreshCribData)
					((IRefreshCribData)objControl).RefreshCribData(NewCrib);
		}

		private void layoutControl1_Leave(object sender, EventArgs e) {
			// Save the layout to the user profile
			SaveLayoutToUserProfile();
			}
		
		private void layoutControl1_ItemAdded(object sender, EventArgs e) {
			// When an added item hosts a Crystal control, that control's report request is
			// started.
			if (sender is LayoutControlItem)
				if (((LayoutControlItem)sender).Control is ICmCrystalControl)
					CmCrystal.ViewReportRequest(CmCrystal.GetCmReportRequest((ICmCrystalControl)((LayoutControlItem)sender).Control as ICmCrystalControl));

		}

		private IList<Reports> GetCommonReports() {
			// Reads the Reports rows with ReportSectionId 71, ordered by ReportName.
			IList<Reports> objReportList = WORMapperBusinessBase<Reports>.GetReadOnlyList(
				"ReportSectionId = 71", "ReportName");
			return objReportList;
		}
		
		private void SaveLayoutToUserProfile() {
			// The layout is stored as a byte array keyed by this type, so each user has one stored
			// start-page layout.
			MemoryStream objMemoryStream = new MemoryStream();
			layoutControl1.SaveLayoutToStream(objMemoryStream);
			WxSystem.UserManager.CurrentUser.Profile.SetLayout(
				typeof(StartPageControl),
				objMemoryStream.ToArray());
		}

		private bool GetLayoutFromUserProfile() {
			byte[] dataArray = (byte[])WxSystem.UserManager.CurrentUser.Profile.GetLayout(typeof(StartPageControl));

			// When nothing is stored, the method returns false and the default layout set in the
			// constructor stays in place.
			if (dataArray == null)
				return false;

			MemoryStream objMemoryStream = new MemoryStream(dataArray);
			layoutControl1.RestoreLayoutFromStream(objMemoryStream);

			// We must manually create the reports.
			foreach (Control objControl in this.layoutControl1.Controls) {
				if (objControl is ICmCrystalControl)
					CmCrystal.ViewReportRequest(
						CmCrystal.GetCmReportRequest(
							(ICmCrystalControl)objControl));
			}

			return true;
		}

		private void ClearLayoutFromUserProfile() {
			WxSystem.UserManager.CurrentUser.Profile.SetLayout(typeof(StartPageControl), null);
		}


		private void layoutControl1_ShowContextMenu(object sender, LayoutMenuEventArgs e) {
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Five widgets start hidden, and the root group shows the status, bins and stock-outs
		/// widgets with two splitters. RestoreLayoutItemText is false, so item text set in code is
		/// kept when a saved layout is restored.
		/// </summary>
		private void InitializeComponent() {
			this.layoutControl1 = new LayoutControl();
			this.itemsAtZeroQty1 = new ItemsAtZeroQty();
			this.binsAtZeroQty1 = new BinsAtZeroQty();
			this.stockOutsGraph1 = new StockOutsGraph();
			this.redLightGreenLightControl1 = new RedLightGreenLightControl();
			this.deadStock1 = new DeadStock();
			this.itemsPastDue1 = new ItemsPastDue();
			this.valueByCribGraph1 = new ValueByCribGraph();
			this.site24hrTrend1 = new SiteTransaction24HrTrend();
			this.layoutControlItem3 = new LayoutControlItem();
			this.layoutControlItem1 = new LayoutControlItem();
			this.layoutControlItem7 = new LayoutControlItem();
			this.layoutControlItem2 = new LayoutControlItem();
			this.layoutControlGroup1 = new LayoutControlGroup();
			this.layoutControlItem6 = new LayoutControlItem();
			this.layoutControlItem8 = new LayoutControlItem();
			this.splitterItem1 = new SplitterItem();
			this.layoutControlItem5 = new LayoutControlItem();
			this.layoutControlItem4 = new LayoutControlItem();
			this.splitterItem2 = new SplitterItem();
			((ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((ISupportInitialize)(this.splitterItem1)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((ISupportInitialize)(this.splitterItem2)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl1
			// 
			this.layoutControl1.Controls.Add(this.itemsAtZeroQty1);
			this.layoutControl1.Controls.Add(this.binsAtZeroQty1);
			this.layoutControl1.Controls.Add(this.stockOutsGraph1);
			this.layoutControl1.Controls.Add(this.redLightGreenLightControl1);
			this.layoutControl1.Controls.Add(this.deadStock1);
			this.layoutControl1.Controls.Add(this.itemsPastDue1);
			this.layoutControl1.Controls.Add(this.valueByCribGraph1);
			this.layoutControl1.Controls.Add(this.site24hrTrend1);
			this.layoutControl1.Dock = DockStyle.Fill;
			this.layoutControl1.HiddenItems.AddRange(new BaseLayoutItem[] {
				this.layoutControlItem3,
				this.layoutControlItem1,
				this.layoutControlItem7,
				this.layoutControlItem2,
				this.layoutControlItem8});
			this.layoutControl1.Location = new Point(0, 0);
			this.layoutControl1.Margin = new System.Windows.Forms.Padding(2);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsSerialization.RestoreLayoutItemText = false;
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new Size(734, 580);
			this.layoutControl1.TabIndex = 0;
			this.layoutControl1.Text = "layoutControl1";
			this.layoutControl1.ShowContextMenu += new LayoutMenuEventHandler(this.layoutControl1_ShowContextMenu);
			// 
			// itemsAtZeroQty1
			// 
			this.itemsAtZeroQty1.Location = new Point(544, 307);
			this.itemsAtZeroQty1.MainLayoutControl = null;
			this.itemsAtZeroQty1.Name = "itemsAtZeroQty1";
			this.itemsAtZeroQty1.Size = new Size(178, 261);
			this.itemsAtZeroQty1.TabIndex = 12;
			this.itemsAtZeroQty1.VisibilityIndex = 0;
			// 
			// binsAtZeroQty1
			// 
			this.binsAtZeroQty1.Location = new Point(12, 307);
			this.binsAtZeroQty1.MainLayoutControl = null;
			this.binsAtZeroQty1.Name = "binsAtZeroQty1";
			this.binsAtZeroQty1.Size = new Size(341, 261);
			this.binsAtZeroQty1.TabIndex = 10;
			this.binsAtZeroQty1.VisibilityIndex = 0;
			// 
			// stockOutsGraph1
			// 
			this.stockOutsGraph1.Location = new Point(363, 307);
			this.stockOutsGraph1.MainLayoutControl = null;
			this.stockOutsGraph1.Name = "stockOutsGraph1";
			this.stockOutsGraph1.Size = new Size(359, 261);
			this.stockOutsGraph1.TabIndex = 9;
			this.stockOutsGraph1.VisibilityIndex = 0;
			// 
			// redLightGreenLightControl1
			// 
			this.redLightGreenLightControl1.Location = new Point(12, 12);
			this.redLightGreenLightControl1.MainLayoutControl = null;
			this.redLightGreenLightControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.redLightGreenLightControl1.Name = "redLightGreenLightControl1";
			this.redLightGreenLightControl1.Size = new Size(710, 285);
			this.redLightGreenLightControl1.TabIndex = 7;
			this.redLightGreenLightControl1.VisibilityIndex = 0;
			// 
			// deadStock1
			// 
			this.deadStock1.Location = new Point(7, 7);
			this.deadStock1.MainLayoutControl = null;
			this.deadStock1.Name = "deadStock1";
			this.deadStock1.Size = new Size(343, 192);
			this.deadStock1.TabIndex = 11;
			this.deadStock1.VisibilityIndex = 0;
			// 
			// itemsPastDue1
			// 
			this.itemsPastDue1.Location = new Point(124, 7);
			this.itemsPastDue1.MainLayoutControl = null;
			this.itemsPastDue1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.itemsPastDue1.Name = "itemsPastDue1";
			this.itemsPastDue1.Size = new Size(100, 567);
			this.itemsPastDue1.TabIndex = 4;
			this.itemsPastDue1.VisibilityIndex = 0;
			// 
			// valueByCribGraph1
			// 
			this.valueByCribGraph1.Location = new Point(235, 7);
			this.valueByCribGraph1.MainLayoutControl = null;
			this.valueByCribGraph1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.valueByCribGraph1.Name = "valueByCribGraph1";
			this.valueByCribGraph1.Size = new Size(246, 567);
			this.valueByCribGraph1.TabIndex = 6;
			this.valueByCribGraph1.VisibilityIndex = 0;
			// 
			// site24hrTrend1
			// 
			this.site24hrTrend1.Location = new Point(189, 348);
			this.site24hrTrend1.MainLayoutControl = null;
			this.site24hrTrend1.Margin = new System.Windows.Forms.Padding(4);
			this.site24hrTrend1.Name = "site24hrTrend1";
			this.site24hrTrend1.Size = new Size(130, 181);
			this.site24hrTrend1.TabIndex = 7;
			this.site24hrTrend1.VisibilityIndex = 0;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.valueByCribGraph1;
			this.layoutControlItem3.CustomizationFormText = "Inventory Value By Crib";
			this.layoutControlItem3.Location = new Point(228, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new Size(257, 578);
			this.layoutControlItem3.Text = "layoutControlItem3";
			this.layoutControlItem3.TextSize = new Size(0, 0);
			this.layoutControlItem3.TextToControlDistance = 0;
			this.layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.itemsPastDue1;
			this.layoutControlItem1.CustomizationFormText = "Items Past Due";
			this.layoutControlItem1.Location = new Point(117, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new Size(111, 578);
			this.layoutControlItem1.Text = "layoutControlItem1";
			this.layoutControlItem1.TextSize = new Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.deadStock1;
			this.layoutControlItem7.CustomizationFormText = "Dead Stock Graph";
			this.layoutControlItem7.Location = new Point(0, 0);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new Size(354, 203);
			this.layoutControlItem7.Text = "layoutControlItem7";
			this.layoutControlItem7.TextSize = new Size(0, 0);
			this.layoutControlItem7.TextToControlDistance = 0;
			this.layoutControlItem7.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.itemsAtZeroQty1;
			this.layoutControlItem2.CustomizationFormText = "Items at Zero Qty";
			this.layoutControlItem2.Location = new Point(532, 295);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new Size(182, 265);
			this.layoutControlItem2.Text = "layoutControlItem2";
			this.layoutControlItem2.TextSize = new Size(0, 0);
			this.layoutControlItem2.TextToControlDistance = 0;
			this.layoutControlItem2.TextVisible = false;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
				this.layoutControlItem6,
				this.splitterItem1,
				this.layoutControlItem5,
				this.layoutControlItem4,
				this.splitterItem2});
			this.layoutControlGroup1.Location = new Point(0, 0);
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new Size(734, 580);
			this.layoutControlGroup1.Text = "Root";
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.binsAtZeroQty1;
			this.layoutControlItem6.CustomizationFormText = "Bins At Zero Qty Graph";
			this.layoutControlItem6.Location = new Point(0, 295);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new Size(345, 265);
			this.layoutControlItem6.Text = "layoutControlItemEnablePM";
			this.layoutControlItem6.TextSize = new Size(0, 0);
			this.layoutControlItem6.TextToControlDistance = 0;
			this.layoutControlItem6.TextVisible = false;
			// 
			// splitterItem1
			// 
			this.splitterItem1.AllowHotTrack = true;
			this.splitterItem1.CustomizationFormText = "splitterItem1";
			this.splitterItem1.Location = new Point(345, 295);
			this.splitterItem1.Name = "splitterItem1";
			this.splitterItem1.Size = new Size(6, 265);
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.stockOutsGraph1;
			this.layoutControlItem5.CustomizationFormText = "Stock Outs Last 30 days chart";
			this.layoutControlItem5.Location = new Point(351, 295);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new Size(363, 265);
			this.layoutControlItem5.Text = "layoutControlItem5";
			this.layoutControlItem5.TextSize = new Size(0, 0);
			this.layoutControlItem5.TextToControlDistance = 0;
			this.layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.redLightGreenLightControl1;
			this.layoutControlItem4.CustomizationFormText = "System Status";
			this.layoutControlItem4.Location = new Point(0, 0);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new Size(714, 289);
			this.layoutControlItem4.Text = "layoutControlItem4";
			this.layoutControlItem4.TextSize = new Size(0, 0);
			this.layoutControlItem4.TextToControlDistance = 0;
			this.layoutControlItem4.TextVisible = false;
			// 
			// splitterItem2
			// 
			this.splitterItem2.AllowHotTrack = true;
			this.splitterItem2.CustomizationFormText = "splitterItem2";
			this.splitterItem2.Location = new Point(0, 289);
			this.splitterItem2.Name = "splitterItem2";
			this.splitterItem2.Size = new Size(714, 6);
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.site24hrTrend1;
			this.layoutControlItem8.CustomizationFormText = "Site 24hr Trends";
			this.layoutControlItem8.Location = new Point(0, 0);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new Size(100, 100);
			this.layoutControlItem8.Text = "layoutControlItem8";
			this.layoutControlItem8.TextSize = new Size(0, 0);
			this.layoutControlItem8.TextToControlDistance = 0;
			this.layoutControlItem8.TextVisible = false;
			// 
			// StartPageControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl1);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "StartPageControl";
			this.Size = new Size(734, 580);
			((ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((ISupportInitialize)(this.splitterItem1)).EndInit();
			((ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((ISupportInitialize)(this.splitterItem2)).EndInit();
			((ISupportInitialize)(this.layoutControlItem8)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
