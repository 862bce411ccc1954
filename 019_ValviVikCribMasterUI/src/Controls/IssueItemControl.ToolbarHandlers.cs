/*
 * Handles the issue control's toolbar, grid and manager events. Employee and user-field changes
 * refresh the restricted-items toggle and the bin list, and posted transactions swap refreshed
 * items back into the pick list. Typed or scanned entries are resolved to a serial, item, UPC code
 * or crib-bin before being added. Toolbar buttons open kit, substitute and reservation dialogs,
 * print pick lists and turn the pick list into a saved reservation. Most handlers read or change
 * the shared _manager and PickList, and the print and reserve handlers commit pending grid and
 * binding edits before reading them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraPrinting;
using ValviVik.CribMaster.BOL.ATR;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using static ValviVik.CribMaster.BOL.Managers.KitManager;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using static ValviVik.CribMaster.Data.RFID;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Util;
using ValviVik.Crystal.Interface;
using BinManager = ValviVik.CribMaster.BOL.Managers.BinManager.BinManager;

namespace ValviVik.CribMaster.UI.Controls
{
    public partial class IssueItemControl
        : DelayedBindingControl
    {
        /// <summary>
        /// Recomputes the restricted toggle first, then calls RefreshBinListIfFilterChanged, so the
        /// toggle already reflects the new user-field context when the bin list is reconsidered.
        /// </summary>
        private void _manager_UserFieldContextChanged(object sender, EventArgs e)
        {
            AutoSetRestrictedButton();
            RefreshBinListIfFilterChanged();
        }

        /// <summary>
        /// When the manager excludes unrestricted items, the toggle is forced down and disabled.
        /// Otherwise it is re-enabled and restored from _restrictedItemsOnly. This method never
        /// writes _restrictedItemsOnly, so the user's own choice comes back once the forced state
        /// is lifted.
        /// </summary>
        private void AutoSetRestrictedButton()
        {
            if (_manager.IsExcludeUnrestricted())
            {
                barItemRestricted.Down = true;
                barItemRestricted.Enabled = false;
            }
            else
            {
                barItemRestricted.Enabled = true;
                barItemRestricted.Down = _restrictedItemsOnly;
            }
        }

        /// <summary>
        /// EmployeeChanging listeners can veto this follow-up work. If it is not vetoed, the
        /// toggle, bin list and pick-list checks are refreshed. Return is enabled only with an
        /// employee and the ReturnItems command enabled, and toolbag only with an employee. A veto
        /// leaves every button in its previous state.
        /// </summary>
        private void IssueManager_EmployeeChanged(object sender, EventArgs e)
        {
            if (RaiseEmployeeChanged()) 
            {
                AutoSetRestrictedButton();
                
                RefreshBinList();
                PickList.Recheck();

                barItemReturn.Enabled = _manager.Employee != null && Dispatcher.IsEnabled("ReturnItems", this);
                barItemToolbag.Enabled = (_manager.Employee != null);

            }
        }

        private bool RaiseEmployeeChanged()
        {
            // Starts false, so with no EmployeeChanging subscriber the change goes ahead. With a
            // subscriber, the handler's Cancel value is returned negated. A handler that sets Cancel
            // = true suppresses the refresh, and false lets it run.
            bool cancel = false;
            if (EmployeeChanging != null)
            {
                // The args carry _manager.EmployeeID as it stands when the event is raised, so
                // handlers can judge the employee now set on the manager.
                EmployeeChangingEventArgs changingEventArgs = new EmployeeChangingEventArgs { EmployeeID = _manager.EmployeeID };
                EmployeeChanging(this, changingEventArgs);
                cancel = changingEventArgs.Cancel;
            }

            return !cancel;
        }

        /// <summary>
        /// Re-invokes itself on the UI thread when raised from another thread, because it touches
        /// the grid and bar controls. Only a transaction flagged ExecutedOK changes the pick list
        /// or refreshes the grid. The progress editor goes back to its default show mode on every
        /// outcome that reaches the end.
        /// </summary>
        private void _manager_TransactionResult(object sender, IssueEventProxy.TransactionEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new TransactionResultHandler(_manager_TransactionResult), new object[] { sender, e });
                return;
            }

            if ((e.TransactionArg.Flags & TransactionFlags.ExecutedOK) != 0)
            {
                var updateItem = e.TransactionArg;
                // IndexOf gives -1 when the posted item is no longer in the pick list; then no
                // entry is replaced and only the grid is refreshed.
                var index = PickList.IndexOf(updateItem);

                // Regenerate requested bin information, because quantities have already been changed by the posting that
                //  just occurred. Then reset the object in the pick list because the update item has been deserialized and 
                //  affiliated objects (e.g. CurrentStation, BinQuantityChanger, etc) have been assigned newly-created copies.
                if (index >= 0)
                {
                    var pickItem = PickList[index];
                    STATION.Refresh(pickItem.CurrentStation);
                    pickItem.CurrentStation.InventoryItem = null;
                    PickList[index] = updateItem;
                }

                issueBinWxGrid.Refresh();
            }

            barProgress.EditorShowMode = EditorShowMode.Default;
        }
        /// <summary>
        /// Builds the serial-ID lookup editor and adds it to the issue grid's repository, so
        /// issueBinGridView_CustomRowCellEditForEditing can hand it to SerialID cells. Its view
        /// keeps its own column profile key, and rows in Inventory status are drawn with the
        /// inactive text appearance.
        /// </summary>
        private void InitializeISerialIDLookup()
        {
            this.repositoryItemLookUpEdit1 = ColumnEditHelper.GetTableLookupEditor(typeof(ItemSerial), "Serial ID", false /* Lazy ValueMember != StatusCode binding */);
            WxGridView.SetColumnEdits(typeof(ItemSerial), repositoryItemLookUpEdit1.View.Columns, repositoryItemLookUpEdit1.View.GridControl.RepositoryItems);
            ShowDefaultItemSerialGridLookupColumns();

            // The cast expects the lookup's view to be a WxGridView; the event hookups below use
            // grid without a null check.
            var grid = repositoryItemLookUpEdit1.View as WxGridView;
            grid.ResetColumns += (s, e) =>
            {
                // Default visible columns must be reset here. Theming from WxGridView.Theme is 
                //  automatically reset *after* columns are restored from profile, wiping out customized column visibility.
                ShowDefaultItemSerialGridLookupColumns();
            };

            this.repositoryItemLookUpEdit1.DataSource = this.itemSerialBindingSource;
            this.issueBinGridView.GridControl.RepositoryItems.Add(this.repositoryItemLookUpEdit1);

            grid.ColumnProfileKey = "ISSUE-ItemSerialLookup";

            // Serials whose status is Inventory get the inactive appearance combined in, so they
            // stand out from the other rows in the dropdown.
            grid.RowCellStyle += (s, e) =>
            {
                if (grid.GetRow(e.RowHandle) is ItemSerial obj)
                {
                    if (obj.IsStatus(GaugeStatuses.Inventory))
                    {
                        e.CombineAppearance(grid.InactiveTextAppearance);
                    }
                }
            };
        }

        /// <summary>
        /// Makes twelve fixed columns the visible ones. It runs at setup and again on every
        /// ResetColumns, so these defaults apply after a profile reset as well.
        /// </summary>
        private void ShowDefaultItemSerialGridLookupColumns()
        {
            GridViewManager.ShowColumns((WxGridView)repositoryItemLookUpEdit1.View, new[] {
                "SerialID", 
                "Status", 
                "StatusDate",
                "AssemblyStatus",
                "DateLastIssue",
                "Locked",
                "HomeCrib", 
                "DateLastCount",
                "StatusReasonCode",
                "Comments",
                "DateInService",
                "ExpirationDate"
            });
        }

        /// <summary>
        /// Chooses the editor as each cell starts editing. SerialID cells get the serial lookup
        /// after its list is rebuilt for that row's bin. Quantity cells get the spin editor bounded
        /// by the row's stock. The same repositoryItemSpinEdit1 instance serves every row, so its
        /// limits are set again on each edit.
        /// </summary>
        private void issueBinGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (this.issueBinGridView.IsDataRow(e.RowHandle))
            {
                if (e.Column.FieldName == "SerialID")
                {
                    IssueBin b = (IssueBin)this.issueBinGridView.GetRow(e.RowHandle);
                    this.UpdateSerialIDList(b);
                    e.RepositoryItem = this.repositoryItemLookUpEdit1;
                }
                else if (e.Column == this.colQuantity)
                {
                    IssueBin b = (IssueBin)this.issueBinGridView.GetRow(e.RowHandle);
                    // For a non-serialized station the maximum is the bin quantity and the step is
                    // the default quantity. For example, a bin holding 40 with a default of 5
                    // allows up to 40 in steps of 5. A null BinQuantity gives a maximum of 0.
                    if (b.StationObject != null && !b.StationObject.IsSerialized)
                    {
                        repositoryItemSpinEdit1.MaxValue = (decimal)b.StationObject.BinQuantity.GetValueOrDefault();
                        repositoryItemSpinEdit1.Increment = (decimal)b.StationObject.EffectiveDefaultQty;
                    }
                    else
                    {
                        // Serialized stations, and rows without a station, are capped at 1.
                        // Increment is not set here, so it keeps the value from the last
                        // non-serialized row edited.
                        repositoryItemSpinEdit1.MaxValue = 1;
                    }
                }
            }
        }

        private void barItem_NotImplemented(object sender, ItemClickEventArgs e)
        {
            Dispatcher.ExecuteCommand("NotImplemented", e.Item);
        }

        #region Properties button handler

        /// <summary>
        /// Does nothing without a current station; otherwise it opens the STATION property page
        /// keyed by the station's CribBin.
        /// </summary>
        private void barItemProperties_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CurrentStation != null)
            {
                Dispatcher.ExecuteCommand("PropertyPageByKey", this, new Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(STATION), CurrentStation.CribBin));
            }
        }

        #endregion

        #region Generic Current Station Command handler

        /// <summary>
        /// Shared by buttons whose Tag holds a command name. A missing or non-string Tag falls back
        /// to NotImplemented. CurrentStation is passed even when it is null.
        /// </summary>
        private void barItemTagCommandHandler_CurrentStation(object sender, ItemClickEventArgs e)
        {
            var command = e.Item.Tag as String;
            if (command == null)
            {
                command = "NotImplemented";
            }

            Dispatcher.ExecuteCommand(command, this, CurrentStation);

        }
        #endregion

        #region Bin list ItemID lookup events

        /// <summary>
        /// Enter in the item box processes the typed text with serial-ID lookup allowed, then
        /// selects the text so the next scan or entry replaces it.
        /// </summary>
        private void repositoryItemMRUEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return && sender is MRUEdit)
            {
                var edit = (MRUEdit)sender;

                var data = edit.Text;
                ProcessItemEntry(data, true);
                
                // reset after processing...
                edit.SelectAll();

            }
        }

        /// <summary>
        /// Resolves the entry in a fixed order and stops at the first match: serial ID, serial
        /// alternate scan code, item number, UPC code, then crib-bin. Empty or null input does
        /// nothing. A serial or crib-bin match is added at once, while an item goes through the
        /// assembly choice below. Input that matches none of these shows the not-found message with
        /// the text.
        /// </summary>
        private void ProcessItemEntry(string data, bool bAttemptSerialID)
        {
            if (!string.IsNullOrEmpty(data))
            {
                // Try to find the data as serial ID
                if (bAttemptSerialID)
                {
                    if (ItemSerial.Exists(data))
                    {
                        var ser = ItemSerial.Get(data);
                        AddSerialId(ser, true);
                        return;
                    }
                    // The count check comes first, so GetFirst runs only when some serial has this
                    // alternate scan code; the first such serial is added.
                    if (ItemSerial.Count("ALTSCANCODE={0}", data) > 0)
                    {
                        AddSerialId(ItemSerial.GetFirst("ALTSCANCODE={0}", string.Empty, data), true);
                        return;
                    }
                }

                // Next Try as Item Number
                var inv = INVENTRY.Get(data);
                if (inv == null)
                {
                    // Try to find the data as UPCCode
                    inv = INVENTRY.GetFirst("UPCCode={0}", string.Empty, data);
                }
                if (inv == null)
                {
                    // Try to find the crib-bin
                    if (STATION.CribOf(data, false) > 0)
                    {
                        var station = STATION.Get(data);
                        if (station != null)
                        {
                            PickList.AddBin(station);
                            return;
                        }
                    }
                    WxMessageBox.Show(Resources.IDS_MSG_ITEMUPCNOTFOUND, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand, data);
                    return;
                }

                // qty starts at 1, so when the standard issue is skipped the kit branch below
                // still runs.
                var qty = 1;
                bool bUseStandardNissue = true;
                // For assemblies that have bins, Yes issues from stock and then adds kit
                // components if that issued anything. No adds only the kit components, and Cancel
                // stops. An assembly with no bins adds only the kit components.
                if (inv.IsItemType(ItemTypes.Assembly))
                {
                    // Check for assembly bins...
                    if (STATION.Count( "ITEM = {0}", inv.ItemNumber) > 0)
                    {
                        var result = WxMessageBox.Show(Resources.IDS_MSG_ISSUEASASSEMBLY, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, inv.ItemNumber);
                        if (result == DialogResult.Cancel)
                        {
                            return;
                        }
                        else if (result == DialogResult.No)
                        {
                            bUseStandardNissue = false;
                        }
                    }
                    else
                    {
                        bUseStandardNissue = false;
                    }
                }

                if (bUseStandardNissue)
                {
                    // issue standard quantity at crib with stock, do not add to PickList
                    qty = this.GetBin( inv, inv.DefaultQty.GetValueOrDefault(1));
                }

                // Add Kit components to requested BOM (but not to Pick List manually, the user can print the bill of materials for
                // kit fulfillment)
                if (qty > 0 && inv.IsItemType(ItemTypes.Assembly))
                {
                    // The criteria ask for components of one kit (quantity 1) of this assembly.
                    var kitBom = KitBOM.Get(new KitBOM.Criteria(inv.ItemNumber, string.Empty, 1));
                    this.AddKitItems(kitBom);
                }

            }
        }

        #endregion

        #region Barbutton event handlers

        /// <summary>
        /// Stops unless CanAddItems(true) passes. The kit list is loaded with the manager's
        /// kit-only filter before the dialog opens, so an empty result gives a message instead of
        /// an empty dialog. Each selected kit adds BOM components for its chosen quantity, and the
        /// optional setup and netting reports print once per kit.
        /// </summary>
        private void barItemKitLookup_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CanAddItems(true))
            {
                return;
            }

            using (var form = new KitLookupForm())
            {
                form.Filter = _manager.GetItemFilter(IssueManager.FilterOptions.KitItemsOnly);
                form.ShowPrintingOptions(true);

                var data = form.GetKitList();
                if (data == null || data.Count == 0)
                {
                    WxMessageBox.Show("No Kit items found that can be used at this time. Access or other restrictions may apply.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (form.ShowDialog() == DialogResult.OK)
                {
                    foreach (var item in form.ValueCache)
                    {
                        var kitItem = (INVENTRY)item.Key;

                        // Add Kit components to requested BOM
                        var kitBom = KitBOM.Get(new KitBOM.Criteria(kitItem.ItemNumber, string.Empty, item.Value));
                        this.AddKitItems(kitBom);

                        if (form.PrintKitSetupReport)
                        {
                            CmCrystal.PrintOneRecordReport("KitSetup.rpt", "Kit.KitNumber", kitItem.ItemNumber, PrintCode.SkipSetup);
                        }

                        if (form.PrintKitNettingReport )
                        {
                            // Netting data is generated for the manager's employee before the
                            // netting report prints. That report is filtered by the current user's
                            // ID, not by the kit.
                            kitBom.GenerateKitNettingData(_manager.EmployeeID, _manager);
                            CmCrystal.PrintOneRecordReport("KitNetting.rpt", "PickList.CribEmplNumber", EMPLOYEE.GetCurrentUserId(), PrintCode.SkipSetup);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the bin quantity change command on the current bin. The station is saved through
        /// BinList only when the command left a BinQuantityChanger assigned on it.
        /// </summary>
        private void barItemAdjust_ItemClick(object sender, ItemClickEventArgs e)
        {
            var station = sTATIONBindingSource.Current as STATION;
            if (station != null)
            {
                Dispatcher.ExecuteCommand("BinQuantityChangeCommand", this, station);

                if (station.BinQuantityChanger != null)
                {
                    ((IEditableRootList<STATION>)BinList).SaveItem(station);
                }
            }
        }

        /// <summary>
        /// Greys rows whose bin quantity is 0 or null, or whose StopIssue flag is set. Negative row
        /// handles belong to non-data rows and are skipped.
        /// </summary>
        private void stationGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            var gridView = sender as GridView;
            if (e.RowHandle >= 0)
            {
                var obj = gridView.GetRow(e.RowHandle) as STATION;
                if (obj != null)
                {
                    if (obj.BinQuantity.GetValueOrDefault() == 0 || obj.StopIssue == true)
                    {
                        e.Appearance.ForeColor = SystemColors.GrayText;
                    }
                }
            }
        }

        #endregion

        private void issueManagerPopupGridEdit_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the Combo-kind button, and only while a work order ID is set, triggers Reset;
            // any other button click is ignored here.
            if (e.Button.Kind == ButtonPredefines.Combo && !string.IsNullOrEmpty(_manager.WOID))
            {
                // If the popup edit has faked the button back into place as a dropdown button
                //  clicking such dropdown logically implies the shared drop down list clear command rather than
                //  a WO selector...
                Reset();
            }
        }

        /// <summary>
        /// Commits pending edits, then builds one PickList record for each uncommitted pick entry.
        /// Each record copies the manager's six user fields with their descriptions, the employee,
        /// and the entry's bin, item, quantity and serial. Committed entries are skipped. With the
        /// local PickCMAX option on, every saved record also sends an OPEN telegram. The report
        /// prints even when the pick list is empty.
        /// </summary>
        private void barItemPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            issueManagerBindingSource.EndEdit();

            var pickList = PickListList.Create();
            var count = PickList.Count;
            if (count > 0)
            {
                // Crib-MAX pick lists setting
                var createCmax = LocalSettingsCache.Get("Options", "PickCMAX", false);

                for (int i = 0; i < count; i++)
                {
                    var b = PickList[i];
                    if (!b.IsCommitted)
                    {
                        var pick = ValviVik.CribMaster.Data.PickList.Create();
                        pick.User1 = _manager.User1;
                        pick.User2 = _manager.User2;
                        pick.User3 = _manager.User3;
                        pick.User4 = _manager.User4;
                        pick.User5 = _manager.User5;
                        pick.User6 = _manager.User6;

                        IUserTableDataCache userFieldDesc = _manager;

                        pick.User1Desc = userFieldDesc.UserTableDataCache.User1Description;
                        pick.User2Desc = userFieldDesc.UserTableDataCache.User2Description;
                        pick.User3Desc = userFieldDesc.UserTableDataCache.User3Description;
                        pick.User4Desc = userFieldDesc.UserTableDataCache.User4Description;
                        pick.User5Desc = userFieldDesc.UserTableDataCache.User5Description;
                        pick.User6Desc = userFieldDesc.UserTableDataCache.User6Description;

                        pick.CribBin = b.CribBin;
                        pick.ItemNumber = b.ItemNumber;
                        pick.ItemName = b.Description1;
                        pick.Quantity = b.Quantity;
                        pick.SerialID = b.SerialID;
                        pick.EmployeeNumber = _manager.EmployeeID;
                        pick.EmployeeName = _manager.EmployeeName;

                        pickList.Add(pick);
                    }
                }

                // Save returns the saved list, which replaces the local one so the telegrams below
                // are built from the saved records.
                pickList = (PickListList)pickList.Save();

                if (createCmax)
                {
                    foreach (var pick in pickList)
                    {
                        var transact = CMAXTelegram.Create();
                        transact.CribBin = pick.CribBin;
                        transact.Action = "OPEN";
                        transact.Person = pick.EmployeeNumber;
                        transact.Quantity = pick.Quantity.ToString();
                        // BinQuantity carries the same text as Quantity.
                        transact.BinQuantity = transact.Quantity;
                        // For example, quantity 3 in crib-bin 1-A01 for item 100 named Drill gives
                        // "PICK 3 FROM BIN 1-A01 +ITEM 100 Drill FOR " followed by the record's
                        // CribEmplName.
                        transact.Instructions = string.Format("PICK {0} FROM BIN {1} +ITEM {2} {3} FOR {4}", transact.Quantity, transact.CribBin, pick.ItemNumber, pick.ItemName, pick.CribEmplName);
                        transact.BatchID = pick.PickListBatchID.ToString();
                        CMaxManager.Global.DoCMAX(transact);
                    }
                }
            }
            // Runs outside the count check, so the pick-list report, filtered by the current
            // user's ID, always prints.
            CmCrystal.PrintOneRecordReport("Picklist.rpt", "PickList.CribEmplNumber", EMPLOYEE.GetCurrentUserId(), PrintCode.SkipSetup);
        }

        /// <summary>
        /// Turns the whole pick list into one reservation. If CreateReservation throws, list events
        /// are turned back on and the exception is rethrown. Validation errors while saving are
        /// shown in a message instead. ReservationCreated handlers may then mark the reservation
        /// handled.
        /// </summary>
        private void barItemReserve_ItemClick(object sender, ItemClickEventArgs e)
        {
            EndEditing();

            // only create a reservation when items are present...
            if (PickList.Count > 0)
            {
                // Create a reservation from the selected issue bins...
                barStaticItem1.Caption = String.Format("Generating reservation for {0} items...", PickList.Count);

                // The manager's BinList is replaced with the whole pick list, so the reservation
                // reflects exactly the current picks.
                // List-changed events stay off while BinList is rebuilt and saved; the finally block
                // turns them back on and resets the bindings.
                issueManagerBindingSource.RaiseListChangedEvents = false;
                _manager.BinList.Clear();
                _manager.BinList.AddRange(PickList);

                Reservation reservation;
                try
                {
                    // A reservation that fails IsValid is not saved; its broken rules are shown
                    // and it stays unsaved.
                    reservation = _manager.CreateReservation();
                }
                catch
                {
                    issueManagerBindingSource.RaiseListChangedEvents = true;
                    throw;
                }
                try
                {
                    if (reservation.IsValid)
                    {
                        reservation = _manager.SaveReservation(reservation);
                        barStaticItem1.Caption = String.Format("Reservation {0} generated for {1} items", reservation.ReservationNo, PickList.Count);
                    }
                    else
                    {
                        barStaticItem1.Caption = "Reservation not created because error(s) occurred";
                        ExceptionHelper.ShowBrokenObjectErrors(reservation);
                    }
                }
                catch (Csla.WORMapper.Validation.ValidationExceptionEx vox)
                {
                    barStaticItem1.Caption = "Reservation not created because error(s) occurred";
                    var message = vox.Message;
                    // When the exception has no message, the error-severity rules of the first
                    // broken object become the message text.
                    if (String.IsNullOrEmpty(vox.Message))
                    {
                        var brokenObjects = Csla.WORMapper.Validation.BrokenObjectsCollection.Create(reservation, Csla.Validation.RuleSeverity.Error);
                        if (brokenObjects.Count > 0)
                            message = brokenObjects[0].BrokenRulesCollection.ToString(Csla.Validation.RuleSeverity.Error);
                    }
                    WxMessageBox.Show(message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    issueManagerBindingSource.RaiseListChangedEvents = true;
                    issueManagerBindingSource.ResetBindings(false);
                }

                var handled = false;

                // Raise the ReservationCreated event...
                if (ReservationCreated != null)
                {
                    var args = new ReservationCreatedEventArgs { Reservation = reservation };
                    ReservationCreated(this, args);

                    handled = args.Handled;
                }

                // Runs after the ReservationCreated handlers, so they still see the control as it
                // was when the reservation was made.
                if (PickList.AllItemsCommitted)
                {
                    Reset();
                }

                // New or handled reservations skip both steps. AutoPrintReservation is called only
                // for a saved, unhandled reservation, and the property page opens only when it
                // returns false.
                if (!(reservation.IsNew || handled || AutoPrintReservation(reservation)))
                {
                    Dispatcher.ExecuteCommand("PropertyPage", this, reservation);
                }
            }
        }

        /// <summary>
        /// The order matters: the grid editor is closed first, then the focused control's binding
        /// is pushed, then both binding sources end their edits.
        /// </summary>
        private void EndEditing()
        {
            // Need each object to finish edit/validate or report error so single save below
            //  doesn't trigger validation for (possibly) more than one...
            issueBinGridView.CloseEditor();
            ControlHelper.ForceFocusedControlBindingUpdate();
            issueManagerBindingSource.EndEdit();
            userFieldsControl1.BindingSource.EndEdit();
        }

        /// <summary>
        /// The selected reservation is loaded through SetReservationNo. Cancelling the dialog, or
        /// selecting nothing, leaves the control unchanged.
        /// </summary>
        private void barItemLoadReservation_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var form = new ReservationSelectForm())
            {
                form.StartPosition = FormStartPosition.CenterParent;

                if (form.ShowDialog() == DialogResult.OK)
                {
                    var reservation = form.GetSelectedReservation();
                    if (reservation != null)
                    {
                        SetReservationNo(reservation.ReservationNo);
                    }
                }
            }
        }

        /// <summary>
        /// A reservation number equal to the current one is ignored, and so is one that cannot be
        /// loaded. Otherwise the control is reset and linked to the reservation. Its work order,
        /// user fields and items load only when it names an employee, so a reservation without one
        /// leaves just the number and an empty employee.
        /// </summary>
        private void SetReservationNo(int reservationNo)
        {
            if (reservationNo != _manager.ReservationNo)
            {
                var reservation = Reservation.Get(reservationNo);
                if (reservation != null)
                {
                    this.Reset();

                    // Always associate with the reservation...
                    _manager.ReservationNo = reservation.ReservationNo;

                    _manager.EmployeeID = reservation.ReservedForEmployee;
                    if (!string.IsNullOrEmpty(_manager.EmployeeID))
                    {
                        _manager.WONo = reservation.ReservationWONo;
                        UserTableInfo.CopyUserFields(reservation, _manager);
                        this.AddReservationItems(reservation);
                    }
                }
            }
        }

        /// <summary>
        /// Stops unless CanAddItems(true) passes. The current station, if any, pre-fills the item
        /// number and later supplies the base bin for usage charging. IsSummarizedByCrib decides
        /// whether the selections are added as items or as specific crib-bins.
        /// </summary>
        private void barItemSubstitute_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CanAddItems( true ))
            {
                using (var form = new SubstituteItemsForm())
                {
                    form.StartPosition = FormStartPosition.CenterParent;

                    var station = this.CurrentStation;
                    if (station != null)
                    {
                        form.DefaultItemNumber = station.Item;
                    }

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        if (form.IsSummarizedByCrib)
                        {
                            AddSubstituteItems(form.ValueCache, station);
                        }
                        else
                        {
                            AddSubstituteCribBins(form.ValueCache, station);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds each chosen crib-bin with its quantity. A temporary OnAddBin handler tags the new
        /// entries with a usage type and a usage crib-bin. The lambda captures eUsageType and
        /// UsageCribBin as variables, so any OnAddBin raised during a selection's AddBinItem sees
        /// the values set for that selection. If no usage bin is found, a warning stops the loop
        /// and skips the remaining selections. The finally block still detaches the handler.
        /// </summary>
        private void AddSubstituteCribBins(Dictionary<object, int> selections, STATION pStation)
        {
            UsageType eUsageType = UsageType.None;
            string UsageCribBin = pStation?.CribBin ?? string.Empty;
            string BaseCribBin = UsageCribBin;
            string BaseItemNumber = pStation?.Item ?? string.Empty;

            IssuePickList.AddBinEventHandler OnAddBin = (object sender, IssuePickList.AddBinEventArgs args) =>
            {
                OnSubstituteSetUsage(args.NewObject, eUsageType, UsageCribBin);
            };

            try
            {
                this.PickList.OnAddBin += OnAddBin;

                foreach (var kv in selections)
                {
                    var vi = (VItemWithRelatedCribBin)kv.Key;
                    var qty = kv.Value;

                    // Usage type 2 needs a bin to charge. With no base bin, or a base for another
                    // item, the item's default usage bin in the selection's crib is looked up and
                    // becomes the new base, overwriting pStation.
                    if (vi.UsageType == 2)
                    {
                        if (String.IsNullOrEmpty(BaseCribBin) || String.IsNullOrEmpty(BaseItemNumber) || !BaseItemNumber.Equals(vi.ItemNumber))
                        {
                            if (BinManager.GetDefaultUsageBin((int)vi.Crib, vi.ItemNumber, out pStation))
                            {
                                BaseCribBin = pStation.CribBin;
                                BaseItemNumber = pStation.Item;
                            }
                            else
                            {
                                WxMessageBox.Show("Cannot located crib-bin to charge usage for item '{0}'", MessageBoxButtons.OK, MessageBoxIcon.Warning, vi.ItemNumber);
                                return;
                            }
                        }
                    }

                    // Only a selection for the base item keeps its usage type, and type 2 charges
                    // the base bin. For example, base item 100 in bin 1-A01 and a type-2 selection
                    // for item 100 give IssueToUsageCribBin with UsageCribBin 1-A01. Other types
                    // for the base item keep the earlier UsageCribBin, and other items reset to
                    // None and empty.
                    if (!String.IsNullOrEmpty(BaseItemNumber) && BaseItemNumber.Equals(vi.ItemNumber, StringComparison.CurrentCultureIgnoreCase))
                    {
                        eUsageType = (UsageType)(byte)vi.UsageType;
                        if (eUsageType == UsageType.IssueToUsageCribBin) // (2)
                            UsageCribBin = BaseCribBin;
                    }
                    else
                    {
                        eUsageType = UsageType.None;
                        UsageCribBin = string.Empty;
                    }

                    AddBinItem(vi.CribBin, qty, BinOption.none);
                }
            }
            finally
            {
                this.PickList.OnAddBin -= OnAddBin;
            }
        }
    }
}
