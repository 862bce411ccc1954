/*
 * Shows an item serial's status-history rows in a grid and lets the user walk up to parent serials
 * and back again. A serial arrives through UpdateBindingSource, which resets that walk, and
 * bindGrid reloads the StatusHistory child property on every bind so rows recorded elsewhere
 * appear. Parent History pushes the current serial onto a stack before switching to the parent,
 * and Previous pops it back. The Properties button or a grid double-click opens the first selected
 * history record's property page through the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraGrid.Columns;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;

namespace ValviVik.CribMaster.UI.Controls {
    public class ItemSerialStatusHistoryControl : DelayedBindingControl, IReadOnlyControl {
        private ItemSerial _itemSerial;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private WxGrid wxGrid;
        private WxGridView wxGridView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private BarManager barManager;
        private Bar bar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarLargeButtonItem barLargeButtonProperties;
        private BarLargeButtonItem barLargeButtonParentHistory;
        private BarLargeButtonItem barLargeButtonPreviousHistory;
        /// <summary>
        /// Serials left by Parent History, most recent on top; for A to parent B to parent C it
        /// holds [A, B], so Previous returns to B and then A.
        /// </summary>
        private Stack<ItemSerial> _stkPreviousItemSerial = new Stack<ItemSerial>();

        public ItemSerialStatusHistoryControl() {
            InitializeComponent();
        }

        protected override void PrebindControls() {

        }

        protected override void UpdateBindingSource(BindingSource src) {
            _itemSerial = src.Current as ItemSerial;
            // A serial bound from outside starts a fresh walk, so old entries are dropped and
            // Previous becomes disabled.
            _stkPreviousItemSerial.Clear();
            bindGrid();
        }

        /// <summary>A page refresh (its tab selected again) rebinds the same serial, so a status set elsewhere shows.</summary>
        public override void ForceUpdateBindingSource() {
            LastDataSource = null;
            base.ForceUpdateBindingSource();
        }

        private void bindGrid() {
            if (_itemSerial != null) {
                BindingSource bsSource = new BindingSource(_itemSerial.StatusHistory, null);
                // read again: a status set elsewhere (a list's Set Status) recorded its row after this serial cached its history
                wxGrid.DataSource = _itemSerial.ReloadChildProperty("StatusHistory");
            }
            // Runs even when no serial is bound, so both navigation buttons end up disabled in
            // that case.
            ShowOrHideButtons();
        }

        private void ShowOrHideButtons() {
            barLargeButtonParentHistory.Enabled = _itemSerial != null && !string.IsNullOrEmpty(_itemSerial.ParentID);
            barLargeButtonPreviousHistory.Enabled = _stkPreviousItemSerial.Count > 0;
        }

        /// <summary>
        /// Returns null when ParentID is empty; it reads _itemSerial without a null check, relying
        /// on the Parent button being disabled when no serial is bound.
        /// </summary>
        private ItemSerial GetParentItemSerial() {
            ItemSerial P_ParentItemSerial = null;

            if (!string.IsNullOrEmpty(_itemSerial.ParentID)) {
                P_ParentItemSerial = WORMapperBusinessBase<ItemSerial>.Get(_itemSerial.ParentID);
            }
            return P_ParentItemSerial;
        }

        /// <summary>
        /// The current serial is pushed only once a parent was found, so a failed lookup leaves the
        /// stack and grid unchanged.
        /// </summary>
        private void barLargeButtonParentHistory_ItemClick(object sender, ItemClickEventArgs e) {
            ItemSerial P_ParentItemSerial = GetParentItemSerial(); 
            if (P_ParentItemSerial != null) {
                _stkPreviousItemSerial.Push(_itemSerial);
                _itemSerial = P_ParentItemSerial;
                bindGrid();
            }
        }

        private void barLargeButtonPreviousHistory_ItemClick(object sender, ItemClickEventArgs e) {
            if (_stkPreviousItemSerial.Count > 0) {
                ItemSerial P_ItemSerial = _stkPreviousItemSerial.Pop();
                if (P_ItemSerial != null) {
                    _itemSerial = P_ItemSerial;
                    bindGrid();
                }
            }
        }

        private void barLargeButtonProperties_ItemClick(object sender, ItemClickEventArgs e) {
            ShowStatusHistoryPropertyTab();
        }

        private void ShowStatusHistoryPropertyTab() {
            // With nothing selected, or a group row first, the button and a double-click do nothing;
            // with several rows selected, only the first selected handle is opened.
            if (wxGridView.SelectedRowsCount > 0) {
                int[] selectedRowHandles = wxGridView.GetSelectedRows();
                SerialStatusHistory historyRecord = wxGridView.GetRow(selectedRowHandles[0]) as SerialStatusHistory;
                if (historyRecord != null) {
                    // The property page is opened by type and the record's SerialStatusHistoryNo
                    // key, not by the row object itself.
                    PropertyPageViewByKeyCommand.CommandArgs args = new PropertyPageViewByKeyCommand.CommandArgs(typeof(SerialStatusHistory), historyRecord.SerialStatusHistoryNo);
                    Dispatcher.ExecuteCommand("PropertyPageByKey", this, args);
                }
            }
        }

        /// <summary>
        /// Double-click shares the Properties path, so it has the same first-selected-row rule.
        /// </summary>
        private void wxGrid_DoubleClick(object sender, EventArgs e) {
            ShowStatusHistoryPropertyTab();
        }

        #region IReadOnlyControl Members

        /// <summary>
        /// The flag is ignored; nothing in this control changes with it.
        /// </summary>
        public void SetReadOnly(bool bReadOnly) {

        }

        #endregion

        /// <summary>
        /// components owns barManager, so disposing it also tears down the toolbar.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the three toolbar handlers and the grid double-click; barManager uses this control
        /// as its form, docking the bar at the top above the layout control.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            wxGrid = new WxGrid();
            wxGridView = new WxGridView();
            mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            barManager = new BarManager(components);
            bar = new Bar();
            barLargeButtonProperties = new BarLargeButtonItem();
            barLargeButtonParentHistory = new BarLargeButtonItem();
            barLargeButtonPreviousHistory = new BarLargeButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            ((System.ComponentModel.ISupportInitialize)mainLayoutControl).BeginInit();
            mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)wxGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)wxGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mainLayoutControlGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            SuspendLayout();
            // 
            // mainLayoutControl
            // 
            mainLayoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            mainLayoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            mainLayoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            mainLayoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            mainLayoutControl.Controls.Add(wxGrid);
            mainLayoutControl.Dock = DockStyle.Fill;
            mainLayoutControl.Location = new System.Drawing.Point(0, 50);
            mainLayoutControl.Margin = new Padding(3, 4, 3, 4);
            mainLayoutControl.Name = "mainLayoutControl";
            mainLayoutControl.Root = mainLayoutControlGroup;
            mainLayoutControl.Size = new System.Drawing.Size(755, 599);
            mainLayoutControl.TabIndex = 0;
            mainLayoutControl.Text = "layoutControl1";
            // 
            // wxGrid
            // 
            wxGrid.EmbeddedNavigator.Margin = new Padding(3, 4, 3, 4);
            wxGrid.Location = new System.Drawing.Point(9, 10);
            wxGrid.MainView = wxGridView;
            wxGrid.Margin = new Padding(3, 4, 3, 4);
            wxGrid.MasterDetailMode = false;
            wxGrid.Name = "wxGrid";
            wxGrid.Size = new System.Drawing.Size(738, 580);
            wxGrid.TabIndex = 4;
            wxGrid.ViewCollection.AddRange(new BaseView[] { wxGridView });
            wxGrid.ViewName = null;
            wxGrid.DoubleClick += new EventHandler(wxGrid_DoubleClick);
            // 
            // wxGridView
            // 
            wxGridView.ColumnProfileKey = null;
            wxGridView.GridControl = wxGrid;
            wxGridView.Name = "wxGridView";
            wxGridView.OptionsDetail.EnableMasterViewMode = false;
            wxGridView.OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.CheckDefaultDetail;
            wxGridView.OptionsView.ColumnAutoWidth = false;
            wxGridView.TableName = null;
            // 
            // mainLayoutControlGroup
            // 
            mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1 });
            mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            mainLayoutControlGroup.Size = new System.Drawing.Size(755, 599);
            mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = wxGrid;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(753, 597);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // barManager
            // 
            barManager.Bars.AddRange(new Bar[] { bar });
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] { barLargeButtonProperties, barLargeButtonParentHistory, barLargeButtonPreviousHistory });
            barManager.MainMenu = bar;
            barManager.MaxItemId = 5;
            // 
            // bar
            // 
            bar.BarName = "Main menu";
            bar.DockCol = 0;
            bar.DockRow = 0;
            bar.DockStyle = BarDockStyle.Top;
            bar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barLargeButtonProperties),
                new LinkPersistInfo(barLargeButtonParentHistory),
                new LinkPersistInfo(barLargeButtonPreviousHistory)});
            bar.OptionsBar.AllowQuickCustomization = false;
            bar.OptionsBar.MultiLine = true;
            bar.OptionsBar.UseWholeRow = true;
            bar.Text = "Main menu";
            // 
            // barLargeButtonProperties
            // 
            barLargeButtonProperties.Caption = "Properties";
            barLargeButtonProperties.Glyph = Properties.Resources.edit_info_32;
            barLargeButtonProperties.Hint = "Properties";
            barLargeButtonProperties.Id = 0;
            barLargeButtonProperties.Name = "barLargeButtonProperties";
            barLargeButtonProperties.ItemClick += new ItemClickEventHandler(barLargeButtonProperties_ItemClick);
            // 
            // barLargeButtonParentHistory
            // 
            barLargeButtonParentHistory.Caption = "Parent History";
            barLargeButtonParentHistory.Glyph = Properties.Resources.list_up_32;
            barLargeButtonParentHistory.Hint = "Parent History";
            barLargeButtonParentHistory.Id = 1;
            barLargeButtonParentHistory.Name = "barLargeButtonParentHistory";
            barLargeButtonParentHistory.ItemClick += new ItemClickEventHandler(barLargeButtonParentHistory_ItemClick);
            // 
            // barLargeButtonPreviousHistory
            // 
            barLargeButtonPreviousHistory.Caption = "Previous";
            barLargeButtonPreviousHistory.Glyph = Properties.Resources.list_down_32;
            barLargeButtonPreviousHistory.Hint = "Previous History";
            barLargeButtonPreviousHistory.Id = 4;
            barLargeButtonPreviousHistory.Name = "barLargeButtonPreviousHistory";
            barLargeButtonPreviousHistory.ItemClick += new ItemClickEventHandler(barLargeButtonPreviousHistory_ItemClick);
            // 
            // bar dock controls
            // 
            barDockControlTop.Margin = new Padding(3, 4, 3, 4);
            barDockControlBottom.Margin = new Padding(3, 4, 3, 4);
            barDockControlLeft.Margin = new Padding(3, 4, 3, 4);
            barDockControlRight.Margin = new Padding(3, 4, 3, 4);
            // 
            // ItemSerialStatusHistoryControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainLayoutControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Margin = new Padding(3, 5, 3, 5);
            Name = "ItemSerialStatusHistoryControl";
            Size = new System.Drawing.Size(755, 649);
            ((System.ComponentModel.ISupportInitialize)mainLayoutControl).EndInit();
            mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)wxGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)wxGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)mainLayoutControlGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ResumeLayout(false);
        }
    }
}
