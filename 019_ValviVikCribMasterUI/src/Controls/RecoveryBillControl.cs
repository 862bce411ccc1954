/*
 * Edits one recovery bill in a WinForms control built on DevExpress: a header of fields bound to
 * recoveryBillBindingSource, and a grid of the bill's RecoveryBillDetail rows with a toolbar to
 * add, edit, remove and update them. The grid picks an editor for each cell as it is opened: rows
 * whose RecBillTransNo is null or 0 get item, crib-bin or quantity editors, and other rows get one
 * shared read-only editor. The item and crib-bin lists are filtered by the current bill's site,
 * and the crib-bin list also by the row's item number. The control listens to PropertyChanged on
 * one detail row at a time, so that a change of item or bin on that row updates the row's related
 * data. User rights for Edit, Approve and Close decide which header fields, grid cells and buttons
 * can be used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ServiceModel;

using Csla;
using Csla.Core;
using Csla.WORMapper;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.UI.Util;
using WxUser = ValviVik.CribMaster.BOL.WxUser;
using NameValueLists = ValviVik.CribMaster.Data.NameValueLists;

namespace ValviVik.CribMaster.UI.Controls
{
	/// <summary>
	/// The editors for grid cells are created on first use, added once to the grid's
	/// RepositoryItems, and then shared by every row.
	/// </summary>
	public class RecoveryBillControl : DelayedBindingControl
	{
        /// <summary>
        /// The only detail row whose PropertyChanged is subscribed. HookRecoveryBillDetail replaces
        /// it and UnhookRecoveryBillDetail clears it, so at most one row is watched at a time.
        /// </summary>
        private RecoveryBillDetail _hookedRecoveryBillDetail;

        private RepositoryItemPopupContainerEdit _cribBinLookup;
        private RepositoryItemPopupContainerEdit _itemLookup;
        private RepositoryItemTextEdit _readOnlyEditor;
        private RepositoryItemSpinEdit _spinEditor;
        /// <summary>
        /// The GetData handler now attached to the crib-bin popup. It is kept so that it can be
        /// removed before a handler for another row is attached.
        /// </summary>
        private GetDataEventHandler _cribBinDataEventHandler;
        /// <summary>
        /// The item number that the last crib-bin query was filtered by. It starts as null and is
        /// compared with the edited row's item number to decide whether the bin list must be
        /// reloaded.
        /// </summary>
        private string _lastItemNumberForCribBin;

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraBars.BarButtonItem addItemButton;
        private DevExpress.XtraBars.BarButtonItem editItemButton;
        private DevExpress.XtraBars.BarButtonItem removeItemButton;
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;

        private System.Windows.Forms.BindingSource recoveryBillBindingSource;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;

        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        private DevExpress.XtraEditors.TextEdit recBillNumberTextEdit;
		private DevExpress.XtraEditors.TextEdit recBillSiteIDTextEdit;
		private DevExpress.XtraEditors.TextEdit recBillStatusDateTextEdit;
		private DevExpress.XtraEditors.TextEdit recCreateDateTextEdit;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit recCreatedByIDPopupGridEdit;
		private DevExpress.XtraEditors.TextEdit recCustApproveDateTextEdit;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit recCustApprovedByIDPopupGridEdit;
		private DevExpress.XtraEditors.DateEdit recEndDateTextEdit;
		private DevExpress.XtraEditors.TextEdit recInvoiceDateTextEdit;
        private DevExpress.XtraEditors.TextEdit recoveryBillNoTextEdit;
        private DevExpress.XtraEditors.DateEdit recStartDateTextEdit;
		private ValviVik.CribMaster.UI.Controls.PopupGridEdit recInvoicedByIDPopupGridEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem44;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem48;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem50;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem54;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem56;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem58;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem60;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem64;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraEditors.TextEdit vendorNameTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraEditors.LookUpEdit recBillStatusNoTextEdit;
		private DevExpress.XtraEditors.MemoEdit recBillCommentsMemoEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraEditors.TextEdit createdByDescriptionTextEdit;
		private DevExpress.XtraEditors.TextEdit customerApprovedByDescriptionTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem38;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem39;
		private DevExpress.XtraEditors.TextEdit supplierApprovedByDescriptionTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem40;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private LazyChildrenGridControl recoveryItemsGridControl;
        private PopupGridEdit recBillVendorNumberPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private BarButtonItem barItemUpdate;

		public RecoveryBillControl()
		{
		    this.InitializeComponent();
            
            this.recoveryItemsGridControl.ListProperty = "RecoveryBillDetailList"; // makes the items grid follow the selected recovery bill
		}
		
		/// <summary>
		/// The "as" cast gives null when the binding source has no current item or holds another
		/// type.
		/// </summary>
		private RecoveryBill CurrentRecoveryBill
		{
		    get	{ return this.recoveryBillBindingSource.Current as RecoveryBill; }
		}
		
		private WxGridView RecoveryBillDetailView
		{
		    get	{ return this.recoveryItemsGridControl.GridControl.MainGridView as WxGridView; }
		}
		
		/// <summary>
		/// Sets up the status list, the grid options and the grid events, then applies the user's
		/// rights once the grid view is configured.
		/// </summary>
		protected override void PrebindControls()
		{
			// set any static list bindings
			this.recBillStatusNoTextEdit.Properties.DataSource = WORMapperNameValueListBase<int, string, SystemValue, NameValueLists.RecoveryBillStatusList>.GetList();
			
			// configure the grid control
			WxGridView detailView = this.RecoveryBillDetailView;
			detailView.OptionsView.ShowGroupPanel = false;
			
			// grid event hooks
            detailView.OnSetColumnEdits += this.MainGridView_OnSetColumnEdits;
			
			// Multi-select lets Remove delete several rows in one action, and every change of
			// selection updates the toolbar buttons.
			detailView.OptionsSelection.MultiSelect = true;
			detailView.SelectionChanged += this.detailView_SelectionChanged;

			this.CheckPermissions();
			
			this.RecoveryBillDetailView.CustomRowCellEditForEditing += RecoveryBillDetailView_CustomRowCellEditForEditing;
			this.RecoveryBillDetailView.InitNewRow += RecoveryBillDetailView_InitNewRow;
        }
		
		/// <summary>
		/// Watches a new row as soon as the grid creates it, so an item or bin chosen on that row
		/// is handled at once.
		/// </summary>
		void RecoveryBillDetailView_InitNewRow(object sender, InitNewRowEventArgs e)
		{
            RecoveryBillDetail rbd = this.RecoveryBillDetailView.GetRow(e.RowHandle) as RecoveryBillDetail;
			HookRecoveryBillDetail(rbd);
		}

		/// <summary>
		/// Approver fields need both Edit and Approve, and invoice and status fields need both Edit
		/// and Close. For example, a user with Edit and Approve but no Close can set Approved By
		/// and its date, while Invoiced By, Invoice Date, Status and Status Date stay read-only.
		/// </summary>
		private void CheckPermissions()
		{
            bool canEdit = WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Recovery Bill:Edit");
            bool canApprove = WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Recovery Bill:Approve");
            bool canClose = WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Recovery Bill:Close");
            this.IsReadOnly = !canEdit;

            //these fields can only be edited by users with Edit right.
            this.recCreatedByIDPopupGridEdit.Properties.ReadOnly = !canEdit;

            //these fields can only be edited by users with Approve right.
            this.recCustApprovedByIDPopupGridEdit.Properties.ReadOnly = !canEdit || !canApprove;
            // The approve date is locked or unlocked together with the approved-by editor, so the
            // two always match.
            this.recCustApproveDateTextEdit.Properties.ReadOnly = this.recCustApprovedByIDPopupGridEdit.Properties.ReadOnly;
            
			//these fields can only be edited by users with Edit/Close rights.
			this.recInvoicedByIDPopupGridEdit.Properties.ReadOnly = !(canEdit && canClose);
			this.recInvoiceDateTextEdit.Properties.ReadOnly = !(canEdit && canClose);
			this.recBillStatusNoTextEdit.Properties.ReadOnly = !(canEdit && canClose);
            this.recBillStatusDateTextEdit.Properties.ReadOnly = !(canEdit && canClose);

			// The Edit right alone controls whether grid cells can be edited and whether Add and
			// Remove are enabled.
			this.RecoveryBillDetailView.OptionsBehavior.Editable = canEdit;
			this.addItemButton.Enabled = canEdit;
			this.removeItemButton.Enabled = canEdit;
		}
		
		private void detailView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
            this.CheckToolBarState();
		}

        /// <summary>
        /// Add depends only on IsReadOnly, while Edit and Remove also need at least one selected
        /// row. For example, with 0 rows selected both are disabled, even for a user with the Edit
        /// right.
        /// </summary>
        private void CheckToolBarState()
        {
			WxGridView view = this.RecoveryBillDetailView;
			RecoveryBill recoveryBill = this.CurrentRecoveryBill;
            int rowsCount = view.SelectedRowsCount;
            this.addItemButton.Enabled = !IsReadOnly;
			this.removeItemButton.Enabled = !IsReadOnly && rowsCount > 0;
			this.editItemButton.Enabled = !IsReadOnly && rowsCount > 0;
        }
		
        /// <summary>
        /// Shows the outer source's current object here. The item and crib-bin popups read
        /// CurrentRecoveryBill.RecBillSiteID when they load, so they are reloaded to pick up the
        /// new bill's site.
        /// </summary>
        protected override void UpdateBindingSource(System.Windows.Forms.BindingSource src)
        {
			this.recoveryBillBindingSource.DataSource = src.Current;
			
			// force the item and crib bin popups to reload since the site may have changed
			if (_itemLookup != null)
				(_itemLookup.PopupControl as PopupGrid).ForceReload();
			if (_cribBinLookup != null)
				(_cribBinLookup.PopupControl as PopupGrid).ForceReload();
		}
		
		/// <summary>
		/// Removes the event subscription on the watched row, so the row no longer calls back into
		/// a control whose handle is gone.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
		    this.UnhookRecoveryBillDetail();
		    base.OnHandleDestroyed(e);
		}
		
		/// <summary>
		/// Does nothing when the row is already watched. Otherwise it stops watching the old row
		/// first, and a null row just leaves no row watched.
		/// </summary>
		private void HookRecoveryBillDetail(RecoveryBillDetail rbd)
		{
			if (rbd != this._hookedRecoveryBillDetail)
			{
				this.UnhookRecoveryBillDetail();
				if (rbd != null)
				{
					rbd.PropertyChanged += this._hookedRecoveryBillDetail_PropertyChanged;
					this._hookedRecoveryBillDetail = rbd;
				}
			}
		}
		
		private void UnhookRecoveryBillDetail()
		{
			if (this._hookedRecoveryBillDetail != null)
			{
				this._hookedRecoveryBillDetail.PropertyChanged -= this._hookedRecoveryBillDetail_PropertyChanged;
				this._hookedRecoveryBillDetail = null;
			}
		}
		
		/// <summary>
		/// Property names are compared ignoring case, and changes to other properties are ignored.
		/// </summary>
		private void _hookedRecoveryBillDetail_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		    if ("RecBillItemNumber".Equals(e.PropertyName, StringComparison.OrdinalIgnoreCase))
		    	OnItemChanged(sender as RecoveryBillDetail);
		    else if ("RecBillCribBin".Equals(e.PropertyName, StringComparison.OrdinalIgnoreCase))
		    	OnCribBinChanged(sender as RecoveryBillDetail);
		}
		
		private void OnItemChanged(RecoveryBillDetail rbd)
		{
			rbd.SyncItemData();
		}
		
		/// <summary>
		/// Makes the row's item number match the chosen bin's item, or clears the item when no bin
		/// is set, and only then syncs the bin data.
		/// </summary>
		private void OnCribBinChanged(RecoveryBillDetail rbd)
		{
			if (rbd.BinObject != null)
			{
				// string.Equals here is ordinal and case-sensitive. The assignment is skipped when
				// the values are already equal.
				if (!string.Equals(rbd.BinObject.Item, rbd.RecBillItemNumber))
				{
					rbd.RecBillItemNumber = rbd.BinObject.Item;
				}
			}
			else
				rbd.RecBillItemNumber = null;
			
			rbd.SyncCribBinData();
		}

		/// <summary>
		/// Chooses the editor for the cell being opened, by column name, ignoring case. Cells in
		/// rows with a non-zero RecBillTransNo get the shared read-only editor, and other rows get
		/// a lookup or spin editor and are watched for changes.
		/// </summary>
		private void RecoveryBillDetailView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
		{
		    if (e.Column.FieldName.Equals("RecBillCribBin", StringComparison.OrdinalIgnoreCase))
		    {
		    	RecoveryBillDetail rbd = this.RecoveryBillDetailView.GetRow(e.RowHandle) as RecoveryBillDetail;
		    	this.HookRecoveryBillDetail(rbd);

				if (rbd == null || rbd.RecBillTransNo.GetValueOrDefault(0) == 0)
				{
					this.CreateCribBinLookup();
					// A null row counts as an empty item number. For example, if the last query
					// used item "A" and this row has "B", the popup's handler is replaced and the
					// list reloads. A second row with "A" reuses the list already loaded.
					if ((rbd == null ? string.Empty : rbd.RecBillItemNumber) != _lastItemNumberForCribBin)
					{
						PopupGrid popup = _cribBinLookup.PopupControl as PopupGrid;
						// The old handler is removed first, so a reload runs only the query for
						// the row now being edited.
						if (_cribBinDataEventHandler != null)
							popup.GetDataEvent -= _cribBinDataEventHandler;
						
						// The lambda captures this row, so the query filters by the row that
						// opened the editor, not by whichever row is focused later.
						_cribBinDataEventHandler = (object s, GetDataEventArgs args) => cribBinPopupGridEdit_DoGetData(args, rbd);
						
						popup.GetDataEvent += _cribBinDataEventHandler;
						popup.ForceReload();
					}
					e.RepositoryItem = _cribBinLookup;
				}
				else
				{
					e.RepositoryItem = this.GetReadOnlyEditor();
				}
		    }
		    else if (e.Column.FieldName.Equals("RecBillItemNumber", StringComparison.OrdinalIgnoreCase))
		    {
		    	RecoveryBillDetail rbd = this.RecoveryBillDetailView.GetRow(e.RowHandle) as RecoveryBillDetail;
				if (rbd == null || rbd.RecBillTransNo.GetValueOrDefault(0) == 0)
				{
			    	this.HookRecoveryBillDetail(rbd);
		    		e.RepositoryItem = this.CreateItemLookup();
				}
				else
				{
                    this.UnhookRecoveryBillDetail();
		    		e.RepositoryItem = this.GetReadOnlyEditor();
				}
		    }
		    else if (e.Column.FieldName.Equals("RecoveryQuantity", StringComparison.OrdinalIgnoreCase))
		    {
		    	RecoveryBillDetail rbd = this.RecoveryBillDetailView.GetRow(e.RowHandle) as RecoveryBillDetail;
				if (rbd == null || rbd.RecBillTransNo.GetValueOrDefault(0) == 0)
				{
	                this.HookRecoveryBillDetail(rbd);

                    // The shared spin editor gets a new MaxValue each time it is handed out, so
                    // the limit belongs to the row being edited. For example, an
                    // EffectiveConsignedQuantity of 12 caps the entry at 12, and a null quantity
                    // gives 0 through GetValueOrDefault.
                    RepositoryItemSpinEdit spinEditor = this.GetSpinEditor();

                    if (rbd != null)
                        spinEditor.MaxValue = (decimal)rbd.EffectiveConsignedQuantity.GetValueOrDefault();

		    		e.RepositoryItem = spinEditor;
				}
				else
				{
                    this.UnhookRecoveryBillDetail();
		    		e.RepositoryItem = this.GetReadOnlyEditor();
				}
		    }
		}
		
		private void MainGridView_OnSetColumnEdits(object sender, WxGridView.WxGridViewEventArgs e)
		{
		}
		
		/// <summary>
		/// Created on the first call, registered in the grid's RepositoryItems only then, and
		/// shared by every locked cell.
		/// </summary>
		private RepositoryItemTextEdit GetReadOnlyEditor()
		{
			if (_readOnlyEditor == null)
			{
				_readOnlyEditor = new RepositoryItemTextEdit();
				_readOnlyEditor.ReadOnly = true;
				this.recoveryItemsGridControl.GridControl.RepositoryItems.Add(this._readOnlyEditor);
			}
			
			return _readOnlyEditor;
		}
		
        /// <summary>
        /// Created and registered once. It sets no limits itself, because
        /// CustomRowCellEditForEditing sets MaxValue for each row.
        /// </summary>
        private RepositoryItemSpinEdit GetSpinEditor()
        {
            if (_spinEditor == null)
            {
                _spinEditor = new RepositoryItemSpinEdit();
                this.recoveryItemsGridControl.GridControl.RepositoryItems.Add(this._spinEditor);
            }

            return _spinEditor;
        }
		
		/// <summary>
		/// Only creates and registers the popup. Its data handler depends on the row being edited,
		/// so CustomRowCellEditForEditing attaches it.
		/// </summary>
		private void CreateCribBinLookup()
		{
			if (_cribBinLookup == null)
			{
				_cribBinLookup = PopupGrid.CreateRepositoryItem();
                PopupGridEdit.SetDefaultPopupMinSize(this, _cribBinLookup);

				this.recoveryItemsGridControl.GridControl.RepositoryItems.Add(_cribBinLookup);
			}
		}
		
		/// <summary>
		/// The GetData handler is attached only when the popup is created. It reads
		/// CurrentRecoveryBill each time the list loads, so the item filter always uses the site of
		/// the bill current at that moment.
		/// </summary>
		private RepositoryItemTextEdit CreateItemLookup()
		{
			if (_itemLookup == null)
			{
                _itemLookup = PopupGrid.CreateRepositoryItem();
                PopupGridEdit.SetDefaultPopupMinSize(this, _itemLookup);

				(_itemLookup.PopupControl as PopupGrid).GetDataEvent += (object sender, GetDataEventArgs args) =>
					args.DataSource = ObjectListFactory.GetLookupList(typeof(INVENTRY), RecoveryBillGenerator.GetSiteManagedItemFilter(CurrentRecoveryBill.RecBillSiteID));
                
				this.recoveryItemsGridControl.GridControl.RepositoryItems.Add(_itemLookup);
			}
			
			return _itemLookup;
		}
		
		/// <summary>
		/// Starts from the site's bin filter and, when the row has an item number, adds an ITEM
		/// condition for it. A null row leaves _lastItemNumberForCribBin unchanged and gets every
		/// bin of the site.
		/// </summary>
		private void cribBinPopupGridEdit_DoGetData(GetDataEventArgs args, RecoveryBillDetail orderData)
		{
			SQLFilterBuilder filter = RecoveryBillGenerator.GetSiteManagedBinFilter(CurrentRecoveryBill.RecBillSiteID);

			if (orderData != null)
			{
				if (!string.IsNullOrEmpty(orderData.RecBillItemNumber))
					filter.AppendFormat("AND ITEM={0}", orderData.RecBillItemNumber);
				
                //Keep track of what item generated this query.  If it changes and we need to
                //re-create, we'll know whether or not to do it.
                _lastItemNumberForCribBin = orderData.RecBillItemNumber;
            }

			args.DataSource = ObjectListFactory.GetLookupList(typeof(STATION), filter);
		}
		
		#region Event handlers ...

		/// <summary>
		/// Focuses the grid before adding a row. The new row is then watched through the InitNewRow
		/// handler.
		/// </summary>
		private void addItemButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.RecoveryBillDetailView.Focus();
			this.RecoveryBillDetailView.AddNewObject(true);
		}
		
		/// <summary>
		/// Asks for confirmation first. All selected rows are collected before any is removed,
		/// because row handles change as the bill's detail list shrinks.
		/// </summary>
		private void removeItemButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.RecoveryBillDetailView.Focus();
		    if (WxMessageBox.Show(ValviVik.CribMaster.BOL.Properties.Resources.IDS_DELETEPOITEM, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
                WxGridView detailView = this.RecoveryBillDetailView;
                int[] selectedRows = detailView.GetSelectedRows();
                if (selectedRows.Length > 0)
				{
				    List<RecoveryBillDetail> selectedItems = new List<RecoveryBillDetail>(selectedRows.Length);
					
                    foreach (int i in detailView.GetSelectedRows())
					{
                        RecoveryBillDetail item = detailView.GetRow(i) as RecoveryBillDetail;
                        selectedItems.Add(item);
					}
					
                    foreach (RecoveryBillDetail item in selectedItems)
					{
                        this.CurrentRecoveryBill.RecoveryBillDetailList.Remove(item);
					}
				}
			}
		}

		/// <summary>
		/// Opens the editor on the focused cell, which goes through the editor selection in
		/// CustomRowCellEditForEditing.
		/// </summary>
		private void editItemButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.RecoveryBillDetailView.Focus();
		    this.RecoveryBillDetailView.ShowEditor();
		}

		/// <summary>
		/// Moves focus to the control before calling AdjustForRecentChanges, so any open cell
		/// editor in the grid loses focus first.
		/// </summary>
		private void barItemUpdate_ItemClick(object sender, ItemClickEventArgs e)
	    {
	        this.Focus();
	        this.CurrentRecoveryBill.AdjustForRecentChanges();
	    }

	    #endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.addItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.editItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.removeItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.barItemUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl2 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.recBillVendorNumberPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.recoveryBillBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.recBillCommentsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.vendorNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.recBillNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.recBillSiteIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.recBillStatusDateTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.recCreateDateTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.recCustApproveDateTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.recCreatedByIDPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.recCustApprovedByIDPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.recEndDateTextEdit = new DevExpress.XtraEditors.DateEdit();
            this.recInvoiceDateTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.recoveryBillNoTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.recStartDateTextEdit = new DevExpress.XtraEditors.DateEdit();
            this.recInvoicedByIDPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.supplierApprovedByDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.createdByDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.customerApprovedByDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.recoveryItemsGridControl = new ValviVik.CribMaster.UI.Controls.LazyChildrenGridControl();
            this.recBillStatusNoTextEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem39 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem38 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem40 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem58 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem36 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem44 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem50 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem48 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem64 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem56 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem60 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem54 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem34 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recBillVendorNumberPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recBillVendorNumberPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recoveryBillBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recBillCommentsMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recBillNumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recBillSiteIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recBillStatusDateTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recCreateDateTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recCustApproveDateTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recCreatedByIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recCreatedByIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recCustApprovedByIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recCustApprovedByIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recEndDateTextEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recEndDateTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recInvoiceDateTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recoveryBillNoTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recStartDateTextEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recStartDateTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recInvoicedByIDPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recInvoicedByIDPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.supplierApprovedByDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerApprovedByDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recoveryItemsGridControl.GridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recBillStatusNoTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem58)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem48)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem64)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem56)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem60)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem54)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(10, 10);
            this.bar1.FloatSize = new System.Drawing.Size(250, 0);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.editItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemUpdate, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl2;
            this.bar1.Text = "Tools";
            // 
            // addItemButton
            // 
            this.addItemButton.Caption = "Add";
            this.addItemButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.new_PO_16;
            this.addItemButton.Hint = "Add a line item to this PO";
            this.addItemButton.Id = 0;
            this.addItemButton.Name = "addItemButton";
            this.addItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addItemButton_ItemClick);
            // 
            // editItemButton
            // 
            this.editItemButton.Caption = "Edit";
            this.editItemButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.edit_PO_16;
            this.editItemButton.Hint = "Edit this PO line item";
            this.editItemButton.Id = 1;
            this.editItemButton.Name = "editItemButton";
            this.editItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.editItemButton_ItemClick);
            // 
            // removeItemButton
            // 
            this.removeItemButton.Caption = "Remove";
            this.removeItemButton.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.sign_dollar_close_16;
            this.removeItemButton.Hint = "Remove this line item from the PO";
            this.removeItemButton.Id = 2;
            this.removeItemButton.Name = "removeItemButton";
            this.removeItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.removeItemButton_ItemClick);
            // 
            // barItemUpdate
            // 
            this.barItemUpdate.Caption = "Update";
            this.barItemUpdate.Glyph = global::ValviVik.CribMaster.UI.Properties.Resources.group_data_ok_16;
            this.barItemUpdate.Hint = "Adjust list for quantity changes and recent receipts";
            this.barItemUpdate.Id = 5;
            this.barItemUpdate.Name = "barItemUpdate";
            this.barItemUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemUpdate_ItemClick);
            // 
            // standaloneBarDockControl2
            // 
            this.standaloneBarDockControl2.Location = new System.Drawing.Point(12, 270);
            this.standaloneBarDockControl2.Name = "standaloneBarDockControl2";
            this.standaloneBarDockControl2.Size = new System.Drawing.Size(524, 30);
            this.standaloneBarDockControl2.Text = "standaloneBarDockControl2";
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.recBillVendorNumberPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.standaloneBarDockControl2);
            this.mainLayoutControl.Controls.Add(this.recBillCommentsMemoEdit);
            this.mainLayoutControl.Controls.Add(this.vendorNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.recBillNumberTextEdit);
            this.mainLayoutControl.Controls.Add(this.recBillSiteIDTextEdit);
            this.mainLayoutControl.Controls.Add(this.recBillStatusDateTextEdit);
            this.mainLayoutControl.Controls.Add(this.recCreateDateTextEdit);
            this.mainLayoutControl.Controls.Add(this.recCustApproveDateTextEdit);
            this.mainLayoutControl.Controls.Add(this.recCreatedByIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.recCustApprovedByIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.recEndDateTextEdit);
            this.mainLayoutControl.Controls.Add(this.recInvoiceDateTextEdit);
            this.mainLayoutControl.Controls.Add(this.recoveryBillNoTextEdit);
            this.mainLayoutControl.Controls.Add(this.recStartDateTextEdit);
            this.mainLayoutControl.Controls.Add(this.recInvoicedByIDPopupGridEdit);
            this.mainLayoutControl.Controls.Add(this.supplierApprovedByDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.createdByDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.customerApprovedByDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.recoveryItemsGridControl);
            this.mainLayoutControl.Controls.Add(this.recBillStatusNoTextEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(836, 608);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // recBillVendorNumberPopupGridEdit
            // 
            this.recBillVendorNumberPopupGridEdit.AutoMinPopupSize = true;
            this.recBillVendorNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.recBillVendorNumberPopupGridEdit.ColumnNames = null;
            this.recBillVendorNumberPopupGridEdit.ColumnProfileKey = "VENDOR-POPUPGRIDEDIT";
            this.recBillVendorNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.recoveryBillBindingSource, "RecBillVendorNumber", true));
            this.recBillVendorNumberPopupGridEdit.DataSource = null;
            this.recBillVendorNumberPopupGridEdit.DisplayMember = null;
            this.recBillVendorNumberPopupGridEdit.DisplayText = null;
            this.recBillVendorNumberPopupGridEdit.EditValue = null;
            this.recBillVendorNumberPopupGridEdit.Filter = null;
            this.recBillVendorNumberPopupGridEdit.Location = new System.Drawing.Point(113, 64);
            this.recBillVendorNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.recBillVendorNumberPopupGridEdit.Name = "recBillVendorNumberPopupGridEdit";
            this.recBillVendorNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.recBillVendorNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.recBillVendorNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.recBillVendorNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;
            this.recBillVendorNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.recBillVendorNumberPopupGridEdit.Size = new System.Drawing.Size(182, 25);
            this.recBillVendorNumberPopupGridEdit.StyleController = null;
            this.recBillVendorNumberPopupGridEdit.TabIndex = 95;
            this.recBillVendorNumberPopupGridEdit.TableName = "VENDOR";
            this.recBillVendorNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // recoveryBillBindingSource
            // 
            this.recoveryBillBindingSource.AllowNew = true;
            this.recoveryBillBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.RecoveryBill);
            // 
            // recBillCommentsMemoEdit
            // 
            this.recBillCommentsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "RecBillComments", true));
            this.recBillCommentsMemoEdit.Location = new System.Drawing.Point(113, 232);
            this.recBillCommentsMemoEdit.MenuManager = this.barManager1;
            this.recBillCommentsMemoEdit.Name = "recBillCommentsMemoEdit";
            this.recBillCommentsMemoEdit.Size = new System.Drawing.Size(711, 34);
            this.recBillCommentsMemoEdit.StyleController = this.mainLayoutControl;
            this.recBillCommentsMemoEdit.TabIndex = 94;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl2);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addItemButton,
            this.editItemButton,
            this.removeItemButton,
            this.barItemUpdate});
            this.barManager1.MaxItemId = 6;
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
            // vendorNameTextEdit
            // 
            this.vendorNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "VendorName", true));
            this.vendorNameTextEdit.Location = new System.Drawing.Point(299, 64);
            this.vendorNameTextEdit.MenuManager = this.barManager1;
            this.vendorNameTextEdit.Name = "vendorNameTextEdit";
            this.vendorNameTextEdit.Properties.ReadOnly = true;
            this.vendorNameTextEdit.Size = new System.Drawing.Size(525, 22);
            this.vendorNameTextEdit.StyleController = this.mainLayoutControl;
            this.vendorNameTextEdit.TabIndex = 92;
            // 
            // recBillNumberTextEdit
            // 
            this.recBillNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "RecBillNumber", true));
            this.recBillNumberTextEdit.Location = new System.Drawing.Point(113, 12);
            this.recBillNumberTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.recBillNumberTextEdit.MenuManager = this.barManager1;
            this.recBillNumberTextEdit.Name = "recBillNumberTextEdit";
            this.recBillNumberTextEdit.Size = new System.Drawing.Size(142, 22);
            this.recBillNumberTextEdit.StyleController = this.mainLayoutControl;
            this.recBillNumberTextEdit.TabIndex = 58;
            // 
            // recBillSiteIDTextEdit
            // 
            this.recBillSiteIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "RecBillSiteID", true));
            this.recBillSiteIDTextEdit.Location = new System.Drawing.Point(113, 38);
            this.recBillSiteIDTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.recBillSiteIDTextEdit.MenuManager = this.barManager1;
            this.recBillSiteIDTextEdit.Name = "recBillSiteIDTextEdit";
            this.recBillSiteIDTextEdit.Properties.ReadOnly = true;
            this.recBillSiteIDTextEdit.Size = new System.Drawing.Size(711, 22);
            this.recBillSiteIDTextEdit.StyleController = this.mainLayoutControl;
            this.recBillSiteIDTextEdit.TabIndex = 60;
            // 
            // recBillStatusDateTextEdit
            // 
            this.recBillStatusDateTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "RecBillStatusDate", true));
            this.recBillStatusDateTextEdit.Location = new System.Drawing.Point(673, 206);
            this.recBillStatusDateTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.recBillStatusDateTextEdit.MenuManager = this.barManager1;
            this.recBillStatusDateTextEdit.Name = "recBillStatusDateTextEdit";
            this.recBillStatusDateTextEdit.Properties.ReadOnly = true;
            this.recBillStatusDateTextEdit.Size = new System.Drawing.Size(151, 22);
            this.recBillStatusDateTextEdit.StyleController = this.mainLayoutControl;
            this.recBillStatusDateTextEdit.TabIndex = 62;
            // 
            // recCreateDateTextEdit
            // 
            this.recCreateDateTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "RecBillCreateDate", true));
            this.recCreateDateTextEdit.Location = new System.Drawing.Point(673, 119);
            this.recCreateDateTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.recCreateDateTextEdit.MenuManager = this.barManager1;
            this.recCreateDateTextEdit.Name = "recCreateDateTextEdit";
            this.recCreateDateTextEdit.Properties.ReadOnly = true;
            this.recCreateDateTextEdit.Size = new System.Drawing.Size(151, 22);
            this.recCreateDateTextEdit.StyleController = this.mainLayoutControl;
            this.recCreateDateTextEdit.TabIndex = 66;
            // 
            // recCustApproveDateTextEdit
            // 
            this.recCustApproveDateTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "RecBillApproveDate", true));
            this.recCustApproveDateTextEdit.Location = new System.Drawing.Point(673, 148);
            this.recCustApproveDateTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.recCustApproveDateTextEdit.MenuManager = this.barManager1;
            this.recCustApproveDateTextEdit.Name = "recCustApproveDateTextEdit";
            this.recCustApproveDateTextEdit.Properties.ReadOnly = true;
            this.recCustApproveDateTextEdit.Size = new System.Drawing.Size(151, 22);
            this.recCustApproveDateTextEdit.StyleController = this.mainLayoutControl;
            this.recCustApproveDateTextEdit.TabIndex = 72;
            // 
            // recCreatedByIDPopupGridEdit
            // 
            this.recCreatedByIDPopupGridEdit.AutoMinPopupSize = true;
            this.recCreatedByIDPopupGridEdit.AutoUpdateOnPopupClosed = true;
            this.recCreatedByIDPopupGridEdit.ColumnNames = null;
            this.recCreatedByIDPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.recCreatedByIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.recoveryBillBindingSource, "RecBillCreatedByID", true));
            this.recCreatedByIDPopupGridEdit.DataSource = null;
            this.recCreatedByIDPopupGridEdit.DisplayMember = null;
            this.recCreatedByIDPopupGridEdit.DisplayText = null;
            this.recCreatedByIDPopupGridEdit.EditValue = null;
            this.recCreatedByIDPopupGridEdit.Filter = null;
            this.recCreatedByIDPopupGridEdit.Location = new System.Drawing.Point(113, 119);
            this.recCreatedByIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.recCreatedByIDPopupGridEdit.Name = "recCreatedByIDPopupGridEdit";
            this.recCreatedByIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.recCreatedByIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.recCreatedByIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.recCreatedByIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;
            this.recCreatedByIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.recCreatedByIDPopupGridEdit.Size = new System.Drawing.Size(183, 25);
            this.recCreatedByIDPopupGridEdit.StyleController = null;
            this.recCreatedByIDPopupGridEdit.TabIndex = 68;
            this.recCreatedByIDPopupGridEdit.TableName = "EMPLOYEE";
            this.recCreatedByIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // recCustApprovedByIDPopupGridEdit
            // 
            this.recCustApprovedByIDPopupGridEdit.AutoMinPopupSize = true;
            this.recCustApprovedByIDPopupGridEdit.AutoUpdateOnPopupClosed = true;
            this.recCustApprovedByIDPopupGridEdit.ColumnNames = null;
            this.recCustApprovedByIDPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.recCustApprovedByIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.recoveryBillBindingSource, "RecBillApprovedByID", true));
            this.recCustApprovedByIDPopupGridEdit.DataSource = null;
            this.recCustApprovedByIDPopupGridEdit.DisplayMember = null;
            this.recCustApprovedByIDPopupGridEdit.DisplayText = null;
            this.recCustApprovedByIDPopupGridEdit.EditValue = null;
            this.recCustApprovedByIDPopupGridEdit.Filter = null;
            this.recCustApprovedByIDPopupGridEdit.Location = new System.Drawing.Point(113, 148);
            this.recCustApprovedByIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.recCustApprovedByIDPopupGridEdit.Name = "recCustApprovedByIDPopupGridEdit";
            this.recCustApprovedByIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.recCustApprovedByIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.recCustApprovedByIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.recCustApprovedByIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;
            this.recCustApprovedByIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.recCustApprovedByIDPopupGridEdit.Size = new System.Drawing.Size(183, 25);
            this.recCustApprovedByIDPopupGridEdit.StyleController = null;
            this.recCustApprovedByIDPopupGridEdit.TabIndex = 74;
            this.recCustApprovedByIDPopupGridEdit.TableName = "EMPLOYEE";
            this.recCustApprovedByIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // recEndDateTextEdit
            // 
            this.recEndDateTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "RecBillEndDate", true));
            this.recEndDateTextEdit.EditValue = new System.DateTime(2010, 4, 1, 0, 0, 0, 0);
            this.recEndDateTextEdit.Location = new System.Drawing.Point(522, 93);
            this.recEndDateTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.recEndDateTextEdit.MenuManager = this.barManager1;
            this.recEndDateTextEdit.Name = "recEndDateTextEdit";
            this.recEndDateTextEdit.Properties.ReadOnly = true;
            this.recEndDateTextEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.recEndDateTextEdit.Size = new System.Drawing.Size(302, 22);
            this.recEndDateTextEdit.StyleController = this.mainLayoutControl;
            this.recEndDateTextEdit.TabIndex = 78;
            // 
            // recInvoiceDateTextEdit
            // 
            this.recInvoiceDateTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "RecBillInvoiceDate", true));
            this.recInvoiceDateTextEdit.Location = new System.Drawing.Point(673, 177);
            this.recInvoiceDateTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.recInvoiceDateTextEdit.MenuManager = this.barManager1;
            this.recInvoiceDateTextEdit.Name = "recInvoiceDateTextEdit";
            this.recInvoiceDateTextEdit.Properties.ReadOnly = true;
            this.recInvoiceDateTextEdit.Size = new System.Drawing.Size(151, 22);
            this.recInvoiceDateTextEdit.StyleController = this.mainLayoutControl;
            this.recInvoiceDateTextEdit.TabIndex = 80;
            // 
            // recoveryBillNoTextEdit
            // 
            this.recoveryBillNoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "RecoveryBillNo", true));
            this.recoveryBillNoTextEdit.Location = new System.Drawing.Point(643, 12);
            this.recoveryBillNoTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.recoveryBillNoTextEdit.MenuManager = this.barManager1;
            this.recoveryBillNoTextEdit.Name = "recoveryBillNoTextEdit";
            this.recoveryBillNoTextEdit.Properties.ReadOnly = true;
            this.recoveryBillNoTextEdit.Size = new System.Drawing.Size(181, 22);
            this.recoveryBillNoTextEdit.StyleController = this.mainLayoutControl;
            this.recoveryBillNoTextEdit.TabIndex = 82;
            // 
            // recStartDateTextEdit
            // 
            this.recStartDateTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "RecBillStartDate", true));
            this.recStartDateTextEdit.EditValue = new System.DateTime(2010, 4, 1, 0, 0, 0, 0);
            this.recStartDateTextEdit.Location = new System.Drawing.Point(113, 93);
            this.recStartDateTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.recStartDateTextEdit.MenuManager = this.barManager1;
            this.recStartDateTextEdit.Name = "recStartDateTextEdit";
            this.recStartDateTextEdit.Properties.ReadOnly = true;
            this.recStartDateTextEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.recStartDateTextEdit.Size = new System.Drawing.Size(304, 22);
            this.recStartDateTextEdit.StyleController = this.mainLayoutControl;
            this.recStartDateTextEdit.TabIndex = 84;
            // 
            // recInvoicedByIDPopupGridEdit
            // 
            this.recInvoicedByIDPopupGridEdit.AutoMinPopupSize = true;
            this.recInvoicedByIDPopupGridEdit.AutoUpdateOnPopupClosed = true;
            this.recInvoicedByIDPopupGridEdit.ColumnNames = null;
            this.recInvoicedByIDPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.recInvoicedByIDPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.recoveryBillBindingSource, "RecBillInvoicedByID", true));
            this.recInvoicedByIDPopupGridEdit.DataSource = null;
            this.recInvoicedByIDPopupGridEdit.DisplayMember = null;
            this.recInvoicedByIDPopupGridEdit.DisplayText = null;
            this.recInvoicedByIDPopupGridEdit.EditValue = null;
            this.recInvoicedByIDPopupGridEdit.Filter = null;
            this.recInvoicedByIDPopupGridEdit.Location = new System.Drawing.Point(113, 177);
            this.recInvoicedByIDPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.recInvoicedByIDPopupGridEdit.Name = "recInvoicedByIDPopupGridEdit";
            this.recInvoicedByIDPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.recInvoicedByIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.recInvoicedByIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.recInvoicedByIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;
            this.recInvoicedByIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.recInvoicedByIDPopupGridEdit.Size = new System.Drawing.Size(183, 25);
            this.recInvoicedByIDPopupGridEdit.StyleController = null;
            this.recInvoicedByIDPopupGridEdit.TabIndex = 88;
            this.recInvoicedByIDPopupGridEdit.TableName = "EMPLOYEE";
            this.recInvoicedByIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // supplierApprovedByDescriptionTextEdit
            // 
            this.supplierApprovedByDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "InvoicedByDescription", true));
            this.supplierApprovedByDescriptionTextEdit.Location = new System.Drawing.Point(300, 177);
            this.supplierApprovedByDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.supplierApprovedByDescriptionTextEdit.Name = "supplierApprovedByDescriptionTextEdit";
            this.supplierApprovedByDescriptionTextEdit.Properties.ReadOnly = true;
            this.supplierApprovedByDescriptionTextEdit.Size = new System.Drawing.Size(268, 22);
            this.supplierApprovedByDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.supplierApprovedByDescriptionTextEdit.TabIndex = 51;
            // 
            // createdByDescriptionTextEdit
            // 
            this.createdByDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "CreatedByDescription", true));
            this.createdByDescriptionTextEdit.Location = new System.Drawing.Point(300, 119);
            this.createdByDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.createdByDescriptionTextEdit.Name = "createdByDescriptionTextEdit";
            this.createdByDescriptionTextEdit.Properties.ReadOnly = true;
            this.createdByDescriptionTextEdit.Size = new System.Drawing.Size(268, 22);
            this.createdByDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.createdByDescriptionTextEdit.TabIndex = 50;
            // 
            // customerApprovedByDescriptionTextEdit
            // 
            this.customerApprovedByDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "ApprovedByDescription", true));
            this.customerApprovedByDescriptionTextEdit.Location = new System.Drawing.Point(300, 148);
            this.customerApprovedByDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.customerApprovedByDescriptionTextEdit.Name = "customerApprovedByDescriptionTextEdit";
            this.customerApprovedByDescriptionTextEdit.Properties.ReadOnly = true;
            this.customerApprovedByDescriptionTextEdit.Size = new System.Drawing.Size(268, 22);
            this.customerApprovedByDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.customerApprovedByDescriptionTextEdit.TabIndex = 49;
            // 
            // recoveryItemsGridControl
            // 
            this.recoveryItemsGridControl.AllowNew = false;
            this.recoveryItemsGridControl.GridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recoveryItemsGridControl.GridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.recoveryItemsGridControl.GridControl.Location = new System.Drawing.Point(0, 0);
            this.recoveryItemsGridControl.GridControl.Margin = new System.Windows.Forms.Padding(4);
            this.recoveryItemsGridControl.GridControl.MasterDetailMode = false;
            this.recoveryItemsGridControl.GridControl.Name = "gridControl";
            this.recoveryItemsGridControl.GridControl.Size = new System.Drawing.Size(806, 264);
            this.recoveryItemsGridControl.GridControl.TabIndex = 1;
            this.recoveryItemsGridControl.GridControl.ViewName = null;
            this.recoveryItemsGridControl.ListProperty = null;
            this.recoveryItemsGridControl.Location = new System.Drawing.Point(15, 329);
            this.recoveryItemsGridControl.MainLayoutControl = null;
            this.recoveryItemsGridControl.Margin = new System.Windows.Forms.Padding(6);
            this.recoveryItemsGridControl.Name = "recoveryItemsGridControl";
            this.recoveryItemsGridControl.ReadOnly = false;
            this.recoveryItemsGridControl.Size = new System.Drawing.Size(806, 264);
            this.recoveryItemsGridControl.TabIndex = 40;
            this.recoveryItemsGridControl.VisibilityIndex = 0;
            // 
            // recBillStatusNoTextEdit
            // 
            this.recBillStatusNoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.recoveryBillBindingSource, "RecBillStatusNo", true));
            this.recBillStatusNoTextEdit.Location = new System.Drawing.Point(113, 206);
            this.recBillStatusNoTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.recBillStatusNoTextEdit.MenuManager = this.barManager1;
            this.recBillStatusNoTextEdit.Name = "recBillStatusNoTextEdit";
            this.recBillStatusNoTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.recBillStatusNoTextEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Status")});
            this.recBillStatusNoTextEdit.Properties.DisplayMember = "Value";
            this.recBillStatusNoTextEdit.Properties.NullText = "";
            this.recBillStatusNoTextEdit.Properties.ValueMember = "Key";
            this.recBillStatusNoTextEdit.Size = new System.Drawing.Size(183, 22);
            this.recBillStatusNoTextEdit.StyleController = this.mainLayoutControl;
            this.recBillStatusNoTextEdit.TabIndex = 64;
            this.recBillStatusNoTextEdit.TabStop = false;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem39,
            this.layoutControlItem38,
            this.layoutControlItem40,
            this.layoutControlItem58,
            this.layoutControlItem28,
            this.layoutControlItem36,
            this.layoutControlItem44,
            this.layoutControlItem50,
            this.layoutControlItem48,
            this.layoutControlItem64,
            this.layoutControlGroup1,
            this.emptySpaceItem1,
            this.layoutControlItem3,
            this.layoutControlItem2,
            this.layoutControlItem56,
            this.layoutControlItem30,
            this.layoutControlItem60,
            this.layoutControlItem54,
            this.layoutControlItem4,
            this.layoutControlItem32,
            this.emptySpaceItem2,
            this.layoutControlItem34,
            this.layoutControlItem6});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(836, 608);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem39
            // 
            this.layoutControlItem39.Control = this.createdByDescriptionTextEdit;
            this.layoutControlItem39.CustomizationFormText = "Created By Description:";
            this.layoutControlItem39.Location = new System.Drawing.Point(288, 107);
            this.layoutControlItem39.Name = "layoutControlItem39";
            this.layoutControlItem39.Size = new System.Drawing.Size(272, 29);
            this.layoutControlItem39.Text = "Created By Description:";
            this.layoutControlItem39.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem39.TextToControlDistance = 0;
            this.layoutControlItem39.TextVisible = false;
            // 
            // layoutControlItem38
            // 
            this.layoutControlItem38.Control = this.customerApprovedByDescriptionTextEdit;
            this.layoutControlItem38.CustomizationFormText = "Customer Approved By Description:";
            this.layoutControlItem38.Location = new System.Drawing.Point(288, 136);
            this.layoutControlItem38.Name = "layoutControlItem38";
            this.layoutControlItem38.Size = new System.Drawing.Size(272, 29);
            this.layoutControlItem38.Text = "Customer Approved By Description:";
            this.layoutControlItem38.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem38.TextToControlDistance = 0;
            this.layoutControlItem38.TextVisible = false;
            // 
            // layoutControlItem40
            // 
            this.layoutControlItem40.Control = this.supplierApprovedByDescriptionTextEdit;
            this.layoutControlItem40.CustomizationFormText = "Supplier Approved By Description:";
            this.layoutControlItem40.Location = new System.Drawing.Point(288, 165);
            this.layoutControlItem40.Name = "layoutControlItem40";
            this.layoutControlItem40.Size = new System.Drawing.Size(272, 29);
            this.layoutControlItem40.Text = "Supplier Approved By Description:";
            this.layoutControlItem40.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem40.TextToControlDistance = 0;
            this.layoutControlItem40.TextVisible = false;
            // 
            // layoutControlItem58
            // 
            this.layoutControlItem58.Control = this.recoveryBillNoTextEdit;
            this.layoutControlItem58.CustomizationFormText = "ID:";
            this.layoutControlItem58.Location = new System.Drawing.Point(530, 0);
            this.layoutControlItem58.Name = "layoutControlItem58";
            this.layoutControlItem58.Size = new System.Drawing.Size(286, 26);
            this.layoutControlItem58.Text = "No.";
            this.layoutControlItem58.TextSize = new System.Drawing.Size(97, 16);
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.recBillNumberTextEdit;
            this.layoutControlItem28.CustomizationFormText = "Bill Number:";
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(247, 26);
            this.layoutControlItem28.Text = "Invoice Number:";
            this.layoutControlItem28.TextSize = new System.Drawing.Size(97, 16);
            // 
            // layoutControlItem36
            // 
            this.layoutControlItem36.Control = this.recCreateDateTextEdit;
            this.layoutControlItem36.CustomizationFormText = "Create Date:";
            this.layoutControlItem36.Location = new System.Drawing.Point(560, 107);
            this.layoutControlItem36.Name = "layoutControlItem36";
            this.layoutControlItem36.Size = new System.Drawing.Size(256, 29);
            this.layoutControlItem36.Text = "Create Date:";
            this.layoutControlItem36.TextSize = new System.Drawing.Size(97, 16);
            // 
            // layoutControlItem44
            // 
            this.layoutControlItem44.Control = this.recCreatedByIDPopupGridEdit;
            this.layoutControlItem44.CustomizationFormText = "Created By:";
            this.layoutControlItem44.Location = new System.Drawing.Point(0, 107);
            this.layoutControlItem44.Name = "layoutControlItem44";
            this.layoutControlItem44.Size = new System.Drawing.Size(288, 29);
            this.layoutControlItem44.Text = "Created By:";
            this.layoutControlItem44.TextSize = new System.Drawing.Size(97, 16);
            // 
            // layoutControlItem50
            // 
            this.layoutControlItem50.Control = this.recCustApprovedByIDPopupGridEdit;
            this.layoutControlItem50.CustomizationFormText = "Approved By:";
            this.layoutControlItem50.Location = new System.Drawing.Point(0, 136);
            this.layoutControlItem50.Name = "layoutControlItem50";
            this.layoutControlItem50.Size = new System.Drawing.Size(288, 29);
            this.layoutControlItem50.Text = "Approved By:";
            this.layoutControlItem50.TextSize = new System.Drawing.Size(97, 16);
            // 
            // layoutControlItem48
            // 
            this.layoutControlItem48.Control = this.recCustApproveDateTextEdit;
            this.layoutControlItem48.CustomizationFormText = "Approve Date:";
            this.layoutControlItem48.Location = new System.Drawing.Point(560, 136);
            this.layoutControlItem48.Name = "layoutControlItem48";
            this.layoutControlItem48.Size = new System.Drawing.Size(256, 29);
            this.layoutControlItem48.Text = "Approve Date:";
            this.layoutControlItem48.TextSize = new System.Drawing.Size(97, 16);
            // 
            // layoutControlItem64
            // 
            this.layoutControlItem64.Control = this.recInvoicedByIDPopupGridEdit;
            this.layoutControlItem64.CustomizationFormText = "Invoiced By:";
            this.layoutControlItem64.Location = new System.Drawing.Point(0, 165);
            this.layoutControlItem64.Name = "layoutControlItem64";
            this.layoutControlItem64.Size = new System.Drawing.Size(288, 29);
            this.layoutControlItem64.Text = "Invoiced By:";
            this.layoutControlItem64.TextSize = new System.Drawing.Size(97, 16);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Bin Items To Recover";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 292);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(816, 296);
            this.layoutControlGroup1.Text = "Bin Items To Recover";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.recoveryItemsGridControl;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(810, 268);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(247, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(283, 26);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.vendorNameTextEdit;
            this.layoutControlItem3.CustomizationFormText = "Vendor Name:";
            this.layoutControlItem3.Location = new System.Drawing.Point(287, 52);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(529, 29);
            this.layoutControlItem3.Text = "Vendor Name:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.standaloneBarDockControl2;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 258);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(816, 34);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem56
            // 
            this.layoutControlItem56.Control = this.recInvoiceDateTextEdit;
            this.layoutControlItem56.CustomizationFormText = "Invoice Date:";
            this.layoutControlItem56.Location = new System.Drawing.Point(560, 165);
            this.layoutControlItem56.Name = "layoutControlItem56";
            this.layoutControlItem56.Size = new System.Drawing.Size(256, 29);
            this.layoutControlItem56.Text = "Invoice Date:";
            this.layoutControlItem56.TextSize = new System.Drawing.Size(97, 16);
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.recBillSiteIDTextEdit;
            this.layoutControlItem30.CustomizationFormText = "Site ID:";
            this.layoutControlItem30.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Size = new System.Drawing.Size(816, 26);
            this.layoutControlItem30.Text = "Site ID:";
            this.layoutControlItem30.TextSize = new System.Drawing.Size(97, 16);
            // 
            // layoutControlItem60
            // 
            this.layoutControlItem60.Control = this.recStartDateTextEdit;
            this.layoutControlItem60.CustomizationFormText = "Cycle Start Date:";
            this.layoutControlItem60.Location = new System.Drawing.Point(0, 81);
            this.layoutControlItem60.Name = "layoutControlItem60";
            this.layoutControlItem60.Size = new System.Drawing.Size(409, 26);
            this.layoutControlItem60.Text = "Cycle Start Date:";
            this.layoutControlItem60.TextSize = new System.Drawing.Size(97, 16);
            // 
            // layoutControlItem54
            // 
            this.layoutControlItem54.Control = this.recEndDateTextEdit;
            this.layoutControlItem54.CustomizationFormText = "Cycle End Date:";
            this.layoutControlItem54.Location = new System.Drawing.Point(409, 81);
            this.layoutControlItem54.Name = "layoutControlItem54";
            this.layoutControlItem54.Size = new System.Drawing.Size(407, 26);
            this.layoutControlItem54.Text = "Cycle End Date:";
            this.layoutControlItem54.TextSize = new System.Drawing.Size(97, 16);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.recBillCommentsMemoEdit;
            this.layoutControlItem4.CustomizationFormText = "Comments:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 220);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(816, 38);
            this.layoutControlItem4.Text = "Comments:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(97, 16);
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.recBillStatusDateTextEdit;
            this.layoutControlItem32.CustomizationFormText = "Rec Bill Status Date:";
            this.layoutControlItem32.Location = new System.Drawing.Point(560, 194);
            this.layoutControlItem32.Name = "layoutControlItem32";
            this.layoutControlItem32.Size = new System.Drawing.Size(256, 26);
            this.layoutControlItem32.Text = "Status Date:";
            this.layoutControlItem32.TextSize = new System.Drawing.Size(97, 16);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(288, 194);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(272, 26);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem34
            // 
            this.layoutControlItem34.Control = this.recBillStatusNoTextEdit;
            this.layoutControlItem34.CustomizationFormText = "Rec Bill Status No:";
            this.layoutControlItem34.Location = new System.Drawing.Point(0, 194);
            this.layoutControlItem34.Name = "layoutControlItem34";
            this.layoutControlItem34.Size = new System.Drawing.Size(288, 26);
            this.layoutControlItem34.Text = "Status:";
            this.layoutControlItem34.TextSize = new System.Drawing.Size(97, 16);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.recBillVendorNumberPopupGridEdit;
            this.layoutControlItem6.CustomizationFormText = "Supplier:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(287, 29);
            this.layoutControlItem6.Text = "Supplier:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(97, 16);
            // 
            // RecoveryBillControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "RecoveryBillControl";
            this.Size = new System.Drawing.Size(836, 608);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.recBillVendorNumberPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recBillVendorNumberPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recoveryBillBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recBillCommentsMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vendorNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recBillNumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recBillSiteIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recBillStatusDateTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recCreateDateTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recCustApproveDateTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recCreatedByIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recCreatedByIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recCustApprovedByIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recCustApprovedByIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recEndDateTextEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recEndDateTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recInvoiceDateTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recoveryBillNoTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recStartDateTextEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recStartDateTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recInvoicedByIDPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recInvoicedByIDPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.supplierApprovedByDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerApprovedByDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recoveryItemsGridControl.GridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recBillStatusNoTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem58)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem64)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem56)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem60)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem54)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
