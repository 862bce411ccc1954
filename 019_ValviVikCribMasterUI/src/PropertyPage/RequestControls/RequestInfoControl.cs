/*
 * Binds one Request and its detail lines to an editing panel. UpdateBindingSource takes the
 * Request from the supplied BindingSource, points requestBindingSource at it, binds the latest
 * request-level remark and sets which editors are editable from the request's CanEdit and
 * CanResearch flags and the current user's permissions. PrebindControls fills the lookup data
 * sources and wires the grid events. Toolbar handlers then work on Current.RequestDetailList: add,
 * delete, reorder, multi-select through a "Selected" column, bulk status change, split, release
 * and search of earlier requests. Actions that open another page (edit a detail, split) first save
 * a dirty request through the parent PropertyPageControl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using static ValviVik.CribMaster.BOL.WxUser.SecurityManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.PropertyPage;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Util;
using Csla.Core;
using Csla.WORMapper;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ValviVik.CribMaster.UI.PropertyPage.RequestControls;
using ExceptionHelper = ValviVik.CribMaster.UI.Util.ExceptionHelper;
using SecurityManager = ValviVik.CribMaster.BOL.WxUser.SecurityManager;

namespace ValviVik.CribMaster.UI.PropertyPage.RequestControls
{
    /// <summary>
    /// Shared control between base request and detail
    /// </summary>
    public partial class RequestInfoControl : DelayedBindingControl
    {
        #region Constructor

        /// <summary>
        /// Builds the designer layout. Per-request editability is applied later, in
        /// CheckControlEnabledStates, once a Request is bound.
        /// </summary>
        public RequestInfoControl()
        {
            InitializeComponent();
            if (SecurityManager.Global.CurrentUserHasAccessTo("Purchasing:Research Requests"))
            {
                if (SecurityManager.Global.CurrentUserHasAccessTo("Purchasing:Approve Requests"))
                { }
            }
        }

        #endregion

        #region Private Members
        /// <summary>
        /// Grid column bound to RequestDetail.Selected. PrepareCheckColumn creates it lazily and
        /// then reuses it, and barItemToggleSelect_ItemClick reads its Visible flag to decide
        /// whether multi-select is on.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn _checkColumn = null;
        /// <summary>
        /// Set only by UpdateBindingSource. Every handler that reads Current or _request assumes a
        /// Request has already been bound.
        /// </summary>
        private Request _request = null;
        private ReadOnlyControlCollection _controls = null;
        /// <summary>
        /// The single RequestDetail whose PropertyChanged is subscribed. HookRequestDetail and
        /// UnhookRequestDetail keep at most one subscription live at a time.
        /// </summary>
        private RequestDetail _hookedRequestDetail = null;
        /// <summary>
        /// Placeholder remark that is bound when the request has no visible remark. It is compared
        /// by reference throughout, so it must stay one instance per control.
        /// </summary>
        private RequestRemarkHistory _nullRemark = null;
        /// <summary>
        /// Makes the grid column clean-up in lazyChildrenGridControl1_OnListLoaded run on the first
        /// list load only.
        /// </summary>
        bool _firstLoad = true;

        #endregion

        #region Properties

        private Request Current
        {
            get { return _request; }
        }

        /// <summary>
        /// Created on first use, so controls that never bind a request never allocate the
        /// collection.
        /// </summary>
        private ReadOnlyControlCollection ROControls
        {
            get
            {
                if (_controls == null)
                {
                    _controls = new ReadOnlyControlCollection();
                }
                return _controls;
            }
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Detaches from the hooked detail so it holds no handler pointing at this control once the
        /// window is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            UnhookRequestDetail();
            base.OnHandleDestroyed(e);
        }

        #region OnDetailPropertyChanged

        /// <summary>
        /// Unhooks any earlier detail first, so repeated calls never stack handlers. Passing null
        /// just clears the hook.
        /// </summary>
        void HookRequestDetail(RequestDetail p)
        {
            UnhookRequestDetail();
            if (p != null)
            {
                p.PropertyChanged += _hookedRequestDetail_PropertyChanged;
                _hookedRequestDetail = p;
            }
        }
        void UnhookRequestDetail()
        {
            if (_hookedRequestDetail != null)
            {
                _hookedRequestDetail.PropertyChanged -= _hookedRequestDetail_PropertyChanged;
                _hookedRequestDetail = null;
            }
        }
        void _hookedRequestDetail_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        void OnAltVendorNoChanged()
        {
        }

        void VendorOrItemChanged()
        {
        }

        #endregion

        protected override void PrebindControls()
        {
            // A double click on a detail row opens that detail's own property page through
            // EditCurrentDetail.
            lazyChildrenGridControl1.GridControl.MainGridView.DoubleClick += new EventHandler(MainGridView_DoubleClick);
            #region set the data source for the repository items

            reqStatusNoLookUpEdit.Properties.DataSource = RequestStatusList.GetList();
            repositoryItemLookUpEdit1.DataSource = RequestDetailStatusList.GetList();

            RepositoryItemGridLookUpEdit cribs = ColumnEditHelper.GetTableLookupEditor(typeof(ValviVik.CribMaster.Data.Crib), "Crib", true);
            // Assign copies the template editor's settings onto this editor. The AutoComplete and
            // DataSource lines that follow must come after it so that their values are the ones
            // left in effect.
            returnToCribLookUpEdit.Properties.Assign(cribs);
            returnToCribLookUpEdit.Properties.AutoComplete = true;
            returnToCribLookUpEdit.Properties.DataSource = ValviVik.CribMaster.Data.Crib.GetAllCachedCribs(true);

            #endregion

            #region set the lazy loaded lists
            lazyChildrenGridControl1.OnListLoaded += lazyChildrenGridControl1_OnListLoaded;
            #endregion

            #region if the user doesn't have access to Research Requests, disable the change status capability
            // The DesignMode test keeps the security lookup from running inside the designer.
            if (!DesignMode && !SecurityManager.Global.CurrentUserHasAccessTo("Purchasing:Research Requests"))
            {
                DisableResearch();
            }
            #endregion

            reqRemDateDateEdit.Properties.NullDate = DateTime.MinValue; //suppress abort when metadata doesn't contain ReqRemDateDateEdit.

            // The cast assumes the lazy grid always creates a WxGridView; any other view type
            // throws InvalidCastException here.
            WxGridView mainGridView = (WxGridView)lazyChildrenGridControl1.GridControl.MainGridView;
            mainGridView.EnableInactiveRecordDisplay(true);
            // RowCellReadOnly decides read-only state per cell. The ShowingEditor handler on the
            // next line consults that decision, so a read-only cell never opens an editor.
            mainGridView.RowCellReadOnly += MainGridView_RowCellReadOnly;
            mainGridView.ShowingEditor += (s, args) => mainGridView.HandleShowingEditorForReadOnlyCells(s, args);
        }

        /// <summary>
        /// Disables the ability to respond to research requests by removing access to that functionality.
        /// </summary>
        private void DisableResearch()
        {
            // Visibility Never removes these items from the bar. CheckControlEnabledStates and
            // EnableMultiSelect only toggle Enabled, so the items stay hidden whatever request is
            // bound.
            barItemStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barItemSplit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barItemRelease.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            layoutControlItemAllowChanges.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        void lazyChildrenGridControl1_OnListLoaded(object sender, EventArgs e)
        {
            if (_firstLoad)
            {
                _firstLoad = false;
                lazyChildrenGridControl1.GridControl.ForceInitialize();
                GridColumn col = lazyChildrenGridControl1.GridControl.MainGridView.Columns.ColumnByFieldName("Selected");
                if (col != null)
                {
                    lazyChildrenGridControl1.GridControl.MainGridView.Columns.Remove(col);
                }
                EnableMultiSelect(false);
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            Request request;
            // If src.Current is not a Request, nothing changes and the previously bound request
            // stays in place.
            if ((request = src.Current as Request) != null)
            {
                _request = request;
                this.requestBindingSource.DataSource = _request;
                BindRemarks();
                // Shows the original-request field only for a request split from another one. For
                // example, ReqOriginalReqNo null becomes 0 and the field is hidden; 120 with ReqNo
                // 135 shows it; 135 with ReqNo 135 hides it.
                if (request.ReqOriginalReqNo.GetValueOrDefault(0) != 0 && request.ReqOriginalReqNo != request.ReqNo)
                {
                    layoutControlItem32.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
                else
                {
                    layoutControlItem32.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
                // Runs after the new request and its remark are bound, because the rules below
                // read _request.
                CheckControlEnabledStates();
            }
        }

        private void CheckControlEnabledStates()
        {
            bool canResearch = _request.CanResearch;
            bool canEdit = _request.CanEdit;
            ROControls.SetEditable(reqStatusNoLookUpEdit, canResearch);
            // The requestor can be changed only on an editable request that nobody is assigned to
            // yet, and only by the employee who created it.
            ROControls.SetEditable(reqRequestorIDPopupGridEdit, canEdit && string.IsNullOrEmpty(_request.ReqAssignedToID) && string.Equals(_request.ReqCreatedByID, EMPLOYEE.GetCurrentUserId()));
            // Researchers can always change the approver and researcher. Plain editors can change
            // them only while the request is still unrouted.
            ROControls.SetEditable(reqApproverIDPopupGridEdit, canResearch || (canEdit && _request.IsUnrouted));
            ROControls.SetEditable(reqResearcherIDPopupGridEdit, canResearch || (canEdit && _request.IsUnrouted));
            ROControls.SetEditable(reqRequiredDateDateEdit, canEdit);
            ROControls.SetEditable(returnToCribLookUpEdit, canEdit);
            ROControls.SetEditable(reqDeliverToTextEdit, canEdit);
            ROControls.SetEditable(reqRequiredDateDateEdit, canEdit);
            // The assignee can reassign the request even when canEdit is false.
            ROControls.SetEditable(reqAssignedToIDPopupGridEdit, canEdit || string.Equals(_request.ReqAssignedToID, EMPLOYEE.GetCurrentUserId()));

            // Index 1 is the second button the designer adds to each of these popup editors, the
            // Glyph "Route To" button. If the designer order changes, this index must change too.
            reqRequestorIDPopupGridEdit.Properties.Buttons[1].Enabled = canEdit;
            reqApproverIDPopupGridEdit.Properties.Buttons[1].Enabled = canEdit;
            reqResearcherIDPopupGridEdit.Properties.Buttons[1].Enabled = canEdit;

            userFieldsControl1.SetReadOnly(!canEdit);
            customFieldsPanel1.SetReadOnly(!canEdit);

            // When ReqCrib is null, approval permission is checked against crib 1.
            routeWithApprovalCheckEdit.Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Purchasing:Approve Requests", _request.ReqCrib.GetValueOrDefault(1));

            // Add, delete, reorder and search follow canEdit. Properties is not touched, so the
            // lines of a read-only request can still be opened.
            barItemDelete.Enabled = canEdit;
            barItemAdd.Enabled = canEdit;
            barItemMoveDown.Enabled = canEdit;
            barItemMoveUp.Enabled = canEdit;
            barItemSearchPrev.Enabled = canEdit;

            lazyChildrenGridControl1.SetReadOnly(!canEdit);
        }

        void MainGridView_DoubleClick(object sender, EventArgs e)
        {
            EditCurrentDetail();
        }

        void EditCurrentDetail()
        {
            // Closes the grid editor so that any value still being typed is committed before the
            // current row is read.
            lazyChildrenGridControl1.GridControl.MainGridView.CloseEditor();
            var currentDetail = lazyChildrenGridControl1.CurrentListObject as RequestDetail;
            if (currentDetail != null)
            {
                // A negative index means the grid row is not in Current's list, and nothing is
                // opened.
                int index = Current.RequestDetailList.IndexOf(currentDetail);
                if (index < 0)
                {
                    return;
                }
                // The detail page is opened by key, so unsaved request changes are saved first. If
                // the save fails, the method stops. If no parent page is found, the page opens
                // without saving.
                if (Current.IsDirty)
                {
                    var parentPropertysPageControl = ControlFactory.FindParentControl<PropertyPageControl>(this);
                    if (parentPropertysPageControl != null)
                    {
                        if (!parentPropertysPageControl.SaveCurrentObjectWithErrorDisplay())
                        {
                            return;
                        }
                        // Saving can replace the list's objects, so the detail is fetched again by
                        // its old position to get the saved instance and its ReqDetNo.
                        currentDetail = Current.RequestDetailList[index];
                    }
                }
                Dispatcher.ExecuteCommand("ChildListPropertyPageByKey", this, new ChildListPropertyPageViewByKeyCommand.CommandArgs(typeof(Request), Current.ReqNo, "RequestDetailList", typeof(RequestDetail), currentDetail.ReqDetNo));
            }
        }

        private void barItemAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Focus();
            lazyChildrenGridControl1.GridControl.MainGridView.AddNewObject(lazyChildrenGridControl1.GridBindingSource, true);
        }

        private void barItemProperties_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Focus();
            EditCurrentDetail();
        }

        private void barItemDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Focus();

            lazyChildrenGridControl1.GridControl.MainGridView.CloseEditor();
            // Toggle-mode checks take priority over grid selection; GetSelectedDetails explains
            // how.
            IList<RequestDetail> details = GetSelectedDetails();
            if (details.Count > 0)
            {
                if (details.Count == 1)
                {
                    RequestDetail detail = details[0];
                    if (detail != null)
                    {
                        bool bDelete = true;
                        // A new detail skips the key check and bDelete stays true. For a saved
                        // detail, bDelete holds CanDeleteKey. When that is false, the confirmation
                        // is skipped and the detail goes to DeleteChildObjectCommand instead.
                        if (detail.IsNew || (bDelete = WORMapperBusinessBase<RequestDetail>.CanDeleteKey(detail.ReqDetNo)))
                        {
                            if (DialogResult.Yes == WxMessageBox.Show(
                                "Press yes to remove request for {0} items '{1}' from request",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                detail.ReqDetQuantity, detail.ReqDetItemNumber))
                            {
                                Current.RequestDetailList.Remove(detail);
                            }
                        }
                        if (!bDelete)
                        {
                            Dispatcher.ExecuteCommand("DeleteChildObjectCommand", this, detail);
                        }
                    }
                }
                else
                {
                    // Null quantities count as 0. For example, lines with 2, null and 5 give a
                    // total of 7.
                    int qty = details.Sum(x => x.ReqDetQuantity.GetValueOrDefault(0));
                    if (DialogResult.Yes == WxMessageBox.Show(
                        "Press yes to remove {0} line items (total quantity {1}) from request",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        details.Count, qty))
                    {
                        foreach (var detail in details)
                        {
                            // All-or-nothing: if any saved detail fails the key check, only that
                            // first detail goes to DeleteChildObjectCommand and nothing is removed
                            // from the list.
                            if (!detail.IsNew && !WORMapperBusinessBase<RequestDetail>.CanDeleteKey(detail.ReqDetNo))
                            {
                                Dispatcher.ExecuteCommand("DeleteChildObjectCommand", this, detail);
                                return;
                            }
                        }
                        foreach (var detail in details)
                        {
                            Current.RequestDetailList.Remove(detail);
                        }
                    }
                }
            }
        }

        private IList<RequestDetail> GetSelectedDetails()
        {
            // In toggle mode, the checked lines are used when at least one is checked. With none
            // checked, the method falls back to the grid's row selection, which can be empty.
            if (barItemToggleSelect.Down)
            {
                List<RequestDetail> details = Current.RequestDetailList.Where(x => x.Selected).ToList();
                if (details.Count > 0)
                {
                    return details;
                }
            }
            var view = lazyChildrenGridControl1.GridControl.MainGridView;
            int[] selectedRows = view.GetSelectedRows();
            List<RequestDetail> selectedDetails = new List<RequestDetail>(selectedRows.Length);
            foreach (var rowHandle in selectedRows)
            {
                var detail = view.GetRow(rowHandle) as RequestDetail;
                if (detail != null)
                {
                    selectedDetails.Add(detail);
                }
            }
            return selectedDetails;
        }

        private void barItemMoveUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Focus();
            var detail = lazyChildrenGridControl1.CurrentListObject as RequestDetail;
            if (detail != null)
            {
                // Changes ReqDetSequence on the list, then re-sorts the grid by that field so the
                // row visibly moves.
                ResequenceHelper<RequestDetail>.MoveUp(Current.RequestDetailList, detail, 1);
                SortGridBySequence();
            }
        }

        void SortGridBySequence()
        {
            lazyChildrenGridControl1.GridControl.MainGridView.SortByField("ReqDetSequence", ColumnSortOrder.Ascending);
        }

        private void barItemMoveDown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Focus();
            var detail = lazyChildrenGridControl1.CurrentListObject as RequestDetail;
            if (detail != null)
            {
                ResequenceHelper<RequestDetail>.MoveDown(Current.RequestDetailList, detail, 1);
                SortGridBySequence();
            }
        }

        private void barItemToggleSelect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The decision follows the column's real visibility, not the button's Down state, so
            // the two cannot drift out of step.
            if (_checkColumn == null || !_checkColumn.Visible)
            {
                EnableMultiSelect(true);
            }
            else
            {
                EnableMultiSelect(false);
            }
        }

        private void EnableMultiSelect(bool bEnable)
        {
            if (!bEnable)
            {
                // If the column was never created, there is nothing to hide; the buttons below are
                // updated either way.
                if (_checkColumn != null)
                {
                    PrepareCheckColumn(false);
                }
            }
            else
            {
                PrepareCheckColumn(true);
            }

            barItemToggleSelect.Down = bEnable;
            barItemSelectAll.Enabled = bEnable;
            barItemClearAll.Enabled = bEnable;
            barItemSplit.Enabled = bEnable;
            // Select All, Clear All, Split and Status work on checked lines, so they are usable
            // only while the check column is shown.
            barItemStatus.Enabled = bEnable;
        }

        private void PrepareCheckColumn(bool bShow)
        {
            if (_checkColumn == null)
            {
                // Reuses an existing "Selected" column when there is one. Otherwise it inserts a
                // new one at position 0 with a nullable-bool check editor.
                _checkColumn = lazyChildrenGridControl1.GridControl.MainGridView.Columns.ColumnByFieldName("Selected");
                if (_checkColumn == null)
                {
                    _checkColumn = lazyChildrenGridControl1.GridControl.MainGridView.Columns.Insert(0);
                    _checkColumn.FieldName = "Selected";
                    _checkColumn.Caption = "Select";
                    _checkColumn.ColumnEdit = ColumnEditHelper.GetNullableBoolCheckEdit();
                    // The editor is added to the grid's RepositoryItems so the grid control owns
                    // it along with its other editors.
                    lazyChildrenGridControl1.GridControl.RepositoryItems.Add(_checkColumn.ColumnEdit);
                }
            }
            if (bShow)
            {
                _checkColumn.Visible = true;
                // Visible is set before VisibleIndex, so the column shows up in the first
                // position. Hiding does the reverse.
                _checkColumn.VisibleIndex = 0;
            }
            else
            {
                _checkColumn.VisibleIndex = -1;
                _checkColumn.Visible = false;
            }
        }

        private void barItemSplit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Focus();
            lazyChildrenGridControl1.GridControl.MainGridView.CloseEditor();
            int cnt;
            // With no lines checked, nothing happens. Checking every line is refused, because the
            // original request would be left empty. For example, with 5 lines and 2 checked, 2
            // move to the new request.
            if ((cnt = _request.RequestDetailList.Count(x => x.Selected)) > 0)
            {
                if (cnt == _request.RequestDetailList.Count)
                {
                    WxMessageBox.Show("Request cannot be split when all items are selected", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (DialogResult.Yes == WxMessageBox.Show(
                    "Press yes to split this request. {0} selected item(s) will be moved to a separate request.",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    cnt))
                {
                    var parentPropertysPageControl = ControlFactory.FindParentControl<PropertyPageControl>(this);
                    if (parentPropertysPageControl != null)
                    {
                        // A dirty request must save before SplitRequest runs; a failed save
                        // cancels the split. The new request then opens on its own page.
                        if (!_request.IsDirty || parentPropertysPageControl.SaveCurrentObjectWithErrorDisplay())
                        {
                            var newCopy = _request.SplitRequest();
                            var args = new PropertyPageViewByKeyCommand.CommandArgs(typeof(Request), newCopy.ReqNo);
                            Dispatcher.ExecuteCommand("PropertyPageByKey", this, args);
                        }
                    }
                }
            }
        }

        private void barItemClearAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            foreach (var detail in _request.RequestDetailList)
            {
                detail.Selected = false;
            }
        }

        private void barItemSelectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            foreach (var detail in _request.RequestDetailList)
            {
                detail.Selected = true;
            }
        }

        private void barItemStatus_EditValueChanged(object sender, EventArgs e)
        {
            // A byte value is copied to every checked line's ReqDetStatusNo. A null value puts
            // each checked line back to its original status, but only where that property is dirty
            // and the original is a byte. Any other value is ignored.
            if (barItemStatus.EditValue is byte)
            {
                byte status = (byte)barItemStatus.EditValue;
                foreach (var detail in _request.RequestDetailList)
                {
                    if (detail.Selected)
                    {
                        detail.ReqDetStatusNo = status;
                    }
                }
            }
            else if (barItemStatus.EditValue == null)
            {
                foreach (var detail in _request.RequestDetailList)
                {
                    object originalValue;
                    if (detail.Selected && detail.IsDirtyProperty("ReqDetStatusNo", out originalValue) && originalValue is byte)
                    {
                        detail.ReqDetStatusNo = (byte)originalValue;
                    }
                }
            }
        }
        private void repositoryItemLookUpEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                // Setting null runs barItemStatus_EditValueChanged through its null branch, which
                // undoes unsaved status changes on the checked lines.
                barItemStatus.EditValue = null;
            }
        }

        /// <summary>
        /// Created once per control and kept, so the reference comparisons in BindRemarks,
        /// AddRemark and clearRemarkButton_Click all see the same instance.
        /// </summary>
        private ValviVik.CribMaster.Data.RequestRemarkHistory NullRemark
        {
            get
            {
                if (_nullRemark == null)
                {
                    _nullRemark = ValviVik.CribMaster.Data.RequestRemarkHistory.GetNullEntry();
                }
                return _nullRemark;
            }
        }

        private void BindRemarks()
        {
            RequestRemarkHistory remark = null;
            // Only remarks at request level count, meaning ReqDetNo is null or 0. Researchers see
            // the latest one of these. Other users see the latest one that passes
            // CanViewIfPrivateRestricted, so private remarks are skipped.
            if (Current.CanResearch)
            {
                remark = _request.RequestRemarkHistoryList.LastOrDefault(x => x.ReqDetNo.GetValueOrDefault(0) == 0);
            }
            else
            {
                remark = Current.RequestRemarkHistoryList.LastOrDefault(x => x.ReqDetNo.GetValueOrDefault(0) == 0 && x.CanViewIfPrivateRestricted);
            }
            if (remark == null)
            {
                BindRemarks(NullRemark);
            }
            else
            {
                BindRemarks(remark);
            }
        }
        private void BindRemarks(RequestRemarkHistory remark)
        {
            requestRemarkHistoryBindingSource.DataSource = remark;
            // Only a real remark written by the current user can be edited, marked private or
            // cleared.
            bool bEmployeeOk = remark != NullRemark && EMPLOYEE.GetCurrentUserId() == remark.ReqRemEmployeeID;
            reqRemarkTextMemoEdit.Properties.ReadOnly = !bEmployeeOk;
            reqRemPrivateOptionCheckEdit.Enabled = bEmployeeOk;
            clearRemarkButton.Enabled = bEmployeeOk;
            // Add stays disabled while an unsaved new remark is bound, so only one new remark is
            // pending at a time.
            addRemarkButton.Enabled = Current.CanAddRemarks && (remark == NullRemark || !remark.IsNew);
        }

        private void addRemarkButton_Click(object sender, EventArgs e)
        {
            AddRemark();
        }

        private void AddRemark()
        {
            RequestRemarkHistory remark = this.requestRemarkHistoryBindingSource.DataSource as RequestRemarkHistory;
            // If a new remark is already bound, nothing happens and the user keeps editing it.
            if (remark == NullRemark || !remark.IsNew)
            {
                remark = _request.RequestRemarkHistoryList.AddNew();
                BindRemarks(remark);
            }
        }

        private void clearRemarkButton_Click(object sender, EventArgs e)
        {
            RequestRemarkHistory remark = this.requestRemarkHistoryBindingSource.DataSource as RequestRemarkHistory;
            if (remark != null && remark != NullRemark)
            {
                // Removes the bound remark from the list, saved or not, then rebinds the latest
                // remark still visible, or NullRemark if none is left.
                _request.RequestRemarkHistoryList.Remove(remark);
                BindRemarks();
            }
        }

        private void reqStatusNoLookUpEdit_Validated(object sender, EventArgs e)
        {
            // Setting this status opens the Remarks tab and starts a new remark, so the user can
            // record a note.
            if (Current.IsStatus(ValviVik.CribMaster.Data.Request.Status.CUSTOMER_NOT_AVAILABLE))
            {
                tabbedControlGroup1.SelectedTabPage = layoutControlGroupRemarks;
                AddRemark();
            }
        }

        private void reqOriginalReqNoButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the DropDown button opens the original request. The Ellipsis button is ignored
            // here.
            if (e.Button.Kind == ButtonPredefines.DropDown)
            {
                PropertyPageViewByKeyCommand.CommandArgs args = new PropertyPageViewByKeyCommand.CommandArgs(typeof(Request), Current.ReqOriginalReqNo);
                Dispatcher.ExecuteCommand("PropertyPageByKey", this, args);
            }
        }

        private void barItemRelease_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Focus();

            this.lazyChildrenGridControl1.GridControl.MainGridView.CloseEditor();
            PropertyPageControl parentPropertysPageControl = ControlFactory.FindParentControl<PropertyPageControl>(this);
            if (parentPropertysPageControl != null)
            {
                // Warnings and errors are shown and must pass both before the save and after it,
                // because saving can change the request's validation state.
                if (ExceptionHelper.ShowWarningsOrErrors(Current) && parentPropertysPageControl.SaveCurrentObject(true))
                {
                    if (ExceptionHelper.ShowWarningsOrErrors(Current))
                    {
                        string reason;
                        if (!Current.CanRelease(out reason, barItemToggleSelect.Down))
                        {
                            WxMessageBox.Show(reason, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // In toggle mode, the count is the checked lines; otherwise it is the
                        // lines whose CanRelease() is true. Only Yes releases; No and Cancel both
                        // leave the request as it is.
                        int count = Current.RequestDetailList.Count(x => barItemToggleSelect.Down ? x.Selected : x.CanRelease());
                        if (DialogResult.Yes == WxMessageBox.Show(
                            "Press Yes to confirm release of {0} line items for purchase",
                            MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question,
                            count))
                        {
                            Current.Release(barItemToggleSelect.Down);
                            // After Release, the object tracker and the page are refreshed so that
                            // they show the released state.
                            EditManager.RefreshObjectTracker(Current);
                            parentPropertysPageControl.RefreshCurrentPage();
                        }
                    }
                }
            }
        }

        private void returnToCribLookUpEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            int cribNo;
            // Shows "CribMember - Name", for example "3 - Main". If the value is not an integer or
            // the crib has no name, the default text is kept.
            if (e.Value != null && int.TryParse(e.Value.ToString(), out cribNo))
            {
                var crib = ValviVik.CribMaster.Data.Crib.GetCachedCrib(cribNo);
                if (crib != null && !string.IsNullOrEmpty(crib.Name))
                {
                    e.DisplayText = string.Format("{0} - {1}",
                        crib.CribMember, crib.Name);
                }
            }
        }

        /// <summary>
        /// Shared by the Route To buttons on the requestor, researcher and approver editors. It
        /// assigns the request to whichever employee ID that editor shows. Empty text is ignored.
        /// </summary>
        private void reqApproverIDPopupGridEdit_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Glyph)
            {
                DevExpress.XtraEditors.PopupContainerEdit pg = sender as DevExpress.XtraEditors.PopupContainerEdit;
                if (pg != null && !string.IsNullOrEmpty(pg.Text))
                {
                    Current.ReqAssignedToID = pg.Text;
                }
            }
        }

        private void barItemSearchPrev_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Focus();

            SQLFilterBuilder filter = new SQLFilterBuilder();
            // Only details from requests made by the current user are listed. The "REQDETNO DESC"
            // order passed below puts the newest first.
            filter.AppendFormat("EXISTS (SELECT * FROM REQUEST WHERE REQUEST.REQNO = REQUESTDETAIL.REQNO AND REQUEST.REQREQUESTORID={0})", EMPLOYEE.GetCurrentUserId());
            var list = ObjectListFactory.GetLookupList(typeof(RequestDetail), filter, "REQDETNO DESC");
            GenericLookupForm lookupForm = new GenericLookupForm()
            {
                LabelText = "Select previously requested item from the list below to add to current request:",
                Text = "Previous Request Search",
                DataSource = list
            };
            using (lookupForm)
            {
                if (lookupForm.ShowDialog() == DialogResult.OK)
                {
                    var prevRequest = lookupForm.SelectedRow as RequestDetail;
                    if (prevRequest != null)
                    {
                        // The chosen line is copied into a new detail rather than moved, so the
                        // earlier request is left unchanged.
                        var newDetail = RequestDetail.Create(prevRequest);
                        Current.RequestDetailList.Add(newDetail);
                        int rowHandle = lazyChildrenGridControl1.GridControl.MainGridView.FindRowHandleByRowObject(newDetail);
                        // Int32.MinValue is the grid's invalid row handle. If the new row cannot
                        // be found, focus stays where it was.
                        if (rowHandle != Int32.MinValue)
                        {
                            lazyChildrenGridControl1.GridControl.MainGridView.FocusedRowHandle = rowHandle;
                        }
                    }
                }
            }
        }

        private void MainGridView_RowCellReadOnly(object sender, WxGridView.RowCellReadOnlyEventArgs e)
        {
            WxGridView mainGridView = sender as WxGridView;
            // Nothing changes when the view is not editable or for the auto-filter row. Only the
            // ReqDetReceiveQty column is handled below.
            if (mainGridView != null && mainGridView.OptionsBehavior.Editable && e.RowHandle != DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
            {
                if (string.Equals(e.Column.FieldName, "ReqDetReceiveQty", StringComparison.OrdinalIgnoreCase))
                {
                    if (e.RowHandle == DevExpress.XtraGrid.GridControl.NewItemRowHandle)
                    {
                        // The new-item row cannot take a received quantity.
                        e.ReadOnly = true;
                    }
                    else
                    {
                        var requestDetail = mainGridView.GetRow(e.RowHandle) as RequestDetail;
                        if (requestDetail != null)
                        {
                            // Read-only when the order type is null or 0, or when the user lacks
                            // receive permission on the request's crib. A null ReqCrib falls back
                            // to the current crib.
                            e.ReadOnly = requestDetail.ReqDetOrderType.GetValueOrDefault(0) == 0 ||
                                !SecurityManager.Global.CurrentUserHasAccessTo("Purchasing:Receive Inventory", Current.ReqCrib.GetValueOrDefault(ValviVik.CribMaster.Data.Crib.CurrentCribNo));
                        }
                    }
                }
            }
        }

        private void returnToCribLookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                returnToCribLookUpEdit.EditValue = null;
            }
        }

        private void reqResearcherIDPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
            // The filter is stored so that OnGetForceReload can later tell whether the crib change
            // calls for a new employee list.
            _researcherFilter = EMPLOYEE.GetPermissionFilter("Purchasing:Research Requests", Current.ReqCrib);
            args.DataSource = ObjectListFactory.GetLookupList(typeof(EMPLOYEE), _researcherFilter);
        }

        /// <summary>
        /// The last filter used to load each popup's employee list, compared on every reload check.
        /// </summary>
        private SQLFilterBuilder _researcherFilter = null;
        private SQLFilterBuilder _approverFilter = null;

        private void reqResearcherIDPopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args)
        {
            SQLFilterBuilder permissionFilter = EMPLOYEE.GetPermissionFilter("Purchasing:Research Requests", Current.ReqCrib);
            // Reloads only when the crib now gives a different filter. For example, if ReqCrib
            // changes from 2 to 5 and the new filter is not Equal to the stored one, Result is
            // true.
            args.Result = !permissionFilter.Equals(_researcherFilter);
        }

        private void reqApproverIDPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
            _approverFilter = EMPLOYEE.GetPermissionFilter("Purchasing:Approve Requests", Current.ReqCrib);
            args.DataSource = ObjectListFactory.GetLookupList(typeof(EMPLOYEE), _approverFilter);
        }

        private void reqApproverIDPopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args)
        {
            SQLFilterBuilder permissionFilter = EMPLOYEE.GetPermissionFilter("Purchasing:Approve Requests", Current.ReqCrib);
            // Same test as for the researcher popup, using the approval permission and
            // _approverFilter.
            args.Result = !permissionFilter.Equals(_approverFilter);
        }

        #endregion
    }
}
