/*
 * A work-order page binds the current WO to its editors and shows either its tasks or its task
 * items in one shared grid, switching between two column profiles. PrebindControls fills the
 * lookups, reads any asset or template number from the command that opened the page, and
 * subscribes to barcode events. UpdateBindingSource later applies those numbers to a new WO and
 * subscribes to its PropertyChanged, so that changing WODefNo or AssetNo triggers template
 * initialization or user-field copying. Scanning a task barcode switches the grid to tasks and
 * appends the task. When the handle is destroyed, the WO and both barcode handlers are
 * unsubscribed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.BOL.WxUser;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls {
  public partial class NewServiceRequest : DelayedBindingControl {

    #region Fields

    /// <summary>
    /// Column profile for the task view; ShowTasks caches the columns of any other profile before
    /// switching to this one.
    /// </summary>
    private const string _taskProfileKey = "WO-TASKS";
    
    /// <summary>
    /// Column profile for the task-item view, which PrebindControls sets as the grid's starting
    /// view.
    /// </summary>
    private const string _taskItemsProfileKey = "WO-TASKITEMS";

    /// <summary>
    /// Starts at -1 so that the first type passed to CheckWOTypePermissions always applies the
    /// read-only states.
    /// </summary>
    private int _lastWOType = -1;

    /// <summary>
    /// True while the grid shows WOTask rows and false for WOTaskItem rows; starting false matches
    /// the item profile set in PrebindControls.
    /// </summary>
    private bool _bViewTasks = false;

    /// <summary>
    /// Set by InitializeFromCommand and cleared once the command's numbers are applied to a new WO,
    /// so they are applied at most once.
    /// </summary>
    private bool _bInitializedFromCommand;

    /// <summary>
    /// Numbers taken from the command target; null or 0 means there is nothing to apply.
    /// </summary>
    private int? _assetNo;

    private int? _WODefNo;

    /// <summary>
    /// Kept so that UnhookWO detaches from the same instance it subscribed to.
    /// </summary>
    private WO _hookedWO;

    /// <summary>
    /// Filter behind the last employee list load, which OnGetForceReload compares against a freshly
    /// built filter.
    /// </summary>
    private Csla.WORMapper.SQLFilterBuilder _lastEmployeeFilter;

    #endregion

    #region Constructors

    public NewServiceRequest() {
      InitializeComponent();
    }

    #endregion

    #region Protected Methods

    protected override void PrebindControls() {
      // Clearing the flag lets InitializeFromCommand reread the command context on each prebind.
      _bInitializedFromCommand = false;

      reasonCodeLookUpEdit.Properties.DataSource = ReasonCode.ReasonCodeCache.GetList();
      wOTypeNameValuePairComboBoxEdit.Properties.Items.AddRange(WOTypeList.GetList());
      wOStatusNameValuePairComboBoxEdit.Properties.Items.AddRange(WOStatusList.GetList());

      // The grid starts in the task-item view: columns are cleared, then the item profile and
      // entity type are set.
      wxGridView1.Columns.Clear();
      wxGridView1.ColumnProfileKey = _taskItemsProfileKey;
      wxGrid1.EntityType = typeof( WOTaskItem );
      wxGridView1.EnableInactiveRecordDisplay(true);
      SetListDescription();  
      wOCraftCodeLookUpEdit.Properties.DataSource = CraftCode.CraftCodeCache.GetList();

      InitializeFromCommand();
      if ( !WO.AllowWOIDDataEntry ) {
        wOIDTextEdit.Properties.ReadOnly = true;
      }
      // Both subscriptions are released in OnHandleDestroyed.
      BarCodeParsingManager.OnQueryBarCode += BarCodeParsingManager_OnQueryBarCode;
      BarCodeParsingManager.OnBarCode += BarCodeParsingManager_OnBarCode;
    }

    /// <summary>
    /// Returns 1 to accept a pending scan only when it is of type "$1T", and 0 so the manager
    /// ignores any other scan.
    /// </summary>
    private int BarCodeParsingManager_OnQueryBarCode(object sender, BarCodeEventArgs e) {
      if ( !BarCodeParsingManager.IsBarCodeType("$1T") ) {
        return 0; // ignore this barcode
      } else {
        return 1; // we're ready to receive
      }
    }

    /// <summary>
    /// Resolves the scan into an ID and a task ID. For "$1T" with a WO bound, it switches to the
    /// task view if needed, appends the task and focuses its row, and beeps when AppendTaskID
    /// returns null. It returns 1 in every case.
    /// </summary>
    private int BarCodeParsingManager_OnBarCode(object sender, BarCodeEventArgs e) {
      string TaskID;
      string scannedBarcodeID = BarCodeResolver.GetBarCodeID(e.Data, out TaskID) ;
      if ( scannedBarcodeID == "$1T" ) { 
        if ( CurrentWO != null ) {
          if (! _bViewTasks) ToggleView();  // if not already viewing tasks, toggle view to tasks
          WOTask currentTask = CurrentWO.AppendTaskID( TaskID );
          if ( currentTask != null ) {
            int row = wxGridView1.FindRowHandleByRowObject(currentTask);
            // The row is focused only when it resolves to a data row handle; otherwise focus stays
            // where it is.
            if (wxGridView1.IsDataRow(row)) {
              wxGridView1.FocusedRowHandle = row;
            }
          } else {
            System.Media.SystemSounds.Beep.Play();
          }
        }
      }
      return 1;
    }

    /// <summary>
    /// Null when nothing is bound or when the bound object is not a WO.
    /// </summary>
    protected WO CurrentWO { get { return wOBindingSource.Current as WO; } }

    protected override void UpdateBindingSource(BindingSource src) {
      // Acts only when the source's current object is a WO; any other object leaves the bindings
      // unchanged.
      if ( src.Current is WO ) {
        WO p = (WO)src.Current;
        wOBindingSource.DataSource = src.Current;
        // The DataMember is set only when empty, so a view chosen with ToggleView survives
        // rebinding.
        if ( string.IsNullOrEmpty( wOTaskBindingSource.DataMember ) ) {
          wOTaskBindingSource.DataMember = "WOTaskItemList";
        }
        // The command numbers apply only to a new WO. For example, a WODefSchedule target with
        // WODefNo 5 and AssetNo 0 sets only p.WODefNo = 5.
        if ( _bInitializedFromCommand && p.IsNew ) {
          _bInitializedFromCommand = false;
          if ( _assetNo != null && _assetNo != 0 ) {
            p.AssetNo = _assetNo;
          }
          if ( _WODefNo != null && _WODefNo != 0 ) {
            p.WODefNo = _WODefNo;
          }
        }
        HookWO(p);
      }
    }

    /// <summary>
    /// Reapplies the states only when the type differs from the last one seen. The status editor
    /// needs the type's status-change permission; the assignee, required date and craft code also
    /// need "Work Order:Assign" access. Everything is read-only when the page is read-only.
    /// </summary>
    private void CheckWOTypePermissions(int woWOTypeNo) {
      if ( woWOTypeNo != _lastWOType ) {
        _lastWOType = woWOTypeNo;
        bool bipass = WO.HasStatusChangePermissionForType((short)woWOTypeNo);
        wOStatusNameValuePairComboBoxEdit.Properties.ReadOnly = IsReadOnly || !bipass;

        bool bReadOnly = IsReadOnly || (!bipass || !SecurityManager.Global.CurrentUserHasAccessTo("Work Order:Assign"));
        assignedToEmployeePopupGridEdit.Properties.ReadOnly = bReadOnly;

        dateRequiredDateEdit.Properties.ReadOnly = bReadOnly;

        wOCraftCodeLookUpEdit.Properties.ReadOnly = bReadOnly;
      }
    }

    /// <summary>
    /// Detaches from the WO and from the barcode manager before the base handler, so that no events
    /// arrive after the handle is gone.
    /// </summary>
    protected override void OnHandleDestroyed(EventArgs e) {
      UnhookWO();
      BarCodeParsingManager.OnQueryBarCode -= BarCodeParsingManager_OnQueryBarCode;
      BarCodeParsingManager.OnBarCode -= BarCodeParsingManager_OnBarCode;
      base.OnHandleDestroyed(e);
    }

    private void HookWO( WO p ) {
      // The previous WO is unhooked first, so at most one WO holds this handler.
      UnhookWO();
      if ( p != null ) {
        p.PropertyChanged += _hookedWO_PropertyChanged;
        _hookedWO = p;
      }
    }

    private void UnhookWO() {
      if ( _hookedWO != null ) {
        _hookedWO.PropertyChanged -= _hookedWO_PropertyChanged;
        _hookedWO = null;
      }
    }

    private void _hookedWO_PropertyChanged(object sender, PropertyChangedEventArgs e) {
      if ( "WODefNo".Equals( e.PropertyName, StringComparison.OrdinalIgnoreCase ) ) {
        OnWODefChanged( );
      } else if ( "AssetNo".Equals( e.PropertyName, StringComparison.OrdinalIgnoreCase ) ) {
        OnAssetChanged( );
      }
    }

    /// <summary>
    /// Copies the asset's user fields into the WO in the request context; nothing is copied when
    /// the asset is cleared.
    /// </summary>
    private void OnAssetChanged() {
      if ( CurrentWO.AssetObject != null ) {
        UserTableInfo.CopyUserFields( CurrentWO.AssetObject, CurrentWO, UserTableInfo.context.Request, false );
      }
    }

    /// <summary>
    /// Asks before applying the template. A dirty WO must first save successfully through the
    /// parent PropertyPageControl, and nothing happens when no such parent is found. After
    /// initialization the object tracker is refreshed.
    /// </summary>
    private void OnWODefChanged() {
      if ( CurrentWO.WODefObject != null &&
        WxMessageBox.Show("Create/update Work Order from Template '{0}'?", MessageBoxButtons.OKCancel, CurrentWO.WODefObject.WODefID ) == DialogResult.OK ) {
        var bar = ControlFactory.FindParentControl<PropertyPageControl>(this);
        if (bar != null) {
          if (!CurrentWO.IsDirty || bar.SaveCurrentObjectWithErrorDisplay()) {
            CurrentWO.InitializeFromWODef( );
            EditManager.RefreshObjectTracker( CurrentWO );
          }
        }
      }
    }

    /// <summary>
    /// Reads the arguments of the invoking command from the local context and replaces a WO target
    /// with its base object. An Asset target supplies the asset number, a WODef the template
    /// number, and a WODefSchedule both; any other target leaves both fields unchanged.
    /// </summary>
    private void InitializeFromCommand() {
      if ( !_bInitializedFromCommand ) {
        _bInitializedFromCommand = true;
        UICommand.InvokeEventArgs args = Csla.WORMapper.AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent();
        if( args != null ) {
          object obj = args.Target;
          if ( obj is WO )  obj = ( (WO)obj ).GetBaseObject( );
          {
            if ( args != null ) {
              if ( obj is Asset ) {
                _assetNo = ( (Asset)obj ).AssetNo;
              } else if ( obj is WODef ) {
                _WODefNo = ( (WODef)obj ).WODefNo;
              } else if ( obj is WODefSchedule ) {
                _WODefNo = ( (WODefSchedule)obj ).WODefNo;
                _assetNo = ( (WODefSchedule)obj ).AssetNo;
              }
            }
          }
        }
      }

    }

    /// <summary>
    /// The type editor is bound to WOTypeNameValuePair, but a rule may report its error on WOTypeNo
    /// instead, so that property is checked for the same control when the first check finds no
    /// error.
    /// </summary>
    protected override bool CheckAndSetError(Control control, Csla.Core.BusinessBase obj, string property) {
      bool bError = base.CheckAndSetError(control, obj, property);
      if ( !bError && property == "WOTypeNameValuePair" ) {
        bError = base.CheckAndSetError(control, obj, "WOTypeNo");
      }
      return bError;
    }

    #endregion

    #region Event Handlers

    private void barItemAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      // Each toolbar action first moves focus to this control before acting on the grid's binding
      // source.
      Focus();
      wxGridView1.AddNewObject( wOTaskBindingSource, true );
    }

    private void barItemDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      Focus();
      wOTaskBindingSource.RemoveCurrent();
    }

    private void barItemEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      Focus();
      EditTask();
    }

    /// <summary>
    /// Opens the page for the current WOTask; a task whose TaskNo is null or 0 is skipped.
    /// </summary>
    private void EditTask() {
      WOTask task = wOTaskBindingSource.Current as WOTask;
      if (task != null)  {
        if (task.TaskNo != null && task.TaskNo != 0) {
          Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(Task), task.TaskNo));
        }
      }
    }

   

    /// <summary>
    /// Loads employees filtered by the WO and its craft code, and remembers the filter for the
    /// reload check.
    /// </summary>
    private void assignedToEmployeePopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args) {
      Csla.WORMapper.SQLFilterBuilder filter = WO.SetEmployeeFilter( CurrentWO, CurrentWO.WOCraftCode);
      args.DataSource = ObjectListFactory.GetLookupList( typeof( EMPLOYEE ), filter, String.Empty);
      _lastEmployeeFilter = filter;
    }

    /// <summary>
    /// Forces a reload only when the filter built now differs from the one used for the last load,
    /// such as after the craft code changes.
    /// </summary>
    private void assignedToEmployeePopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args) {
      var filter = WO.SetEmployeeFilter( CurrentWO, CurrentWO.WOCraftCode);
      args.Result = !filter.Equals( _lastEmployeeFilter );
    }

    private void barButtonItemToggle_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      ToggleView();
      // The toggle button shows as pressed while the item view is active.
      barItemToggle.Down = !_bViewTasks;
    }

    private void ToggleView() {
      _bViewTasks = !_bViewTasks;
      ShowTasksOrTaskItems();
    }

    private void ShowTasksOrTaskItems() {
      if (_bViewTasks) {
        ShowTasks();
      } else {
        ShowTaskItems();
      }
      SetListDescription();
      // Move and edit apply only to WOTask rows, so they are enabled only in the task view.
      barItemMoveDown.Enabled = _bViewTasks;
      barItemMoveUp.Enabled = _bViewTasks;
      barItemEdit.Enabled = _bViewTasks;
    }

    private void SetListDescription() {
      this.layoutControlGroup1.Text = _bViewTasks ? "Work Order Task List" : "Work Order Item List";
    }

    private void ShowTasks() {
      // Caches the columns of the current profile when one is set and it is not already the task
      // profile, then applies the task profile, entity type, list and columns.
      if (!string.IsNullOrEmpty(wxGridView1.ColumnProfileKey) && _taskProfileKey != wxGridView1.ColumnProfileKey) {
        GridViewManager.CacheColumns(wxGridView1);
      }
      wxGridView1.ColumnProfileKey = _taskProfileKey;
      wxGrid1.EntityType = typeof(WOTask);
      wOTaskBindingSource.DataMember = "WOTaskList";
      GridViewManager.SetColumns(wxGridView1);
    }

    private void ShowTaskItems() {
      // Same steps as ShowTasks, using the item profile and WOTaskItemList.
      if (!string.IsNullOrEmpty(wxGridView1.ColumnProfileKey) && _taskItemsProfileKey != wxGridView1.ColumnProfileKey) {
        GridViewManager.CacheColumns(wxGridView1);
      }
      wxGridView1.ColumnProfileKey = _taskItemsProfileKey;
      wxGridView1.EntityType = typeof(WOTaskItem);
      wOTaskBindingSource.DataMember = "WOTaskItemList";
      GridViewManager.SetColumns(wxGridView1);
    }

    private void barItemMoveDown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      Focus();
      // Acts only when the focused row is a WOTask. It moves the task one place later in
      // WOTaskList, then sorts by WOTaskSequence so the grid shows the new order.
      WOTask task = wxGridView1.GetFocusedRow() as WOTask;
      if (task != null) {
        ResequenceHelper<WOTask>.MoveDown(CurrentWO.WOTaskList, task, 1);
        SortGridBySequence();
      }
    }


    private void barItemMoveUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      Focus();
      WOTask task = wxGridView1.GetFocusedRow() as WOTask;
      if (task != null) {
        ResequenceHelper<WOTask>.MoveUp(CurrentWO.WOTaskList, task, 1);
        SortGridBySequence();
      }
    }

    private void SortGridBySequence() {
      wxGridView1.SortByField("WOTaskSequence", ColumnSortOrder.Ascending);
    }

    private void wxGridView1_RowCellReadOnly(object sender, WxGridView.RowCellReadOnlyEventArgs e) {
      // In the item view a cell is locked when the item disallows editing of that field. In the
      // task view only TaskNo is locked, and only for saved tasks.
      if (!_bViewTasks) {
        WOTaskItem x = wxGridView1.GetRow(e.RowHandle) as WOTaskItem;
        if (x != null && !x.AllowFieldEdit(e.Column.FieldName)) {
          e.ReadOnly = true;
          return;
        }
      } else if (wxGridView1.GetRow(e.RowHandle) is WOTask) {
        WOTask x = (WOTask)wxGridView1.GetRow(e.RowHandle);
        if (!x.IsNew && e.Column.FieldName.Equals("TaskNo", StringComparison.OrdinalIgnoreCase)) {
          e.ReadOnly = true;
          return;
        }
      }
    }

    private void wxGridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e) {
      // Applies the grid's own read-only decision to the editor created for that cell.
      e.RepositoryItem.ReadOnly = wxGridView1.IsReadOnly(e.RowHandle, e.Column);
    }

    private void assetIDPopupGridEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
      // The plus button opens the asset's page, but only when the WO has a nonzero AssetNo.
      if (e.Button.Kind == ButtonPredefines.Plus && CurrentWO != null) {
        if (CurrentWO.AssetNo.GetValueOrDefault(0) != 0) {
          Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(Asset), CurrentWO.AssetNo));
        }
      }
    }

    private void wxGridView1_DoubleClick(object sender, EventArgs e) {
      EditTask();
    }

    private void wOStatusNameValuePairComboBoxEdit_Validating(object sender, CancelEventArgs e) {
      // When the editor holds a value of a different type than the WO's status pair, the WO's
      // value is restored.
      if (CurrentWO.WOStatusNameValuePair.GetType() != wOStatusNameValuePairComboBoxEdit.EditValue.GetType()) {
        wOStatusNameValuePairComboBoxEdit.EditValue = CurrentWO.WOStatusNameValuePair;
      }
    }

    private void wOTypeNameValuePairComboBoxEdit_EditValueChanged(object sender, EventArgs e) {
      // Only a NameValuePair edit value runs the permission check, using its key as the type
      // number.
      var item = wOTypeNameValuePairComboBoxEdit.EditValue as Csla.NameValueListBase<short, string>.NameValuePair;
      if (item != null) {
        CheckWOTypePermissions(item.Key);
      }
    }

    #endregion

    #region IDisposable Support

    protected override void Dispose(bool disposing) {
      // Designer components are disposed only on an explicit dispose, before the base class cleans
      // up.
      if ( disposing ) {
        if ( components != null ) components.Dispose();
      }
      base.Dispose( disposing );
    }

    #endregion

  }
}
