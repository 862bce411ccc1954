namespace ValviVik.CribMaster.UI.Controls.Ranger
{
	partial class RangerButtonsControl
	{
		private System.ComponentModel.IContainer components;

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
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RangerButtonsControl));
			this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPageSchedule = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPageMore = new DevExpress.XtraTab.XtraTabPage();
			this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barLargeButtonPreview = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonPrint = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonSend = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonExecute = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonSchedule = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonAllCribs = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonProperties = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonChooseAll = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonClearAll = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.xtraTabbedMdiManager1 = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
			this.reportScheduleBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
			this.mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
			this.xtraTabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reportScheduleBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// mainLayoutControl
			// 
			this.mainLayoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
			this.mainLayoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
			this.mainLayoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
			this.mainLayoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
			this.mainLayoutControl.Controls.Add(this.xtraTabControl);
			this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutControl.Location = new System.Drawing.Point(0, 60);
			this.mainLayoutControl.Name = "mainLayoutControl";
			this.mainLayoutControl.Root = this.mainLayoutControlGroup;
			this.mainLayoutControl.Size = new System.Drawing.Size(559, 361);
			this.mainLayoutControl.TabIndex = 0;
			this.mainLayoutControl.Text = "layoutControl1";
			// 
			// xtraTabControl
			// 
			this.xtraTabControl.Location = new System.Drawing.Point(7, 7);
			this.xtraTabControl.Name = "xtraTabControl";
			this.xtraTabControl.SelectedTabPage = this.xtraTabPageSchedule;
			this.xtraTabControl.Size = new System.Drawing.Size(546, 348);
			this.xtraTabControl.TabIndex = 4;
			this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.xtraTabPageSchedule,
			this.xtraTabPageGeneral,
			this.xtraTabPageMore});
			this.xtraTabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl_SelectedPageChanging);
			this.xtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl_SelectedPageChanged);
			// 
			// xtraTabPageSchedule
			// 
			this.xtraTabPageSchedule.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.xtraTabPageSchedule.Name = "xtraTabPageSchedule";
			this.xtraTabPageSchedule.Size = new System.Drawing.Size(537, 317);
			this.xtraTabPageSchedule.Text = "Schedule";
			// 
			// xtraTabPageGeneral
			// 
			this.xtraTabPageGeneral.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.xtraTabPageGeneral.Name = "xtraTabPageGeneral";
			this.xtraTabPageGeneral.Size = new System.Drawing.Size(537, 317);
			this.xtraTabPageGeneral.Text = "Report Criteria";
			// 
			// xtraTabPageMore
			// 
			this.xtraTabPageMore.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.xtraTabPageMore.Name = "xtraTabPageMore";
			this.xtraTabPageMore.Size = new System.Drawing.Size(537, 317);
			this.xtraTabPageMore.Text = "More Report Criteria";
			// 
			// mainLayoutControlGroup
			// 
			this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
			this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem1});
			this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.Size = new System.Drawing.Size(559, 361);
			this.mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.xtraTabControl;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(557, 359);
			this.layoutControlItem1.Text = "layoutControlItem1";
			this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowMoveBarOnToolbar = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.AllowShowToolbarsPopup = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.barLargeButtonPreview,
			this.barLargeButtonPrint,
			this.barLargeButtonSend,
			this.barLargeButtonSchedule,
			this.barLargeButtonExecute,
			this.barLargeButtonAllCribs,
			this.barLargeButtonProperties,
			this.barLargeButtonChooseAll,
			this.barLargeButtonClearAll});
			this.barManager1.MaxItemId = 14;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barLargeButtonPreview, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barLargeButtonPrint, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barLargeButtonSend, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonExecute),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barLargeButtonSchedule, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonAllCribs, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonProperties),
			new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonChooseAll),
			new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonClearAll)});
			this.bar1.Text = "Tools";
			// 
			// barLargeButtonPreview
			// 
			this.barLargeButtonPreview.Caption = "Preview";
			this.barLargeButtonPreview.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.preview_32;
			this.barLargeButtonPreview.Id = 0;
			this.barLargeButtonPreview.Name = "barLargeButtonPreview";
			toolTipTitleItem1.Appearance.Image = global::ValviVik.CribMaster.UI.Properties.Resources.preview_32;
			toolTipTitleItem1.Appearance.Options.UseImage = true;
			toolTipTitleItem1.Image = global::ValviVik.CribMaster.UI.Properties.Resources.preview_32;
			toolTipTitleItem1.Text = "Preview";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Display the report produced with these parameters in Crystal's preview window.";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.barLargeButtonPreview.SuperTip = superToolTip1;
			this.barLargeButtonPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonPreview_ItemClick);
			// 
			// barLargeButtonPrint
			// 
			this.barLargeButtonPrint.Caption = "Print";
			this.barLargeButtonPrint.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.printer_321;
			this.barLargeButtonPrint.Id = 1;
			this.barLargeButtonPrint.Name = "barLargeButtonPrint";
			toolTipTitleItem2.Appearance.Image = global::ValviVik.CribMaster.UI.Properties.Resources.printer_321;
			toolTipTitleItem2.Appearance.Options.UseImage = true;
			toolTipTitleItem2.Image = global::ValviVik.CribMaster.UI.Properties.Resources.printer_321;
			toolTipTitleItem2.Text = "Print";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "Send the report produced with these parameters to the printer.";
			superToolTip2.Items.Add(toolTipTitleItem2);
			superToolTip2.Items.Add(toolTipItem2);
			this.barLargeButtonPrint.SuperTip = superToolTip2;
			this.barLargeButtonPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonPrint_ItemClick);
			// 
			// barLargeButtonSend
			// 
			this.barLargeButtonSend.Caption = "Send";
			this.barLargeButtonSend.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.web_mail_32;
			this.barLargeButtonSend.Id = 2;
			this.barLargeButtonSend.Name = "barLargeButtonSend";
			toolTipTitleItem3.Appearance.Image = global::ValviVik.CribMaster.UI.Properties.Resources.send_to_calibrate_16;
			toolTipTitleItem3.Appearance.Options.UseImage = true;
			toolTipTitleItem3.Image = global::ValviVik.CribMaster.UI.Properties.Resources.send_to_calibrate_16;
			toolTipTitleItem3.Text = "Displays the send dialog to support immediate sending of the schedule via the current computer.";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.barLargeButtonSend.SuperTip = superToolTip3;
			this.barLargeButtonSend.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonSend_ItemClick);
			// 
			// barLargeButtonExecute
			// 
			this.barLargeButtonExecute.Caption = "Execute";
			this.barLargeButtonExecute.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.clock_ok_32;
			this.barLargeButtonExecute.Hint = "Sets the Next Execute Time to the current time.  The schedule will be picked up by CmAgent after the schedule is saved.";
			this.barLargeButtonExecute.Id = 8;
			this.barLargeButtonExecute.Name = "barLargeButtonExecute";
			this.barLargeButtonExecute.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			toolTipTitleItem4.Appearance.Image = global::ValviVik.CribMaster.UI.Properties.Resources.clock_ok_32;
			toolTipTitleItem4.Appearance.Options.UseImage = true;
			toolTipTitleItem4.Image = global::ValviVik.CribMaster.UI.Properties.Resources.clock_ok_32;
			toolTipTitleItem4.Text = "Execute Now";
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = "Sets the \"Next Execute\" time for the report.  Causes CmAgent to execute this scheduled report(s).";
			superToolTip4.Items.Add(toolTipTitleItem4);
			superToolTip4.Items.Add(toolTipItem3);
			this.barLargeButtonExecute.SuperTip = superToolTip4;
			this.barLargeButtonExecute.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonExecute_ItemClick);
			// 
			// barLargeButtonSchedule
			// 
			this.barLargeButtonSchedule.Caption = "Schedule";
			this.barLargeButtonSchedule.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.clock_322;
			this.barLargeButtonSchedule.Id = 3;
			this.barLargeButtonSchedule.Name = "barLargeButtonSchedule";
			toolTipTitleItem5.Appearance.Image = global::ValviVik.CribMaster.UI.Properties.Resources.clock_322;
			toolTipTitleItem5.Appearance.Options.UseImage = true;
			toolTipTitleItem5.Image = global::ValviVik.CribMaster.UI.Properties.Resources.clock_322;
			toolTipTitleItem5.Text = "Schedule Button";
			toolTipItem4.LeftIndent = 6;
			toolTipItem4.Text = resources.GetString("toolTipItem4.Text");
			superToolTip5.Items.Add(toolTipTitleItem5);
			superToolTip5.Items.Add(toolTipItem4);
			this.barLargeButtonSchedule.SuperTip = superToolTip5;
			this.barLargeButtonSchedule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonSchedule_ItemClick);
			// 
			// barLargeButtonAllCribs
			// 
			this.barLargeButtonAllCribs.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			this.barLargeButtonAllCribs.Caption = "All Cribs";
			this.barLargeButtonAllCribs.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.cabinet_add_32;
			this.barLargeButtonAllCribs.Id = 9;
			this.barLargeButtonAllCribs.Name = "barLargeButtonAllCribs";
			this.barLargeButtonAllCribs.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barLargeButtonAllCribs.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// barLargeButtonProperties
			// 
			this.barLargeButtonProperties.Caption = "Properties";
			this.barLargeButtonProperties.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
			this.barLargeButtonProperties.Id = 10;
			this.barLargeButtonProperties.Name = "barLargeButtonProperties";
			this.barLargeButtonProperties.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barLargeButtonProperties.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// barLargeButtonChooseAll
			// 
			this.barLargeButtonChooseAll.Caption = "Choose All";
			this.barLargeButtonChooseAll.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_write_32;
			this.barLargeButtonChooseAll.Id = 12;
			this.barLargeButtonChooseAll.Name = "barLargeButtonChooseAll";
			this.barLargeButtonChooseAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barLargeButtonChooseAll.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// barLargeButtonClearAll
			// 
			this.barLargeButtonClearAll.Caption = "Clear All";
			this.barLargeButtonClearAll.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_cancel_32;
			this.barLargeButtonClearAll.Id = 13;
			this.barLargeButtonClearAll.Name = "barLargeButtonClearAll";
			this.barLargeButtonClearAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barLargeButtonClearAll.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// xtraTabbedMdiManager1
			// 
			this.xtraTabbedMdiManager1.MdiParent = null;
			// 
			// reportScheduleBindingSource
			// 
			this.reportScheduleBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.ReportSchedule);
			// 
			// barLargeButtonItem1
			// 
			this.barLargeButtonItem1.Id = -1;
			this.barLargeButtonItem1.Name = "barLargeButtonItem1";
			// 
			// RangerButtonsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "RangerButtonsControl";
			this.Size = new System.Drawing.Size(559, 421);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
			this.mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
			this.xtraTabControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reportScheduleBindingSource)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonPreview;
		private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiManager1;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonPrint;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonSend;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonSchedule;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageGeneral;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageMore;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageSchedule;
		private System.Windows.Forms.BindingSource reportScheduleBindingSource;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonExecute;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonAllCribs;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonProperties;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonChooseAll;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonClearAll;
	}
}
