using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CPPNativeProxy;
using static ValviVik.CribMaster.BOL.Managers.KitManager;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Util;
using ValviVik.Crystal.Interface;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
	public partial class WorkOrderGeneral : DelayedBindingControl
    {
        /// <summary>
        /// Profile key for the Tasks form column collection
        /// </summary>
        private const string _taskProfileKey = "WO-TASKS";

        /// <summary>
        /// Profile key for the TaskItems form column collection
        /// </summary>
        private const string _taskItemsProfileKey = "WO-TASKITEMS";

        /// <summary>
        /// Determines if the data sources values were initialized from command arguments
        /// </summary>
        private bool _bInitializedFromCommand;

        /// <summary>
        /// Flag: True = tasks, false = items (related records to WO from.
        /// Default to true now
        /// </summary>
        private bool _bViewTasks = true;

        /// <summary>
        /// Asset number from command
        /// </summary>
        private int? _assetNo;

        /// <summary>
        /// WODef number from command
        /// </summary>
        private int? _WODefNo;

        /// <summary>
        /// Caches the current WO object to unhook on handle destroyed
        /// </summary>
        private WO _hookedWO;

        /// <summary>
        /// Remebers the last employee filter
        /// </summary>
        private SQLFilterBuilder _lastEmployeeFilter;

        /// <summary>
        /// Default constructor
        /// </summary>
		public WorkOrderGeneral()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Called just prior to the data binding stage of a DelayedBindingControl.  See class
        /// comments for more detail about how the control is initialized.
        /// </summary>
        protected override void PrebindControls()
        {
            _bInitializedFromCommand = false;
            // Lookup sources and combo items are loaded before binding, so the bound values can be
            // shown when the data arrives.
            reasonCodeLookUpEdit.Properties.DataSource = ReasonCode.ReasonCodeCache.GetList();

            //Add all types
            wOTypeNameValuePairComboBoxEdit.Properties.Items.AddRange(WOTypeList.GetList());
            wOStatusNameValuePairComboBoxEdit.Properties.Items.AddRange(WOStatusList.GetList());

            // Clear the columns of Generic WOTask grid
            wxGridView1.Columns.Clear();

            wxGridView1.ColumnProfileKey = "WOPROPERTIES-TASKS";
            wxGrid1.EntityType = typeof(WOTask);
            wxGridView1.EnableInactiveRecordDisplay(true);

            wOCraftCodeLookUpEdit.Properties.DataSource = CraftCode.CraftCodeCache.GetList();

            InitializeFromCommand();

            if (!WO.AllowWOIDDataEntry)
                wOIDTextEdit.Properties.ReadOnly = true;

            // Restores the view saved at the last handle destruction. The default is tasks.
            if (LocalSettingsCache.Get("Work Order", "ShowItems", false))
                _bViewTasks = false;

            BarCodeParsingManager.OnQueryBarCode += BarCodeParsingManager_OnQueryBarCode;
            BarCodeParsingManager.OnBarCode += BarCodeParsingManager_OnBarCode;
        }

        /// <summary>
        /// Handles barcode query event.
        /// Claim barcodes related to Work Orders
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">barcode event args</param>
        /// <returns>1 if claimed, 0 if not</returns>
        private int BarCodeParsingManager_OnQueryBarCode(object sender, BarCodeEventArgs e)
        {
            // If not a Work Order task barcode
            if (!BarCodeParsingManager.IsBarCodeType("$1T") &&
                !BarCodeParsingManager.IsBarCodeType("$2T"))
            {
                // Only the two task barcode types are claimed. Any other type returns 0 so other
                // handlers can take it.
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Handles barcode processing
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">barcode event args</param>
        /// <returns>Zero means error (bad barcode)</returns>
        private int BarCodeParsingManager_OnBarCode(object sender, BarCodeEventArgs e)
        {
            string data;
            string type = BarCodeResolver.GetBarCodeID(e.Data, out data);
            switch(type)
            {
                case "$1T":
                    if(CurrentWO != null)
                    {
                        // A task scan switches the grid to task view first, so the appended or
                        // found task can be located and focused among the rows.
                        if(!_bViewTasks)
                            ToggleView();   //Switch to task view
                        // Returns null when the task cannot be appended; the user then hears a
                        // beep and nothing else changes.
                        WOTask currentItem = CurrentWO.AppendTaskID(data);
                        if (currentItem != null)
                        {
                            int rh = wxGridView1.FindRowHandleByRowObject(currentItem);
                            // The task may not map to a visible data row, for example when it is
                            // filtered out. Focus is left alone in that case.
                            if (!wxGridView1.IsDataRow(rh)) break;
                            wxGridView1.FocusedRowHandle = rh;
                        }
                        else
                            System.Media.SystemSounds.Beep.Play();
                    }
                    break;
                case "$2T":
                    if(CurrentWO != null)
                    {
                        int iBarcode = 0;
                        // Non-numeric data is ignored. A matching task number flips the completion
                        // flag, so scanning the same code twice restores the original state.
                        if(int.TryParse(data, out iBarcode))
                        {
                            WOTask currentItem = CurrentWO.WOTaskList.FirstOrDefault(x => x.WOTaskNo == iBarcode);
                            if(currentItem != null)
                                currentItem.WOTaskComplete = !currentItem.WOTaskComplete;
                        }
                    }
                    break;
                default:
                    break;
            }

            // Always reports success, including for unknown types, for a missing work order, and
            // when no task matches.
            return 1;
        }

        /// <summary>
        /// Access to the current work order
        /// </summary>
        protected WO CurrentWO
        {
            // Null until a WO object is bound, or when the current item is not a WO.
            get { return wOBindingSource.Current as WO; }
        }

        /// <summary>
        /// Updates the binding source after a delayed binding event
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {
            if (src.Current is WO)
            {
                var wo = (WO)src.Current;
                wOBindingSource.DataSource = wo;

                // If no tasks/items grid exists
                if (String.IsNullOrEmpty(wOTaskBindingSource.DataMember))
                {   //Hide tasks or items grid, whichever needs hiding
                    barItemToggle.Down = !_bViewTasks;
                    ShowTasksOrTaskItems();
                }

                // Values from the launching command apply once, and only to a new work order. The
                // flag is cleared so later rebinds do not overwrite what the user entered.
                if (_bInitializedFromCommand && wo.IsNew)
                {
                    _bInitializedFromCommand = false;

                    // Zero and null both mean "not supplied" and leave the work order's value
                    // unchanged.
                    if (_assetNo.GetValueOrDefault() != 0)
                        wo.AssetNo = _assetNo;

                    if (_WODefNo.GetValueOrDefault() != 0)
                        wo.WODefNo = _WODefNo;
                }

                // The template can no longer be changed on a saved work order of the User type
                // that already has one. Every other case re-enables the editor, because this
                // control is reused across records.
                if (wo.WODefNo.GetValueOrDefault() != 0 && !wo.IsNew && wo.IsWOType(WOTypes.User))
                {
                    wODefIDPopupGridEdit.Properties.ReadOnly = true;
                }
                else
                {
                    wODefIDPopupGridEdit.Properties.ReadOnly = false;
                }

                // Rehooking on every bind keeps exactly one work order subscribed. HookWO unhooks
                // the previous one first.
                HookWO(wo);

                // Labels print by WONo, so printing is disabled until the work order has been
                // saved.
                labelButton.Enabled = !wo.IsNew;
            }
        }

        /// <summary>
        /// Compares the last Work Order Type to the current. On different,
        /// changes the editable status of fields.
        /// </summary>
        /// <param name="woTypeNo">Current Work Order Type</param>
        private void CheckWOTypePermissions(int woTypeNo)
        {
            // _lastWOType starts at -1, so the first real type always runs the checks. After that
            // they run again only when the type changes.
            if (woTypeNo != _lastWOType)
            {
                _lastWOType = woTypeNo;

                bool bStatusChange = WO.HasStatusChangePermissionForType((short)woTypeNo);
                // Status-change permission for the type gates every group below. Assign and Close
                // each add their own access right on top of it.
                bool bEditable = (!IsReadOnly) && bStatusChange;

                wOStatusNameValuePairComboBoxEdit.Properties.ReadOnly = !bEditable;

                bEditable = (!IsReadOnly) && bStatusChange && SecurityManager.Global.CurrentUserHasAccessTo("Work Order:Assign");
                assignedToEmployeePopupGridEdit.Properties.ReadOnly = !bEditable;
                dateAssignedDateEdit.Properties.ReadOnly = !bEditable;
                dateRequiredDateEdit.Properties.ReadOnly = !bEditable;
                dateCreatedDateEdit.Properties.ReadOnly = !bEditable;
                wOCraftCodeLookUpEdit.Properties.ReadOnly = !bEditable;

                bEditable = (!IsReadOnly) && bStatusChange && SecurityManager.Global.CurrentUserHasAccessTo("Work Order:Close");
                dateClosedDateEdit.Properties.ReadOnly = !bEditable;
                wOCloseCommentMemoEdit.Properties.ReadOnly = !bEditable;
            }
        }

        /// <summary>
        /// Unhooks WO object when disposed
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            UnhookWO();
            // The view is saved as "ShowItems", the inverse of _bViewTasks, and PrebindControls
            // reads it back under the same key.
            LocalSettingsCache.Write("Work Order", "ShowItems", !_bViewTasks);

            // The barcode manager is static, so these handlers must be removed here. Otherwise a
            // destroyed page would keep receiving scans.
            BarCodeParsingManager.OnQueryBarCode -= BarCodeParsingManager_OnQueryBarCode;
            BarCodeParsingManager.OnBarCode -= BarCodeParsingManager_OnBarCode;
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Hooks/unhooks property changed for cached property value for unhook on handle destroyed
        /// </summary>
        /// <param name="p">WO object</param>
        private void HookWO(WO p)
        {
            // Unhook before hooking, so rebinding the same or a different work order never
            // attaches the handler twice.
            UnhookWO();

            if (p != null)
            {
                p.PropertyChanged += _hookedWO_PropertyChanged;
                _hookedWO = p;
            }
        }

        /// <summary>
        /// Unhooks property changed from the cache value.
        /// </summary>
        private void UnhookWO()
        {
            if (_hookedWO != null)
            {
                _hookedWO.PropertyChanged -= _hookedWO_PropertyChanged;
                _hookedWO = null;
            }
        }

        /// <summary>
        /// Invokes property changed for WODefNo or AssetNo
        /// </summary>
        /// <param name="sender">Should be WO</param>
        /// <param name="e">Event args</param>
        private void _hookedWO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are compared case-insensitively.
            if ("WODefID".Equals(e.PropertyName, StringComparison.OrdinalIgnoreCase))
                OnWODefChanged();
            else if ("AssetNo".Equals(e.PropertyName, StringComparison.OrdinalIgnoreCase))
                OnAssetChanged();
        }

        /// <summary>
        /// Invoked when the reference Asset object changes, or value
        /// </summary>
        private void OnAssetChanged()
        {
            if (CurrentWO.AssetObject != null)
            {
                UserTableInfo.CopyUserFields(CurrentWO.AssetObject, CurrentWO, UserTableInfo.context.TABLE,
                    false);
            }
        }

        /// <summary>
        /// Invoked when the reference WODef object changes, or value
        /// </summary>
        private void OnWODefChanged()
        {
            if (CurrentWO.WODefObject != null)
            {
                // Applying a template replaces content from the template, so the user must confirm
                // first. Cancel leaves the work order untouched.
                if (WxMessageBox.Show(
                    "Create/update Work Order from Template '{0}'?", MessageBoxButtons.OKCancel,
                    new object[] { CurrentWO.WODefObject.WODefID }) == DialogResult.OK)
                {
                    // Find the parent control
                    var parent = this.FindParentControl<PropertyPageControl>();

                    if (parent != null)
                    {
                        // A dirty work order must save successfully before the template is
                        // applied. If the save fails, nothing is initialised and the data is not
                        // refreshed.
                        if (!CurrentWO.IsDirty || parent.SaveCurrentObjectWithErrorDisplay())
                        {
                            CurrentWO.InitializeFromWODef();

                            // Refres data
                            parent.RefreshData();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialize from a UI command
        /// </summary>
        private void InitializeFromCommand()
        {
            // The flag makes this run once per prebind. PrebindControls clears the flag right
            // before calling here.
            if (!_bInitializedFromCommand)
            {
                _bInitializedFromCommand = true;
                UICommand.InvokeEventArgs args = AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent();
                if (args != null)
                {
                    object obj = args.Target;

                    // The work order's base object is used instead of the work order itself when
                    // it is the command target.
                    if (obj is WO)
                        obj = ((WO) obj).GetBaseObject();

                    if (args != null)
                    {
                        // The checks run in order, and the first matching type wins. An Asset is
                        // tested before ILinkToAsset. Only a schedule supplies both a template and
                        // an asset.
                        if (obj is Asset)
                            _assetNo = ((Asset) obj).AssetNo;
                        else if (obj is ILinkToAsset)
                            _assetNo = ((ILinkToAsset) obj).AssetNo;
                        else if (obj is WODef)
                            _WODefNo = ((WODef) obj).WODefNo;
                        else if (obj is WODefSchedule)
                        {
                            _WODefNo = ((WODefSchedule) obj).WODefNo;
                            _assetNo = ((WODefSchedule) obj).AssetNo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Insures that a change to the type or status name value pair causes
        /// the WOTypeNo or WOStatusNo fields to be validated
        /// </summary>
        /// <param name="control">Bound control</param>
        /// <param name="obj">Business object</param>
        /// <param name="property">Property name</param>
        /// <returns>Result of the check</returns>
        protected override bool CheckAndSetError(Control control, Csla.Core.BusinessBase obj, string property)
        {
            bool result = base.CheckAndSetError(control, obj, property);
            // The name-value-pair properties carry no rules of their own. When their check finds
            // no error, the check is repeated on the underlying number field so its errors show on
            // this control.
            if (!result)
            {
                if (property == "WOTypeNameValuePair")
                    result = base.CheckAndSetError(control, obj, "WOTypeNo");
                else if (property == "WOStatusNameValuePair")
                    result = base.CheckAndSetError(control, obj, "WOStatusNo");
            }
            return result;
        }

        /// <summary>
        /// Adds an item to the list
        /// </summary>
        /// <param name="sender">Sender of message</param>
        /// <param name="e">ItemClickEventArgs args</param>
        private void barItemAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Taking focus off the grid first ends any open cell edit, so the new object is added
            // to a list with no pending edits.
            Focus();    //Removes focus from the grid before adding item
            wxGridView1.AddNewObject(wOTaskBindingSource, true);
        }

        /// <summary>
        /// Deletes an object from the grid
        /// 1) ask permission
        /// 2) remove object
        /// </summary>
        /// <param name="sender">Sender of message</param>
        /// <param name="e">ItemClickEventArgs args</param>
        private void barItemDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Focus moves off the grid and the editor closes before Current is read, so the
            // deletion sees the committed row values.
            Focus();    //Removes focus from the grid before deleting item
            wxGridView1.CloseEditor();

            if (_bViewTasks)
            {
                var cur = wOTaskBindingSource.Current as WOTask;
                if (cur != null)
                {
                    bool bCanDelete = true;
                    // New tasks are removed without a prompt. A saved task first goes through
                    // CanDeleteKey. If that passes, the user must confirm. Because of
                    // short-circuit evaluation, bCanDelete stays true for new tasks and when the
                    // user cancels, so neither case reaches the scheduled-delete branch.
                    if (cur.IsNew || 
                        ((bCanDelete = WOTask.CanDeleteKey(cur.WOTaskNo))
                            && System.Windows.Forms.DialogResult.Yes == WxMessageBox.Show(
                                    ValviVik.CribMaster.BOL.Properties.Resources.IDS_DELETESELECTEDTASKFROMTHEWORKORDER,
                                    System.Windows.Forms.MessageBoxButtons.YesNo,
                                    System.Windows.Forms.MessageBoxIcon.Question)))
                    {
                        CurrentWO.RemoveTask(cur.WOTaskNo);
                    }
                    else if (!bCanDelete)
                    {   //Schedule delete
                        // Only reached when CanDeleteKey refused the direct delete. The removal
                        // goes through a command instead of removing the task here.
                        Dispatcher.ExecuteCommand(
                                "DeleteChildObjectCommand", this, cur);
                    }
                }   
            }
            else
            {
                var cur = wOTaskBindingSource.Current as WOTaskItem;
                if (cur != null)
                {
                    if ( cur.IsNew ||
                            System.Windows.Forms.DialogResult.Yes == WxMessageBox.Show(
                                "Press yes to remove {0} items '{1}' from Work Order",
                                System.Windows.Forms.MessageBoxButtons.YesNo,
                                System.Windows.Forms.MessageBoxIcon.Question,
                                cur.TaskQuantity, cur.ItemNumber))
                    {
                        // Items are removed through the binding source, unlike tasks, which go
                        // through the work order by task number.
                        wOTaskBindingSource.RemoveCurrent();
                    }
                }   

            }
        }

        /// <summary>
        /// Edits a task number
        /// </summary>
        /// <param name="sender">Sender of message</param>
        /// <param name="e">ItemClickEventArgs args</param>
        private void barItemEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Return focus to this control (prevents rowhandle changes and SaveEdits after save during SaveCurrentValue)
            Focus();
            EditTask();
        }

        private void EditTask()
        {
            var cur = wOTaskBindingSource.Current as WOTask;
            if (cur != null)
            {
                //If it exists in the database, view propertypage
                if (cur.TaskNo.GetValueOrDefault() != 0)
                {
                    // View Task Properties
                    Dispatcher.ExecuteCommand("PropertyPageByKey", this,
                        new PropertyPageViewByKeyCommand.CommandArgs(typeof (Task),
                            cur.TaskNo));
                }
            }
        }

        /// <summary>
        /// Dynamic filter for assigned to employee
        /// </summary>
        /// <param name="sender">Sender of message</param>
        /// <param name="args">args</param>
        private void assignedToEmployeePopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
            // The filter depends on the work order and its craft code. It is kept so
            // OnGetForceReload can tell when the list has gone stale.
            SQLFilterBuilder filterBuilder = WO.SetEmployeeFilter(CurrentWO, CurrentWO.WOCraftCode);
            args.DataSource = ObjectListFactory.GetLookupList(typeof(EMPLOYEE), filterBuilder, String.Empty);
            _lastEmployeeFilter = filterBuilder;
        }

        /// <summary>
        /// Forces a reload if the current filter is different
        /// </summary>
        /// <param name="sender">Sender of message</param>
        /// <param name="args">args</param>
        private void assignedToEmployeePopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args)
        {
            SQLFilterBuilder filterBuilder = WO.SetEmployeeFilter(CurrentWO, CurrentWO.WOCraftCode);

            // If a new filter, refresh the cache
            args.Result = !filterBuilder.Equals(_lastEmployeeFilter);
        }

        /// <summary>
        /// Toggles view on click
        /// </summary>
        /// <param name="sender">Sender of message</param>
        /// <param name="e">ItemClickEventArgs args</param>
        private void barButtonItemToggle_ItemClick(object sender, ItemClickEventArgs e)
        {
            ToggleView();
            // Keeps the toggle button's pressed state matching the view after the flip: pressed
            // means the item view.
            barItemToggle.Down = !_bViewTasks;
        }

        /// <summary>
        /// Toggle views tasks vs items. Calls ShowTasksOrTaskItems
        /// </summary>
        private void ToggleView()
        {
            _bViewTasks = !_bViewTasks;
            ShowTasksOrTaskItems();
        }

        private void ShowTasksOrTaskItems()
        {
            // If toggle is down
            if (!_bViewTasks)
                ShowTaskItems();
            else
                ShowTasks();

            layoutControlGroup1.Text = _bViewTasks ? "Work Order Task List" : "Work Order Item List";

            // Moving, reordering and opening properties apply only to tasks, so they are disabled
            // in the item view.
            barItemMoveDown.Enabled = _bViewTasks;
            barItemMoveUp.Enabled = _bViewTasks;
            barItemEdit.Enabled = _bViewTasks;
        }

        /// <summary>
        /// Shows Tasks and hides TaskItem grid columns
        /// </summary>
        private void ShowTasks()
        {
            // Save current column settings
            if (!String.IsNullOrEmpty(wxGridView1.ColumnProfileKey) &&
                _taskProfileKey != wxGridView1.ColumnProfileKey)
            {
                GridViewManager.CacheColumns(wxGridView1);
            }

            // Enable multi-line view
            wxGridView1.OptionsView.RowAutoHeight = true;

            wxGridView1.ColumnProfileKey = _taskProfileKey;
            wxGrid1.EntityType = typeof(WOTask);
            wOTaskBindingSource.DataMember = "WOTaskList";

            GridViewManager.SetColumns(wxGridView1);
        }

        /// <summary>
        /// Shows TaskItems and hides Task grid columns
        /// </summary>
        private void ShowTaskItems()
        {
            // Save current column settings
            if (!String.IsNullOrEmpty(wxGridView1.ColumnProfileKey) &&
                _taskItemsProfileKey != wxGridView1.ColumnProfileKey)
            {
                GridViewManager.CacheColumns(wxGridView1);
            }

            wxGridView1.ColumnProfileKey = _taskItemsProfileKey;
            wxGridView1.EntityType = typeof (WOTaskItem);
            wOTaskBindingSource.DataMember = "WOTaskItemList";

            GridViewManager.SetColumns(wxGridView1);

            // Disable multi-line view
            wxGridView1.OptionsView.RowAutoHeight = false;
        }

        /// <summary>
        /// Moves a step down in sequence
        /// </summary>
        /// <param name="sender">Sender of message</param>
        /// <param name="e">ItemClickEventArgs args</param>
        private void barItemMoveDown_ItemClick(object sender, ItemClickEventArgs e)
        {
            Focus();    //Removes focus from the grid before moving item
            // Take the row from the grid view, not from the binding source's Current. The move
            // handlers rely on this to avoid failures when edits are saved.
            WOTask cur = wxGridView1.GetFocusedRow() as WOTask;   //DO NOT USE Current or SaveEdits will fail
            if (cur != null)
            {
                // The step of 1 moves the task past one neighbour. SortGridBySequence must follow,
                // or the grid keeps its old order even though the sequence values have changed.
                ResequenceHelper<WOTask>.MoveDown(CurrentWO.WOTaskList, cur, 1);

                this.SortGridBySequence();
            }
        }

        /// <summary>
        /// Moves a step up in sequence
        /// </summary>
        /// <param name="sender">Sender of message</param>
        /// <param name="e">ItemClickEventArgs args</param>
        private void barItemMoveUp_ItemClick(object sender, ItemClickEventArgs e)
        {
            Focus();    //Removes focus from the grid before moving item
            WOTask cur = wxGridView1.GetFocusedRow() as WOTask;
            if (cur != null)
            {
                // Same rule as moving down: change the sequence in the work order's task list
                // first, then re-sort the grid by WOTaskSequence.
                ResequenceHelper<WOTask>.MoveUp(CurrentWO.WOTaskList, cur, 1);

                this.SortGridBySequence();
            }
        }

        /// <summary>
        /// Resort the grid
        /// </summary>
        private void SortGridBySequence()
        {
            wxGridView1.SortByField("WOTaskSequence", DevExpress.Data.ColumnSortOrder.Ascending);
        }

        private void wxGridView1_RowCellReadOnly(object sender, WxGridView.RowCellReadOnlyEventArgs e)
        {
            // If viewing items
            if (!_bViewTasks)
            {
                var woti = wxGridView1.GetRow(e.RowHandle) as WOTaskItem;
                // Each item decides, field by field, which of its cells can be edited.
                if (woti != null && !woti.AllowFieldEdit(e.Column.FieldName))
                {
                    e.ReadOnly = true;
                }
            }
            else // Viewing tasks
            {
                var woti = wxGridView1.GetRow(e.RowHandle) as WOTask;
                // The TaskNo of a saved task is locked. Only new rows can choose their task.
                if (woti != null && !woti.IsNew)
                {
                    if (e.Column.FieldName.Equals("TaskNo", StringComparison.OrdinalIgnoreCase))
                    {
                        e.ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Forces tasknolookup to readonly after edit (member readonly cannot be modified)
        /// </summary>
        /// <param name="sender">Sender of message</param>
        /// <param name="e">custom edit event args</param>
        private void wxGridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // The repository item is shared, so its read-only flag is reset on every cell.
            // Otherwise the state of one row would carry over to the next.
            e.RepositoryItem.ReadOnly = wxGridView1.IsReadOnly(e.RowHandle, e.Column);
        }

        /// <summary>
        /// Handles custom edit button attached to AssetID
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Edit arguments</param>
        private void assetIDPopupGridEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Ellipsis && CurrentWO != null)
            {
                // A zero or null asset number has no record to open.
                if ((CurrentWO.AssetNo ?? 0) != 0)
                {   //Verify that key is not 0
                    Dispatcher.ExecuteCommand("PropertyPageByKey", 
                        this, new PropertyPageViewByKeyCommand.CommandArgs(
                        typeof(Asset), CurrentWO.AssetNo));
                }
            }
        }

        /// <summary>
        /// Handles custom edit button attached to WODefID
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Edit arguments</param>
        private void wODefIDPopupGridEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Ellipsis && CurrentWO != null)
            {
                // A zero or null template number has no record to open.
                if ((CurrentWO.WODefNo ?? 0) != 0)
                {   //Verify that key is not 0
                    Dispatcher.ExecuteCommand("PropertyPageByKey",
                        this, new PropertyPageViewByKeyCommand.CommandArgs(
                        typeof(WODef), CurrentWO.WODefNo));
                }
            }
        }

        /// <summary>
        /// On double click event in grid, views the current task
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void wxGridView1_DoubleClick(object sender, EventArgs e)
        {
            EditTask();
        }

        /// <summary>
        /// Validate WOStatus changes
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">cancel args</param>
        private void wOStatusNameValuePairComboBoxEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // NameValuePair!!! While control values!!!
            if (CurrentWO.WOStatusNameValuePair.GetType() != wOStatusNameValuePairComboBoxEdit.EditValue.GetType())
            {
                wOStatusNameValuePairComboBoxEdit.EditValue = CurrentWO.WOStatusNameValuePair;
            }
        }

        /// <summary>
        /// Processes asset ID label button
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void labelButton_Click(object sender, EventArgs e)
        {
            CmCrystal.PrintOneRecordReport("Label WO.Rpt", "WO.WONO",
                    CurrentWO.WONo, PrintCode.Background);
        }

        /// <summary>
        /// Opens kit lookup
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void barItemKitLookup_ItemClick(object sender, ItemClickEventArgs e)
        {
            Focus();    //Removes focus from the grid before adding kit

            if (CurrentWO != null)
            {
                var frmKitLookup = new KitLookupForm();
                if (frmKitLookup.ShowDialog() == DialogResult.OK)
                {
                    // Each kit is loaded by item number with the chosen quantity, and its items
                    // are added to the work order.
                    foreach (KeyValuePair<object, int> kv in frmKitLookup.ValueCache)
                    {
                        var kit = KitBOM.Get(new KitBOM.Criteria(
                                ((INVENTRY)kv.Key).ItemNumber, "", kv.Value));

                        kit.AddKitItemsToWorkOrder(CurrentWO);
                    }

                    // Kits add items, so the grid switches to the item view. If it already shows
                    // items, its data is only refreshed.
                    if (_bViewTasks)
                        this.ToggleView();
                    else
                        wxGrid1.RefreshDataSource();
                }
            }
        }

private int _lastWOType = -1;
        /// <summary>
        /// Checks view permissions for Work Order type
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">args</param>
        private void wOTypeNameValuePairComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            var nvp = wOTypeNameValuePairComboBoxEdit.EditValue as Csla.NameValueListBase<short, string>.NameValuePair;
            if (nvp != null)
                if (nvp.Key >= 0)
		        {
                    CheckWOTypePermissions(nvp.Key);

                    if (CurrentWO != null && CurrentWO.IsNew)
                        LocalSettingsCache.Write("Settings", "LastWOType", (int)nvp.Key);
                }
        }

        /// <summary>
        /// Processes recalculate button for WOCost
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">args</param>
        private void wOCostTextEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.OK)
            {
                // Find the parent control
                var parent = this.FindParentControl<PropertyPageControl>();
                if (parent != null)
                {
                    // Cost is computed only on saved data. A dirty work order must save first, and
                    // if that save fails no computation or refresh takes place.
                    if (!CurrentWO.IsDirty || parent.SaveCurrentObjectWithErrorDisplay())
                    {
                        ControlHelper.ExecuteWithCursor(Cursors.WaitCursor, () => CurrentWO.ComputeWOCost());

                        // Refres data
                        parent.RefreshData();
                    }
                }
            }
        }

        /// <summary>
        /// Invoked when parsing the edit values of any
        /// nullable text edit control created in this form.
        /// 
        /// Remeber that each control has a mask editor for
        /// acceptable values.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void NullableField_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            NullableTextEdit.HandleParseEditValue(e);
        }

	}
}
