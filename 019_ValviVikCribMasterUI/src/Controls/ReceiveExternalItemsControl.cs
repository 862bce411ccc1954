/*
 * Shows external request detail lines in a grid where users enter received quantities and
 * comments, then save them. PrebindControls sets GetExternalOrderList as the grid's data generator
 * and loads the first list. RefreshExternalOrderList binds either a server-paged list or a plain
 * list, depending on what the query returns. The unbound Deliver To column reads each line's
 * parent Request from a shared cache, which CacheVisibleRowRequests fills in one batch for the
 * rows on screen. Process, Save, Show All and Properties all first commit the open editor, then
 * save the dirty visible rows and re-query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Properties;
using ValviVik.CribMaster.UI.Util;
using WxGridView = ValviVik.CribMaster.UI.WxGridView;

namespace ValviVik.CribMaster.UI.Controls
{
	public class ReceiveExternalItemsControl : DelayedBindingControl, ISavableControl
	{
		/// <summary>
		/// Keyed by ReqNo and created on first use by RequestLookup. GetExternalOrderList clears it
		/// on every load, so Deliver To values never outlive the list they were read for.
		/// </summary>
		private Csla.WORMapper.Util.ObjectCache<Request, int> _requestLookup;
		/// <summary>
		/// CustomUnboundColumnData compares against this field by reference, so InitDeliverToColumn
		/// must reassign it whenever the columns are rebuilt.
		/// </summary>
		private GridColumn _deliverToColumn;

		public ReceiveExternalItemsControl()		{			InitializeComponent();		}

		protected override void PrebindControls()
	    {
		    base.PrebindControls();

			CachedColumnList cachedColumns;
			// The status is read before any binding. A status of none means no saved column layout
			// exists, so the defaults are applied below.
			GridViewManager.CacheStatus eCacheStatus = GridViewManager.GetCachedOrDefaultColumns(typeof(RequestDetail), wxGridView1.ColumnProfileKey, out cachedColumns);

		    // _bShowAll starts false, so the toggle begins up and the first load is filtered.
		    barLargeButtonShowAll.Down = _bShowAll;
			wxGrid1.DataGenerator = GetExternalOrderList;
		    RefreshExternalOrderList();
		    wxGridView1.EnableInactiveRecordDisplay(true);

		    // A FormClosing hook is added only when the control is hosted inside a Form.
		    Form parentForm = ControlFactory.FindParentControl<Form>(this);
		    if (parentForm != null)
		        parentForm.FormClosing += (s, args) => ControlFactory.HandleFormClosing(parentForm, s, args);

			if (eCacheStatus == GridViewManager.CacheStatus.none)
				ShowDefaultGridColumns();

			// This runs after the defaults so the DeliverTo column exists whether or not a saved
			// layout supplied it.
			InitDeliverToColumn(wxGridView1);
		    wxGridView1.CacheUnboundColumns = true;
	    }

        private void ShowDefaultGridColumns()
	    {
		    WxSystem.GridManager.ShowColumns(wxGrid1,
						    RequestDetail.Info.ReqDetNoProperty.Name,
						    RequestDetail.Info.ReqDetQuantityProperty.Name,
						    RequestDetail.Info.ReqDetReceiveQtyProperty.Name,
						    RequestDetail.Info.ReqDetItemNumberProperty.Name,
						    RequestDetail.Info.ReqDetDescription1Property.Name,
						    RequestDetail.Info.ReqDetDescription2Property.Name,
						    RequestDetail.Info.ReqDetStatusNoProperty.Name,
						    RequestDetail.Info.ReqDetVendorNumberProperty.Name,
						    RequestDetail.Info.ReqDetVendorItemNumberProperty.Name,
						    RequestDetail.Info.ReqDetStatusDateProperty.Name,
							"DeliverTo");
	    }

	    /// <summary>
	    /// The cache holds up to 100 Request objects with a CacheDuration of 3600, in whatever unit
	    /// ObjectCache uses.
	    /// </summary>
	    public Csla.WORMapper.Util.ObjectCache<Request, int> RequestLookup
		{
            get
            {
                if (_requestLookup == null)
                {
	                _requestLookup = new Csla.WORMapper.Util.ObjectCache<Request, int>
	                {
		                CacheDuration = 3600,
		                Capacity = 100
	                };
                }
				return _requestLookup;
            }
		}

	    internal void InitDeliverToColumn(GridView view)
	    {
		    // Reuses the column if a saved layout already has it; otherwise adds a new visible
		    // one.
		    _deliverToColumn = view.Columns.ColumnByFieldName("DeliverTo");
			if (_deliverToColumn == null)
				_deliverToColumn = view.Columns.AddVisible("DeliverTo");

		    _deliverToColumn.Caption = "Deliver To";
			_deliverToColumn.OptionsColumn.ShowCaption = true;
		    _deliverToColumn.UnboundType = UnboundColumnType.String;
		    _deliverToColumn.OptionsColumn.ReadOnly = true;
			CheckDeliverToColumn();
	    }

	    private void CheckDeliverToColumn()
	    {
		    // Deliver To is filled client-side from the cache, not from the queried table. For
		    // that reason sorting and grouping on it are turned off while the list is paged from
		    // the server.
		    if (wxGrid1.ServerMode)
		    {
			    _deliverToColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			    _deliverToColumn.OptionsColumn.AllowIncrementalSearch = false;
			    _deliverToColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			}
			else
		    {
			    _deliverToColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.Default;
			    _deliverToColumn.OptionsColumn.AllowIncrementalSearch = false;
			    _deliverToColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.Default;
		    }
	    }

		protected override void UpdateBindingSource(BindingSource src)
	    {
		    base.UpdateBindingSource(src);
	    }

		/// <summary>
		/// Toggles the received quantity on open, partially filled or closed lines. With Quantity 5
		/// and Receive null, the first double-click sets Receive to 5 and a second one sets it back
		/// to null. If Receive is greater than Quantity, nothing changes and there is no beep. Any
		/// other status, or no focused row, beeps.
		/// </summary>
		private void wxGridView1_DoubleClick(object sender, EventArgs e)
		{
			var requestDetail = wxGridView1.GetFocusedRow() as RequestDetail;
			if (requestDetail != null)
			{
				if (requestDetail.IsStatus(RequestDetail.Status.OpenPartiallyFilled) ||
					requestDetail.IsStatus(RequestDetail.Status.Closed))
				{
					if ((requestDetail.ReqDetReceiveQty ?? 0) < (requestDetail.ReqDetQuantity ?? 0) && requestDetail.ReqDetQuantity.HasValue)
						requestDetail.ReqDetReceiveQty = requestDetail.ReqDetQuantity;
					else if (requestDetail.ReqDetReceiveQty == requestDetail.ReqDetQuantity)
						requestDetail.ReqDetReceiveQty = null;
					return;
				}
			}
			System.Media.SystemSounds.Beep.Play();
		}

		/// <summary>
		/// Only ReceiveQty, Comments and fields whose names begin with "UDF" stay editable. Every
		/// other column is flagged read-only.
		/// </summary>
		private void wxGridView1_RowCellReadOnly(object sender, WxGridView.RowCellReadOnlyEventArgs e)
		{
			if (e.Column.FieldName != RequestDetail.Info.ReqDetReceiveQtyProperty.Name &&
				e.Column.FieldName != RequestDetail.Info.ReqDetCommentsProperty.Name &&
				! e.Column.FieldName.StartsWith("UDF"))
				e.ReadOnly = true;
		}

		/// <summary>
		/// Applies the read-only flags set by RowCellReadOnly by cancelling the editor.
		/// </summary>
		private void wxGridView1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			wxGridView1.HandleShowingEditorForReadOnlyCells(sender, e);
		}

	    private void barLargeButtonProcess_ItemClick(object sender, ItemClickEventArgs e)
	    {
		    // Commits the cell being edited so its value counts as a dirty change before saving.
		    wxGridView1.CloseEditor();
		    SaveChanges();
	    }

		private void barLargeButtonProperties_ItemClick(object sender, ItemClickEventArgs e)
		{
			wxGridView1.CloseEditor();
			// Choosing No carries on without saving, and the edits stay in the row objects. Cancel
			// stops before the property page opens.
			if (UnsavedChanges())
			{
				switch (WxMessageBox.Show(ValviVik.CribMaster.BOL.Properties.Resources.IDS_MSG_CONFIRMSAVECHANGES, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					case DialogResult.Cancel:
						return;
					case DialogResult.Yes:
						SaveChanges();
						break;
				}
			}
			// The focused row is read after any save, and by then SaveChanges has re-queried the
			// list.
			var requestDetail = wxGridView1.GetFocusedRow() as RequestDetail;
			if (requestDetail != null)
			{
				Dispatcher.ExecuteCommand("PropertyPageByKey", this,
					new PropertyPageViewByKeyCommand.CommandArgs(typeof (RequestDetail), requestDetail.ReqDetNo));
			}
		}

		private void barLargeButtonShowAll_ItemClick(object sender, ItemClickEventArgs e)
		{
			wxGridView1.CloseEditor();
			// The check button has already flipped its Down state by the time this handler runs.
			// On Cancel, _bShowAll is left unchanged and the list is not reloaded.
			if (UnsavedChanges())
			{
				switch (WxMessageBox.Show(ValviVik.CribMaster.BOL.Properties.Resources.IDS_MSG_CONFIRMSAVECHANGES, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					case DialogResult.Cancel:
						barLargeButtonShowAll.Down = false;
						return;
					case DialogResult.Yes:
						SaveChanges();
						break;
				}
			}
			_bShowAll = barLargeButtonShowAll.Down;
			RefreshExternalOrderList();
		}

		/// <summary>
		/// Builds the filter OrderType = External. Unless Show All is down, it also restricts
		/// Status to OpenPartiallyFilled or Closed and requires the parent Request to be Approved
		/// or Outstanding. Results are ordered by ReqNo descending.
		/// </summary>
		private IList GetExternalOrderList()
		{
			RequestLookup.ClearCache();

			Csla.WORMapper.SQLFilterBuilder sb = new Csla.WORMapper.SQLFilterBuilder("(" + RequestDetail.Info.ReqDetOrderTypeProperty.Name + " = " + (int)RequestDetail.OrderType.External + ")");
			if (!_bShowAll)
			{
				sb.AppendFormat(" AND (" + RequestDetail.Info.ReqDetStatusNoProperty.Name + " IN ({0},{1}))", (int) RequestDetail.Status.OpenPartiallyFilled, (int) RequestDetail.Status.Closed);
				sb.AppendFormat(" AND EXISTS (SELECT * FROM " + Request.Info.TableName + " WHERE " + Request.Info.TableName + "." + Request.Info.ReqNoProperty.Name + " = " + RequestDetail.Info.TableName + "." + RequestDetail.Info.ReqNoProperty.Name + " AND " + Request.Info.ReqStatusNoProperty.Name + " IN ({0},{1}))", (int) Request.Status.Approved, (int) Request.Status.Outstanding);
			}

			// A paged editable list is returned when server mode is recommended; otherwise the
			// full editable list is loaded.
			if (ObjectListFactory.ServerModeRecommended(typeof(RequestDetail), string.Empty))
				return ObjectListFactory.GetPagedEditableRootList(typeof(RequestDetail), sb.GetFilterString(), "ReqNo DESC", sb.Parameters);
			else
				return ObjectListFactory.GetEditableRootList(typeof(RequestDetail), sb.GetFilterString(), "ReqNo DESC", sb.Parameters);
		}

		private void RefreshExternalOrderList()
		{
			IList src = GetExternalOrderList();
			// A paged list is bound directly with the binding source hooked. A plain list is
			// wrapped in externalRequestbindingSource and the hook is removed.
			if (src is IListServer)
			{
				wxGrid1.ServerMode = true;
				wxGrid1.BindingSource = externalRequestbindingSource;
				wxGrid1.DataSource = src;
				wxGrid1.HookServerBindingSource();
			}
			else
			{
				externalRequestbindingSource.DataSource = src;
				wxGrid1.DataSource = externalRequestbindingSource;
				wxGrid1.ServerMode = false;
				wxGrid1.UnHookServerBindingSource();
			}
		}

		/// <summary>
		/// Only the focused RequestDetail is reloaded, and the src argument is ignored.
		/// </summary>
		protected override void DoUpdateBindingSource(BindingSource src)
		{
			var requestDetail = wxGridView1.GetFocusedRow() as RequestDetail;
			if (requestDetail != null)
				RequestDetail.Refresh(requestDetail);
		}

		private bool UnsavedChanges()
		{
			// Walks the rows in view order. Group rows return null from GetRow and are skipped.
			// Rows hidden by a filter are not checked.
			for (int index = 0; index < wxGridView1.RowCount; ++index)
			{
				var requestDetail = wxGridView1.GetRow(wxGridView1.GetVisibleRowHandle(index)) as RequestDetail;
				if (requestDetail != null && requestDetail.IsDirty)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Each dirty row is validated, then saved. If a row fails validation the loop stops
		/// without refreshing: earlier rows stay saved and later ones stay dirty.
		/// </summary>
		private void SaveChanges()
		{
			for (int index = 0; index < wxGridView1.RowCount; ++index)
			{
				var requestDetail = wxGridView1.GetRow(wxGridView1.GetVisibleRowHandle(index)) as RequestDetail;
				if (requestDetail != null && requestDetail.IsDirty)
				{
					if (ExceptionHelper.ShowWarningsOrErrors(requestDetail))
						requestDetail.Save();
					else
						return;
				}
			}
			RefreshExternalOrderList();
		}

		private void wxGridView1_OnPostSetColumnEdits(object sender, EventArgs e)
		{
			// Swaps in the spin editor for ReceiveQty after the grid has assigned its default
			// column editors.
			GridColumn column = wxGridView1.Columns.ColumnByFieldName(RequestDetail.Info.ReqDetReceiveQtyProperty.Name);
			if (column != null)
				column.ColumnEdit = repositoryItemSpinEdit1;
		}

		#region ISavableControl members

		public void Save()
		{
			SaveChanges();
		}

		public void UndoChanges()
		{
			// Re-querying replaces the row objects, which drops any unsaved edits.
			RefreshExternalOrderList();
		}

		public bool IsDirty()
		{
			return UnsavedChanges();
		}

		#endregion

		private void wxGridView1_ResetColumns(object sender, EventArgs e)
	    {
			ShowDefaultGridColumns();
			// A reset may rebuild the columns, so the DeliverTo column is looked up and set up
			// again.
			InitDeliverToColumn(wxGridView1);
	    }

		private void wxGridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			if (e.IsGetData)
			{
				if (e.Column == _deliverToColumn)
				{
					var requestDetail = e.Row as RequestDetail;
					if (requestDetail != null)
					{
						Request request;
						// On a miss, the requests for every visible row are loaded in one batch
						// instead of one query per cell.
						if (! RequestLookup.PeekCache(requestDetail.ReqNo, out request))
						{
							// Update the cache with all the records in the current grid window
							CacheVisibleRowRequests();
						}
						request = (Request)RequestLookup.ReadCache(requestDetail.ReqNo);
						// If the Request still cannot be found, the cell is left empty.
						if (request != null)
						{
							e.Value = request.ReqDeliverTo;
						}
					}
				}
			}
		}

		/// <summary>
		/// Prefetches the Deliver To requests for the rows that come into view when the grid
		/// scrolls.
		/// </summary>
		private void wxGridView1_TopRowChanged(object sender, EventArgs e)
	    {
			// Update the cache with all the records in the current grid window
			CacheVisibleRowRequests();
		}

	    private void CacheVisibleRowRequests()
	    {
		    int visibleRowDataRowCount = wxGridView1.GetVisibleRowDataRowCount();
		    // The list is created only when at least one key is missing, so a fully cached window
		    // makes no query. A ReqNo shared by several visible lines is added once for each line.
		    List<int> requestKeys = null;
		    for (int n = 0; n < visibleRowDataRowCount; ++n)
		    {
			    int rowHandle = wxGridView1.GetVisibleRowHandle(n);
			    var requestDetail = wxGridView1.GetRow(rowHandle) as RequestDetail;
			    Request request;
			    if (requestDetail != null && ! RequestLookup.PeekCache(requestDetail.ReqNo, out request))
			    {
					if (requestKeys == null)
						requestKeys = new List<int>(visibleRowDataRowCount);
					requestKeys.Add(requestDetail.ReqNo);
				}
		    }
		    if (requestKeys != null)
		    {
				// All missing requests come back in one GetReadOnlyList call, and each one is
				// added to the cache.
				foreach (var item in Request.GetReadOnlyList(requestKeys))
			    {
				    RequestLookup.CacheObject(item);
			    }
		    }
	    }

	    #region Component Designer generated code

	    /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barLargeButtonProcess = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonProperties = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonShowAll = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.wxGrid1 = new ValviVik.CribMaster.UI.WxGrid();
            this.wxGridView1 = new ValviVik.CribMaster.UI.WxGridView();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.externalRequestbindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalRequestbindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.Text = "Tools";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar4});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barLargeButtonShowAll,
            this.barLargeButtonProcess,
            this.barLargeButtonProperties});
            this.barManager1.MaxItemId = 6;
            this.barManager1.StatusBar = this.bar4;
            // 
            // bar2
            // 
            this.bar2.BarName = "Tools";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonProcess),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonShowAll)});
            this.bar2.Text = "Tools";
            // 
            // barLargeButtonProcess
            // 
            this.barLargeButtonProcess.Caption = "Process";
            this.barLargeButtonProcess.Glyph = ValviVik.CribMaster.UI.Properties.Resources.tools_ok_32;
            this.barLargeButtonProcess.Hint = "Process updated received quantities and comments";
            this.barLargeButtonProcess.Id = 2;
            this.barLargeButtonProcess.LargeGlyph = ValviVik.CribMaster.UI.Properties.Resources.tools_ok_32;
            this.barLargeButtonProcess.Name = "barLargeButtonProcess";
            this.barLargeButtonProcess.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonProcess_ItemClick);
            // 
            // barLargeButtonProperties
            // 
            this.barLargeButtonProperties.Caption = "Properties";
            this.barLargeButtonProperties.Glyph = ValviVik.CribMaster.UI.Properties.Resources.edit_info_32;
            this.barLargeButtonProperties.Hint = "View the property page for the selected item";
            this.barLargeButtonProperties.Id = 5;
            this.barLargeButtonProperties.Name = "barLargeButtonProperties";
            this.barLargeButtonProperties.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barLargeButtonProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonProperties_ItemClick);
            // 
            // barLargeButtonShowAll
            // 
            this.barLargeButtonShowAll.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barLargeButtonShowAll.Caption = "Show All";
            this.barLargeButtonShowAll.Glyph = ValviVik.CribMaster.UI.Properties.Resources.invoice_zoom_32;
            this.barLargeButtonShowAll.Hint = "Show all external orders";
            this.barLargeButtonShowAll.Id = 1;
            this.barLargeButtonShowAll.LargeGlyph = ValviVik.CribMaster.UI.Properties.Resources.invoice_zoom_32;
            this.barLargeButtonShowAll.Name = "barLargeButtonShowAll";
            this.barLargeButtonShowAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barLargeButtonShowAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonShowAll_ItemClick);
            // 
            // bar4
            // 
            this.bar4.BarName = "Status bar";
            this.bar4.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar4.OptionsBar.AllowQuickCustomization = false;
            this.bar4.OptionsBar.DrawDragBorder = false;
            this.bar4.OptionsBar.UseWholeRow = true;
            this.bar4.Text = "Status bar";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // wxGrid1
            // 
            this.wxGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wxGrid1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.wxGrid1.Location = new System.Drawing.Point(0, 73);
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGrid1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.MenuManager = this.barManager1;
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1});
            this.wxGrid1.Size = new System.Drawing.Size(749, 454);
            this.wxGrid1.TabIndex = 4;
            this.wxGrid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.wxGrid1.ViewName = null;
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = "RECEIVEEXTERNALORDERS";
            this.wxGridView1.GridControl = this.wxGrid1;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.TopRowChanged += new System.EventHandler(this.wxGridView1_TopRowChanged);
            this.wxGridView1.OnPostSetColumnEdits += new System.EventHandler(this.wxGridView1_OnPostSetColumnEdits);
            this.wxGridView1.ResetColumns += new ValviVik.CribMaster.UI.WxGridView.GridViewEventHandler(this.wxGridView1_ResetColumns);
            this.wxGridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.wxGridView1_ShowingEditor);
            this.wxGridView1.DoubleClick += new System.EventHandler(this.wxGridView1_DoubleClick);
            this.wxGridView1.RowCellReadOnly += new ValviVik.CribMaster.UI.WxGridView.RowCellReadOnlyEventHandler(this.wxGridView1_RowCellReadOnly);
            this.wxGridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.wxGridView1_CustomUnboundColumnData);
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // ReceiveExternalItemsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wxGrid1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "ReceiveExternalItemsControl";
            this.Size = new System.Drawing.Size(749, 549);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalRequestbindingSource)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

		/// <summary>
		/// Set only by the Show All button. When false, GetExternalOrderList applies the status and
		/// approval filter.
		/// </summary>
		private bool _bShowAll;
		private System.ComponentModel.IContainer components;
		private BarManager barManager1;

		private WxGrid wxGrid1;
		private WxGridView wxGridView1;
		private Bar bar1;
		private Bar bar2;
		private Bar bar4;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarLargeButtonItem barLargeButtonShowAll;
		private BarLargeButtonItem barLargeButtonProcess;
		private BindingSource externalRequestbindingSource;
		private BarLargeButtonItem barLargeButtonProperties;
		private RepositoryItemSpinEdit repositoryItemSpinEdit1;
	}
}
