/*
 * A WinForms control that lists ASNs in an upper grid and the detail lines of the selected ASNs in
 * a lower grid, with a toolbar that acts on whichever grid holds focus. Changing the ASN selection
 * rebuilds a SQL filter in GetASNDetailGrids and reloads the detail grid. _focusedGrid records the
 * active grid, and SetEnabled recomputes button states after focus, selection or quantity changes.
 * Receive and Inspect gather detail lines that have a positive received quantity into a
 * ReceiveSelector and save it. Grid setup waits until the window handle exists, is skipped in the
 * designer, and assigns each grid's data generator before reloading it.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;

using Csla;
using Csla.WORMapper;


#endregion

namespace ValviVik.CribMaster.UI.Controls
{
    public class ASNListControl : XtraUserControl
    {
        /// <summary>
        /// Grid to refocus when the control is entered again; OnLeave saves the active grid here,
        /// and it starts as the detail grid.
        /// </summary>
        private WxGrid _lastFocused;
        /// <summary>
        /// Grid that filter, clear filter and delete act on; only FocusGrid changes it after setup.
        /// </summary>
        private WxGrid _focusedGrid;
        private BindingSource _asnBindingSource;
        private BindingSource _asnDetailBindingSource;
        /// <summary>
        /// True when the last detail fetch used an empty filter, so a later empty-filter request
        /// can reuse the current list instead of querying again.
        /// </summary>
        private bool allASNsRetrieved;
        private IBindingList _hookedASNDetailList;

        private IContainer components;
        private BarManager barManager1;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private SplitContainerControl splitContainerControl1;
        private WxGrid asnGrid;
        private WxGridView wxGridView1;
        private WxGrid asnDetailGrid;
        private WxGridView wxGridView2;
        private BarLargeButtonItem receiveASNsButton;
        private BarLargeButtonItem inspectASNButton;
        private BarLargeButtonItem deleteButton;
        private BarLargeButtonItem showAllButton;
        private BarLargeButtonItem chooseAllButton;
        private BarLargeButtonItem clearAllButton;
        private BarLargeButtonItem filterButton;
        private BarLargeButtonItem clearFilterButton;
        private BarLargeButtonItem helpButton;

        public ASNListControl()
        {
            InitializeComponent();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // The selection handler is detached while the first row is selected, because it
            // reloads the detail grid, whose generator and binding source are not yet configured.
            if(!DesignMode)
            {
                // remove selection changed event handler
                wxGridView1.SelectionChanged -= wxGridView1_SelectionChanged;

                // configure ASN grid              
                _asnBindingSource = new BindingSource();
                this.asnGrid.BindingSource = _asnBindingSource;
                this.asnGrid.EntityType = typeof(Data.ASN);
                // An empty filter string loads every ASN.
                this.asnGrid.DataGenerator = () => WORMapperBusinessBase<Data.ASN>.GetEditableRootList(string.Empty);
                // reload ASN data and select first selection
                this.wxGridView1.ReloadDataSource();
                int firstRowHandle = this.wxGridView1.GetRowHandle(0);

                // An empty ASN list yields InvalidRowHandle, so nothing is selected and the detail
                // filter has no ASN IDs.
                if (firstRowHandle != GridControl.InvalidRowHandle)
                {
                    this.wxGridView1.ClearSelection();
                    this.wxGridView1.FocusedRowHandle = firstRowHandle;
                    this.wxGridView1.SelectRow(firstRowHandle);
                }

                // restore selection changed event handler
                this.wxGridView1.SelectionChanged += wxGridView1_SelectionChanged;
                this.asnGrid.Enter += new EventHandler(asnGrid_Enter);

                // configure ASN detail grid
                asnDetailGrid.DataGenerator = GetASNDetailGrids;
                _asnDetailBindingSource = new BindingSource();
                this.asnDetailGrid.BindingSource = _asnDetailBindingSource;
                this.asnDetailGrid.EntityType = typeof(Data.ASNDETAIL);

                // Runs after the first ASN is selected, so the initial detail filter covers that
                // ASN.
                ReloadASNDetails();
                asnDetailGrid.Enter += new EventHandler(asnDetailGrid_Enter);
                this._focusedGrid = this.asnGrid;
                this._lastFocused = this.asnDetailGrid;

                // ASN rows are read-only; detail rows stay editable so received quantities can be
                // typed in.
                wxGridView1.EnableGridEditing(false, typeof(Data.ASN));
                wxGridView2.EnableGridEditing(true, typeof(Data.ASNDETAIL));

                wxGridView2.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            }
        }

        /// <summary>
        /// Called after focus changes, selection changes and quantity edits, because each enabled
        /// check reads the focused grid or the detail list.
        /// </summary>
        private void SetEnabled()
        {
            receiveASNsButton.Enabled = ReceiveEnabled();
            inspectASNButton.Enabled = InspectEnabled();
            deleteButton.Enabled = DeleteEnabled();
            chooseAllButton.Enabled = ChooseAllEnabled();
            clearAllButton.Enabled = ClearAllEnabled();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            if (_lastFocused != null)
            {
                // BeginInvoke delays the refocus until WinForms has finished its own Enter
                // processing, which could otherwise move focus again.
                Action refocus = delegate() { _lastFocused.Focus(); FocusGrid(_lastFocused); };
                BeginInvoke(refocus);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            this._lastFocused = FocusedGrid;
            base.OnLeave(e);
        }

        private void asnDetailGrid_Enter(object sender, EventArgs e)
        {
            FocusGrid(this.asnDetailGrid);
        }

        private void asnGrid_Enter(object sender, EventArgs e)
        {
            FocusGrid(this.asnGrid);
        }

        /// <summary>
        /// Returns early when the grid is already active, so GridRefocused fires only on a real
        /// change; callers that need fresh button states also call SetEnabled themselves.
        /// </summary>
        private void FocusGrid(WxGrid grid)
        {
            if (this._focusedGrid == grid)
            {
                return;
            }

            this._focusedGrid = grid;

            if (GridRefocused != null)
            {
                GridRefocused(this, EventArgs.Empty);
            }

            SetEnabled();
        }

        public event EventHandler GridRefocused;

        public WxGrid FocusedGrid { get { return _focusedGrid; } }

        public BindingSource ASNBindingSource { get { return _asnBindingSource; } }

        /// <summary>
        /// Builds the detail query from the selected ASN IDs and, unless Show All is down, adds a
        /// CurrentStatus = Received condition. Example: ASNs 5 and 7 selected with Show All up give
        /// the ASN condition plus " AND CurrentStatus = " and the Received value. Large results
        /// come back as a paged list, smaller ones as a full editable list, both ordered by
        /// PODOriginalSeqNo.
        /// </summary>
        private IList GetASNDetailGrids()
        {
            IList retVal = null;
            bool showAll = this.showAllButton.Down;
            var filter = new SQLFilterBuilder();
            
            // get all of the asnSelection's ASNs
            filter = ASN.GetASNListFilter(this.GetSelectedASNs(), "ASNID");                        
            // With Show All up a status condition is always appended, so the cached-list shortcut
            // below can apply only while Show All is down.
            if (!showAll)
            {
                if (filter.IsEmpty)
                {
                    filter.Append("CurrentStatus = " + (int)ASNDetailStatus.Received);
                }
                else
                {
                    filter.Append(" AND CurrentStatus = " + (int)ASNDetailStatus.Received);
                }
            }

            // Reuses the list already bound when every detail was fetched before and the filter is
            // still empty.
            if(this.allASNsRetrieved && filter.IsEmpty)
            {
                return this.asnDetailGrid.BindingSource.List;
            }

            if (ObjectListFactory.ServerModeRecommended(typeof(Data.ASNDETAIL), filter.GetFilterString(), ObjectListFactory.ServerModeThreshold, filter.Parameters))
            {
                retVal = PagedEditableRootListBase<Data.ASNDETAIL>.Get(filter.GetFilterString(), "PODOriginalSeqNo", filter.Parameters);
            }
            else
            {
                retVal = WORMapperBusinessBase<Data.ASNDETAIL>.GetEditableRootList(filter.GetFilterString(), "PODOriginalSeqNo", filter.Parameters);
            }

            // Recorded only after a fetch succeeds, so a failed query leaves the previous cache
            // flag unchanged.
            this.allASNsRetrieved = filter.IsEmpty;
            HookASNDetailList(retVal);

            return retVal;
        }

        private List<int> GetSelectedASNs()
        {
            // Rows whose object is not an ASN are skipped, so the result can hold fewer IDs than
            // the preset capacity.
            var retVal = new List<int>(this.asnGrid.MainGridView.SelectedRowsCount);

            foreach (int rowHandle in this.asnGrid.MainGridView.GetSelectedRows())
            {
                var asn = this.asnGrid.MainGridView.GetRow(rowHandle) as ASN;

                if (asn != null)
                {
                    retVal.Add(asn.ASNID);
                }
            }

            return retVal;
        }

        private void HookASNDetailList(IList list)
        {
            if(list != this._hookedASNDetailList)
            {
                UnhookASNDetailList();
            }
        }

        private void UnhookASNDetailList()
        {
            if(this._hookedASNDetailList != null)
            {
                this._hookedASNDetailList = null;
            }
        }

        /// <summary>
        /// The detail selection handler is detached during the reload so selection changes raised
        /// by the reload do not call FocusGrid and make the detail grid active; finally reattaches
        /// it even if the reload throws.
        /// </summary>
        private void ReloadASNDetails()
        {
            try
            {
                this.wxGridView2.SelectionChanged -= wxGridView2_SelectionChanged;
                this.asnDetailGrid.MainGridView.ReloadDataSource();
                this.wxGridView2.EnableInactiveRecordDisplay(true);
            }
            finally
            {
                this.wxGridView2.SelectionChanged += wxGridView2_SelectionChanged;
            }
        }

        /// <summary>
        /// SetEnabled is called explicitly because FocusGrid skips it when the ASN grid already has
        /// focus.
        /// </summary>
        private void wxGridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            ReloadASNDetails();
            FocusGrid(this.asnGrid);
            SetEnabled();
        }

        private void wxGridView2_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            FocusGrid(this.asnDetailGrid);
            SetEnabled();
        }

        private void wxGridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            WxGridView.GrayTextRowIfNoEditPermission(sender, e);
            this.wxGridView1.WxGridView_RowCellStyle(sender, e);
        }

        private void filterButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the editor on the focused grid's current column, so the filter applies to
            // whichever grid is active.
            this._focusedGrid.MainGridView.ShowFilterEditor(_focusedGrid.MainGridView.FocusedColumn);
        }

        private void clearFilterButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this._focusedGrid.MainGridView.ClearSearch();
        }       


        /// <summary>
        /// Choose All and Clear All change only detail quantities, so they are disabled while the
        /// ASN grid is active.
        /// </summary>
        private bool ChooseAllEnabled()
        {
            return this._focusedGrid != this.asnGrid;
        }

        private void chooseAllButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.UpdateASNReceivedQty(true);
        }

        private bool ClearAllEnabled()
        {
            return this._focusedGrid != this.asnGrid;
        }

        private void clearAllButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.UpdateASNReceivedQty(false);
        }

        /// <summary>
        /// True sets each received quantity to the line's Quantity and false clears it to null.
        /// Only rows counted by DataRowCount are visited, so rows hidden by a grid filter keep
        /// their values.
        /// </summary>
        private void UpdateASNReceivedQty(bool bFillFlag)
        {
            for(int i=0; i<this.asnDetailGrid.MainGridView.DataRowCount; i++)
            {
                var asnd = this.asnDetailGrid.MainGridView.GetRow(i) as ASNDETAIL;

                if (asnd != null)
                {
                    asnd.AdjustReceiveQuantity((bFillFlag) ? asnd.Quantity : (int?)null, true);
                }
            }
            ReloadASNDetails();
            SetEnabled();
        }

        /// <summary>
        /// Toggles one line: a set received quantity is cleared, a null one is filled with the full
        /// Quantity. When the ASN grid is focused the cast gives null and nothing changes.
        /// </summary>
        private void wxGridView2_DoubleClick(object sender, EventArgs e)
        {
            if(sender is WxGridView && _focusedGrid.MainGridView.GetSelectedObject() != null)
            {
                var asnd = this._focusedGrid.MainGridView.GetSelectedObject() as ASNDETAIL;

                if(asnd != null)
                {
                    if(asnd.RecdQuantity != null)
                    {
                        asnd.AdjustReceiveQuantity(null, true);
                    }
                    else
                    {
                        asnd.AdjustReceiveQuantity(asnd.Quantity, true);
                    }

                    ReloadASNDetails();
                    SetEnabled();
                }
            }
        }

        /// <summary>
        /// Commits the edited row's pending changes before focus moves off it.
        /// </summary>
        private void wxGridView2_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            // apply edits on RecdQty for ASNDetail objects
            var asnDetail = this.wxGridView2.GetRow(e.RowHandle) as ASNDETAIL;
            if (asnDetail != null && asnDetail.IsDirty)
            {
                asnDetail.ApplyEdit();
            }
        }

        /// <summary>
        /// Reloading rebuilds the filter, adding or dropping the Received status condition
        /// according to the new button state.
        /// </summary>
        private void showAllButton_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ReloadASNDetails();
        }

        private void deleteButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The command name, this control and the focused grid's selected object go to
            // Dispatcher, which decides what is deleted.
            object selected = this._focusedGrid.MainGridView.GetSelectedObject();
            Dispatcher.ExecuteCommand("DeleteASNRecord", this, selected);
        }

        private bool DeleteEnabled()
        {
            object selected = this._focusedGrid.MainGridView.GetSelectedObject();
            return Dispatcher.IsEnabled("DeleteASNRecord", this, selected);
        }

        /// <summary>
        /// Enabled only when the user has the inspect permission and the Received-status lines in
        /// the whole bound list, visible or not, have received quantities summing above zero.
        /// Example: quantities 3 and null sum to 3, so the button is enabled.
        /// </summary>
        private bool InspectEnabled()
        {
            if(Data.Security.SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo("Purchasing:Inspect Purchased Items"))
            {
                return this.asnDetailGrid.BindingSource.List
                                                        .Cast<ASNDETAIL>()
                                                        .Where(a => a.IsStatus(ASNDetailStatus.Received))
                                                        .Sum(a => a.RecdQuantity.GetValueOrDefault()) > 0;
            }
            return false;
        }

        private void inspectASNButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReceiveItem(false);
        }

        /// <summary>
        /// Same quantity test as InspectEnabled, gated by the receive permission instead.
        /// </summary>
        private bool ReceiveEnabled()
        {
            if(Data.Security.SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo("Purchasing:Receive Inventory"))
            {
                return this.asnDetailGrid.BindingSource.List
                                                       .Cast<ASNDETAIL>()
                                                       .Where(a => a.IsStatus(ASNDetailStatus.Received))
                                                       .Sum(a => a.RecdQuantity.GetValueOrDefault()) > 0;
            }
            return false;
        }

        private void receiveASNsButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReceiveItem();
        }

        private void ReceiveItem()
        {
            ReceiveItem(true);
        }

        /// <summary>
        /// bReceive chooses the mode: true receives the items, false sends them to inspection.
        /// </summary>
        private void ReceiveItem(bool bReceive)
        {
            ReceiveSelector rs = ReceiveSelector.Create();

            // go through the asnDetail grid, add only quantities with an asn received quantity
            for(int i=0; i<asnDetailGrid.MainGridView.DataRowCount; i++)
            {
                ASNDETAIL asnd = asnDetailGrid.MainGridView.GetRow(i) as ASNDETAIL;
                // only receive asn data with received set
                // only receive specified asn data
                if (asnd != null)
                {
                    // Lines with a null, zero or negative received quantity, or no PO detail, are
                    // skipped; quantities 4, 0 and null add only the first line.
                    if((asnd.RecdQuantity ?? 0) > 0 && asnd.PODetailObject != null)
                    {
                        ReceiveOneItem roi = ReceiveOneItem.Create(asnd.PODetailObject);

                        // A non-null Received value marks a PO line already received, so it is
                        // left out.
                        if(roi.Received == null)
                        {
                            roi.RecdQuantity = asnd.RecdQuantity.Value;
                            roi.ASNValueSet = true;
                            roi.ASNUnitCost = asnd.UnitCost;
                            roi.ASNDetailID = asnd.ASNDetailID;                                

                            rs.Add(roi);
                        }
                    }
                }
            }

            if(rs != null)
            {
                // An empty list means nothing qualified, so only a message is shown and nothing is
                // saved.
                if(rs.ReceiveList.Count <= 0)
                {
                    WxMessageBox.Show("All items have already been recieved.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    if(bReceive)
                    {
                        rs.ReceiveMode = ReceiveSelector.Mode.Received;
                    }
                    else
                    {
                        rs.ReceiveMode = ReceiveSelector.Mode.SendToInspection;
                    }

                    try
                    {
                        // ApplyEdit commits the selector's pending edits before Save; any failure
                        // is shown as a message box with the exception text instead of
                        // propagating.
                        rs.ApplyEdit();
                        rs.Save();
                    }
                    catch(Exception e)
                    {
                        WxMessageBox.Show((bReceive) ? "ReceiveItems => {0}" : "SendItemsToInspection => {0}", MessageBoxButtons.OK, MessageBoxIcon.Error, e.Message);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar and the vertical split with the ASN grid above the detail grid.
        /// MaxItemId 15 stays above the largest item Id 13, the true flags in LinkPersistInfo start
        /// new toolbar groups, and the help button is never shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.receiveASNsButton = new BarLargeButtonItem();
            this.inspectASNButton = new BarLargeButtonItem();
            this.deleteButton = new BarLargeButtonItem();
            this.showAllButton = new BarLargeButtonItem();
            this.chooseAllButton = new BarLargeButtonItem();
            this.clearAllButton = new BarLargeButtonItem();
            this.helpButton = new BarLargeButtonItem();
            this.filterButton = new BarLargeButtonItem();
            this.clearFilterButton = new BarLargeButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.splitContainerControl1 = new SplitContainerControl();
            this.asnGrid = new WxGrid();
            this.wxGridView1 = new WxGridView();
            this.asnDetailGrid = new WxGrid();
            this.wxGridView2 = new WxGridView();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((ISupportInitialize)(this.asnGrid)).BeginInit();
            ((ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((ISupportInitialize)(this.asnDetailGrid)).BeginInit();
            ((ISupportInitialize)(this.wxGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] {
                this.receiveASNsButton,
                this.inspectASNButton,
                this.deleteButton,
                this.showAllButton,
                this.chooseAllButton,
                this.clearAllButton,
                this.filterButton,
                this.clearFilterButton,
                this.helpButton});
            this.barManager1.MaxItemId = 15;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.receiveASNsButton),
                new LinkPersistInfo(this.inspectASNButton),
                new LinkPersistInfo(this.deleteButton, true),
                new LinkPersistInfo(this.showAllButton, true),
                new LinkPersistInfo(this.chooseAllButton, true),
                new LinkPersistInfo(this.clearAllButton),
                new LinkPersistInfo(this.helpButton, true),
                new LinkPersistInfo(this.filterButton, true),
                new LinkPersistInfo(this.clearFilterButton)});
            this.bar1.Text = "Tools";
            // 
            // receiveASNsButton
            // 
            this.receiveASNsButton.Caption = "Receive ASNs";
            this.receiveASNsButton.Id = 0;
            this.receiveASNsButton.LargeGlyph = Properties.Resources.check_32;
            this.receiveASNsButton.Name = "receiveASNsButton";
            this.receiveASNsButton.ItemClick += new ItemClickEventHandler(this.receiveASNsButton_ItemClick);
            // 
            // inspectASNButton
            // 
            this.inspectASNButton.Caption = "Inspect ASN";
            this.inspectASNButton.Id = 1;
            this.inspectASNButton.LargeGlyph = Properties.Resources.preview_32;
            this.inspectASNButton.Name = "inspectASNButton";
            this.inspectASNButton.ItemClick += new ItemClickEventHandler(this.inspectASNButton_ItemClick);
            // 
            // deleteButton
            // 
            this.deleteButton.Caption = "Delete";
            this.deleteButton.Id = 4;
            this.deleteButton.LargeGlyph = Properties.Resources.close_32;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.ItemClick += new ItemClickEventHandler(this.deleteButton_ItemClick);
            // 
            // showAllButton
            // 
            this.showAllButton.ButtonStyle = BarButtonStyle.Check;
            this.showAllButton.Caption = "Show All";
            this.showAllButton.Id = 6;
            this.showAllButton.LargeGlyph = Properties.Resources.invoice_zoom_32;
            this.showAllButton.Name = "showAllButton";
            this.showAllButton.DownChanged += new ItemClickEventHandler(this.showAllButton_DownChanged);
            // 
            // chooseAllButton
            // 
            this.chooseAllButton.Caption = "Choose All";
            this.chooseAllButton.Id = 7;
            this.chooseAllButton.LargeGlyph = Properties.Resources.group_data_ok_32;
            this.chooseAllButton.Name = "chooseAllButton";
            this.chooseAllButton.ItemClick += new ItemClickEventHandler(this.chooseAllButton_ItemClick);
            // 
            // clearAllButton
            // 
            this.clearAllButton.Caption = "Clear All";
            this.clearAllButton.Id = 8;
            this.clearAllButton.LargeGlyph = Properties.Resources.group_data_close_32;
            this.clearAllButton.Name = "clearAllButton";
            this.clearAllButton.ItemClick += new ItemClickEventHandler(this.clearAllButton_ItemClick);
            // 
            // helpButton
            // 
            this.helpButton.Caption = "Help";
            this.helpButton.Id = 13;
            this.helpButton.LargeGlyph = Properties.Resources.help_32;
            this.helpButton.Name = "helpButton";
            this.helpButton.Visibility = BarItemVisibility.Never;
            // 
            // filterButton
            // 
            this.filterButton.Caption = "Filter";
            this.filterButton.Id = 10;
            this.filterButton.LargeGlyph = Properties.Resources.table_zoom_32;
            this.filterButton.Name = "filterButton";
            this.filterButton.ItemClick += new ItemClickEventHandler(this.filterButton_ItemClick);
            // 
            // clearFilterButton
            // 
            this.clearFilterButton.Caption = "Clear Filter";
            this.clearFilterButton.Id = 11;
            this.clearFilterButton.LargeGlyph = Properties.Resources.table_close_32;
            this.clearFilterButton.Name = "clearFilterButton";
            this.clearFilterButton.ItemClick += new ItemClickEventHandler(this.clearFilterButton_ItemClick);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new Point(0, 60);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.asnGrid);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.asnDetailGrid);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new Size(926, 524);
            this.splitContainerControl1.SplitterPosition = 271;
            this.splitContainerControl1.TabIndex = 4;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // asnGrid
            // 
            this.asnGrid.Dock = DockStyle.Fill;
            this.asnGrid.Location = new Point(0, 0);
            this.asnGrid.MainView = this.wxGridView1;
            this.asnGrid.MasterDetailMode = false;
            this.asnGrid.MenuManager = this.barManager1;
            this.asnGrid.Name = "asnGrid";
            this.asnGrid.Size = new Size(926, 271);
            this.asnGrid.TabIndex = 0;
            this.asnGrid.ViewCollection.AddRange(new BaseView[] { this.wxGridView1 });
            this.asnGrid.ViewName = null;
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.GridControl = this.asnGrid;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView1.OptionsSelection.MultiSelect = true;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.wxGridView1_SelectionChanged);
            this.wxGridView1.RowCellStyle += new RowCellStyleEventHandler(this.wxGridView1_RowCellStyle);
            // 
            // asnDetailGrid
            // 
            this.asnDetailGrid.Dock = DockStyle.Fill;
            this.asnDetailGrid.Location = new Point(0, 0);
            this.asnDetailGrid.MainView = this.wxGridView2;
            this.asnDetailGrid.MasterDetailMode = false;
            this.asnDetailGrid.MenuManager = this.barManager1;
            this.asnDetailGrid.Name = "asnDetailGrid";
            this.asnDetailGrid.Size = new Size(926, 247);
            this.asnDetailGrid.TabIndex = 0;
            this.asnDetailGrid.ViewCollection.AddRange(new BaseView[] { this.wxGridView2 });
            this.asnDetailGrid.ViewName = null;
            // 
            // wxGridView2
            // 
            this.wxGridView2.BestFitMaxRowCount = 50;
            this.wxGridView2.ColumnProfileKey = null;
            this.wxGridView2.GridControl = this.asnDetailGrid;
            this.wxGridView2.Name = "wxGridView2";
            this.wxGridView2.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.wxGridView2.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView2.OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView2.OptionsSelection.MultiSelect = true;
            this.wxGridView2.OptionsView.ColumnAutoWidth = false;
            this.wxGridView2.TableName = null;
            this.wxGridView2.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.wxGridView2_SelectionChanged);
            this.wxGridView2.BeforeLeaveRow += new RowAllowEventHandler(this.wxGridView2_BeforeLeaveRow);
            this.wxGridView2.DoubleClick += new EventHandler(this.wxGridView2_DoubleClick);
            // 
            // ASNListControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ASNListControl";
            this.Size = new Size(926, 584);
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.asnGrid)).EndInit();
            ((ISupportInitialize)(this.wxGridView1)).EndInit();
            ((ISupportInitialize)(this.asnDetailGrid)).EndInit();
            ((ISupportInitialize)(this.wxGridView2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
