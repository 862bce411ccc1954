/*
 * A DevExpress control for setting up ProStock bin configurations for one crib at a time. The user
 * picks a crib of type 10, and the control loads that crib's saved ProStock or starts a new one.
 * The item list and drawer list are bound to two grids. Items are added by hand or from a CSV
 * file, assigned to slots in memory, then saved. Saving creates the bins on a background worker,
 * marshals progress updates to the UI thread, and reloads the crib from the database when it
 * finishes. The shared ps field is replaced on every load, so each grid and binding source is
 * rebound after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using DevExpress.XtraGrid.Views.Base;
using System.IO;
using Csla.WORMapper;

namespace ValviVik.CribMaster.UI.Controls
{
    public partial class ProstockManager : DelayedBindingControl
    {
        /// <summary>
        /// Matches UpdateProgress so Invoke can re-run it on the UI thread.
        /// </summary>
        private delegate void ThreadSafeUIMessage(int progress);
        /// <summary>
        /// Current configuration; LoadProstockObjectFromDatabase replaces it, and each grid and
        /// binding source is pointed at the new instance.
        /// </summary>
        private ProStock ps = ProStock.Create();
        /// <summary>
        /// One worker is reused for every save; its handlers are attached in PrebindControls.
        /// </summary>
        private BackgroundWorker AssignmentWorker = new BackgroundWorker();
        public ProstockManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds an empty ProStock and leaves everything disabled until a crib is chosen in
        /// psCribNumber.
        /// </summary>
        protected override void PrebindControls()
        {
            psItemGrid.Enabled = false;
            psDrawerGrid.Enabled = false;
            proStockBindingSource.DataSource = ps;
            // A null CribType counts as 0, so only cribs whose type is exactly 10 are offered.
            psCribNumber.Properties.DataSource = Crib.GetAllCachedCribs(true).Where(a => a.CribType.GetValueOrDefault(0) == 10);
            repositoryItemLookUpEdit1.DataSource = INVENTRY.GetAll();
            psItemGrid.DataSource = ps.itemList;
            psDrawerGrid.DataSource = ps.drawerList;

            AssignProgressControl.HideToCustomization();
            SetButtonStates(false);
            b_SavePSConfig.Enabled = false;
            SetUIState(false);
            GridColumn gcItemNumber = gridView1.Columns.ColumnByName("gItem");

            if (gcItemNumber != null)
            {
                // The item column edits through a popup grid of INVENTRY item numbers; this step
                // is skipped if the grid has no "gItem" column.
                gcItemNumber.ColumnEdit = ValviVik.CribMaster.UI.Util.ColumnEditHelper.GetPopupGridEdit("INVENTRY", "ItemNumber");
            }

            AssignmentWorker.DoWork += new DoWorkEventHandler(AssignmentWorker_DoWork);
            AssignmentWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(AssignmentWorker_RunWorkerCompleted);
            gridView1.BestFitColumns();
            gridView2.BestFitColumns();
        }

        /// <summary>
        /// Intentionally empty: rebinding is done directly through proStockBindingSource wherever
        /// ps changes.
        /// </summary>
        protected override void UpdateBindingSource(System.Windows.Forms.BindingSource src)
        {
            
        }

        private void DoSlotTotals()
        {
            // DoTotals must run first; the three slot fields read below are only current after it.
            this.ps.DoTotals();
            psTotalSlots.Text = this.ps.totalSlots.ToString();
            psUsedSlots.Text = this.ps.usedSlots.ToString();
            psUnusedSlots.Text = this.ps.unusedSlots.ToString();
        }

        /// <summary>
        /// Unlike DoSlotTotals this does not recompute anything; it shows the item totals ps last
        /// holds.
        /// </summary>
        private void DoItemListTotals()
        {
            this.totalItemAssignmentsTextEdit.Text = this.ps.totalItemAssignments.ToString();
            this.totalItemSlotsTextEdit.Text = this.ps.totalItemSlots.ToString();
        }

        /// <summary>
        /// Raised by ps while the worker saves, so it can arrive on a non-UI thread; UpdateProgress
        /// handles the hand-off.
        /// </summary>
        private void ps_AssignmentProgessChanged(int progress)
        {
            UpdateProgress(progress);
        }

        /// <summary>
        /// Toggles the action buttons; the Save button and crib picker are managed separately
        /// because their state depends on the save cycle.
        /// </summary>
        private void SetButtonStates(bool Enabled)
        {
            b_CreateEmptyBins.Enabled = Enabled;
            b_CreateAssignments.Enabled = Enabled;
            b_ClearAssignments.Enabled = Enabled;
            b_ClearItemList.Enabled = Enabled;
            b_LoadFromCSV.Enabled = Enabled;
            b_RemoveItemFromList.Enabled = Enabled;
            button_ShowPSConfigReport.Enabled = Enabled;
        }

        private void SetUIState(bool Enabled)
        {
            psMachineType.Enabled = Enabled;
            psSlaveCount.Enabled = Enabled;
            psStartingDrawerNo.Enabled = Enabled;
            useOffsetAssignmentCheckEdit.Enabled = Enabled;
            searchModeComboBox.Enabled = Enabled;
            psTotalSlots.Enabled = Enabled;
            psUnusedSlots.Enabled = Enabled;
            psUsedSlots.Enabled = Enabled;
            psItemGrid.Enabled = Enabled;
            psDrawerGrid.Enabled = Enabled;
        }
        /// <summary>
        /// Create Assignments: any open cell edit is posted first so DoItemAssignments sees the
        /// latest values, then slot totals and the item grid are refreshed.
        /// </summary>
        private void barLargeButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.gridView1.IsEditing || ps.itemList.IsDirty)
            {
                this.gridView1.PostEditor();
            }
            ps.DoItemAssignments();
            DoSlotTotals();
            gridView1.RefreshData();

            // A false result means some rows could not be placed; the item list shows which.
            if (ps.AllAssignedSuccesfully == false)
            {
                WxMessageBox.Show("There was not enough space to assign some items, review the Item list for details...");
            }
            else
            {
                WxMessageBox.Show("All items were assigned succesfully, click \"Save Config\" to save them to the database.");
            }
            // Saving is only possible after assignments exist in memory, and creating empty bins
            // is turned off from then on.
            b_SavePSConfig.Enabled = true;
            b_CreateEmptyBins.Enabled = false;
        }

        private void b_CreateEmptyBins_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (DialogResult.Yes == WxMessageBox.Show("This action will only create empty bin definitions with no Item Number assignment.\n Do you want to continue?", MessageBoxButtons.YesNo))
            {
                ps.CreateEmptyBinList();
            }
        }

        /// <summary>
        /// Each CSV line is item number, qty per bin, bins to find, slot size, MIN, MAX, e.g.
        /// "X,5,2,1,0,10" adds one row. A line with an unknown item, fewer than six fields or a
        /// non-numeric value is reported with its row number and skipped, and the other lines still
        /// load. A header line is handled like any other line.
        /// </summary>
        private void b_LoadFromCSV_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog()
            {
                Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true,
            };

            // Call the ShowDialog method to show the dialog box.
            fileDialog.ShowDialog();
            string line;
            // If the dialog is cancelled, FileName is empty, opening the stream throws, and the
            // outer catch ends the import with no message.
            string strfilename = fileDialog.FileName.ToString();

            try
            {
                // FileShare.ReadWrite lets the file be read while another program still has it
                // open.
                using (StreamReader m_objReader = new StreamReader(new FileStream(strfilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    int line_count = 0;
                    while ((line = m_objReader.ReadLine()) != null)
                    {
                        try
                        {
                            // Counted before parsing, so the row number in the skip message is
                            // 1-based and counts every line.
                            line_count++;
                            string[] csv = line.Split(',');
                            ValviVik.CribMaster.BOL.Managers.ProstockManager.ProStockAssignment assign = ValviVik.CribMaster.Data.Util.TransactionableObject<ValviVik.CribMaster.BOL.Managers.ProstockManager.ProStockAssignment>.Create();
                            INVENTRY i = WORMapperBusinessBase<INVENTRY>.Get(csv[0]);

                            // The lookup returns null for an item number not in inventory;
                            // throwing sends the row to the skip message.
                            if (i == null) { throw new Exception("Invalid item number: " + csv[0]); }
                            assign.psItem = i.ItemNumber;
                            assign.psQtyPerBin = Convert.ToInt32(csv[1]);
                            assign.psBinsToFind = Convert.ToInt32(csv[2]);
                            assign.psSlotSize = Convert.ToInt32(csv[3]);
                            assign.psMIN = Convert.ToInt32(csv[4]);
                            assign.psMAX = Convert.ToInt32(csv[5]);
                            ps.itemList.Add(assign);
                        }
                        catch (Exception ex)
                        {
                            WxMessageBox.Show("Row " + line_count.ToString() + " skipped: " + ex.Message);
                        }
                    }
                }

                // Refreshes bound controls so the rows just added show up.
                proStockBindingSource.ResetBindings(false);
             }
             catch
             {
               
             }
        }

        /// <summary>
        /// Save commits pending edits and locks the whole UI, including the crib picker, before
        /// starting the worker. This also keeps Save from being clicked again while the worker is
        /// busy.
        /// </summary>
        private void b_SavePSConfig_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ps.ApplyEdit();
            SetUIState(false);
            SetButtonStates(false);
            psCribNumber.Enabled = false; ;
            b_SavePSConfig.Enabled = false;
            AssignProgressControl.RestoreFromCustomization();
            
            ps.AssignmentProgessChanged += new ProStock.Prostock_AssignmentProgress(ps_AssignmentProgessChanged);
            // Bins are written off the UI thread; AssignmentWorker_RunWorkerCompleted unlocks the
            // UI afterwards.
            AssignmentWorker.RunWorkerAsync();
        }

        private void b_ClearItemList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (DialogResult.Yes == WxMessageBox.Show("This will reset your current configuration and clear all entries from the item list.\n Do you want to continue?", MessageBoxButtons.YesNo))
            {
                // Rows already saved to the database are not removed outright; they are zeroed and
                // purged on the next save.
                if (ps.ContainsReconfigurationItems)
                {
                    WxMessageBox.Show("Some items in the list have been commited to the database, they will be marked as 0 and cleared when your configuration is saved.\nAll other items will be removed.");
                }
                ps.ClearItemList();
                DoSlotTotals();
                psItemGrid.RefreshDataSource();
                proStockBindingSource.ResetBindings(false);
            }
        }

        private void b_ClearAssignments_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Drops the current assignments; Save stays disabled until Create Assignments runs
            // again.
            ps.RedoProstockConfiguration(true);
            b_SavePSConfig.Enabled = false;
            DoSlotTotals();
            gridView1.RefreshData();
        }

        /// <summary>
        /// Acts only when the picker's value is an Int16 above 0; any other value is ignored. If
        /// loading fails, both control groups are disabled.
        /// </summary>
        private void psCribNumber_Properties_EditValueChanged(object sender, EventArgs e)
        {
            if (sender is LookUpEdit && (sender as LookUpEdit).EditValue is Int16)
            {
                Int16 crib = (Int16)(sender as LookUpEdit).EditValue;

                if (crib > 0)
                {
                    try
                    {
                        LoadProstockObjectFromDatabase(crib);
                    }
                    catch (Exception ex)
                    {
                        WxMessageBox.Show(ex.Message);
                        SetUIState(false);
                        SetButtonStates(false);
                    }
                }
            }
        }

        /// <summary>
        /// Loads saved bins if the crib has any, otherwise starts a new ProStock for it. Both
        /// branches rebind the grids to the new ps; only a new crib may create empty bins.
        /// </summary>
        private void LoadProstockObjectFromDatabase(Int16 cribValue)
        {
            if (ps.HasExistingBins(cribValue))
            {
                ps = ProStock.Get(cribValue);
                psItemGrid.DataSource = ps.itemList;
                psItemGrid.RefreshDataSource();
                SetUIState(true);
                SetButtonStates(true);
                b_CreateEmptyBins.Enabled = false;
                psDrawerGrid.DataSource = ps.drawerList;
            }
            else
            {
                ps = ProStock.Create();
                // The new object carries the crib number so the later save and reload target this
                // crib.
                ps.CribNumber = cribValue;
                psItemGrid.DataSource = ps.itemList;
                psItemGrid.RefreshDataSource();
                SetUIState(true);
                SetButtonStates(true);
                b_CreateEmptyBins.Enabled = true;
                psDrawerGrid.DataSource = ps.drawerList;
            }

            // Rebinding the source is needed because the old ps instance is no longer used.
            proStockBindingSource.DataSource = ps;
            DoSlotTotals();
            DoItemListTotals();
            psCribNumber.SelectedText = cribValue.ToString();
        }

        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            ValviVik.CribMaster.BOL.Managers.ProstockManager.ProStockAssignment row = gridView1.GetFocusedRow() as ValviVik.CribMaster.BOL.Managers.ProstockManager.ProStockAssignment;

            if (row == null) return;

            // Rows already saved (IsReconfiguring) may only have their item and total-bins cells
            // edited; the editor is cancelled for every other column.
            if (row.IsReconfiguring && this.gridView1.FocusedColumn.Name != "gTotalBins" && this.gridView1.FocusedColumn.Name != "gItem")
            {
                gridView1.GridControl.FocusedView.HideEditor();
                gridView1.FocusedColumn.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
                e.Cancel = true;
            }
        }

        private void gridView1_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            // Item totals are refreshed whenever a row in the item grid is committed.
            DoItemListTotals();
        }

        private void psMachineType_Validated(object sender, EventArgs e)
        {
            DoSlotTotals();
            gridView2.RefreshData();
        }

        private void gridView2_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            DoSlotTotals();
        }

        private void psStartingDrawerNo_Validated(object sender, EventArgs e)
        {
            // The editor value is cast to int, so a fractional entry is truncated before the
            // drawers are renumbered.
            ps.ChangeStartingDrawer((int)psStartingDrawerNo.Value);
            gridView2.RefreshData();
        }

        private void psSlaveCount_Validated(object sender, EventArgs e)
        {
            gridView2.RefreshData();
            DoSlotTotals();
            psDrawerGrid.RefreshDataSource();
        }

        /// <summary>
        /// Saved rows cannot be dropped from the list. Their bins-to-find is set to 0 so that the
        /// next assignment and save purge them. Unsaved rows are removed, and their slots are
        /// released first if they hold any.
        /// </summary>
        private void b_RemoveItemFromList_Click(object sender, EventArgs e)
        {
            ValviVik.CribMaster.BOL.Managers.ProstockManager.ProStockAssignment row = gridView1.GetFocusedRow() as ValviVik.CribMaster.BOL.Managers.ProstockManager.ProStockAssignment;
            if (row != null)
            {
                //Item has already been assigned
                if (row.IsReconfiguring == true)
                {
                    row.psBinsToFind = 0;
                    WxMessageBox.Show(String.Format("Item \"{0}\" must be purged from the database and has been set to 0. To complete this purge, select Create Assignments, then Save your confirguration", row.psItem));
                }
                else
                {            
                    // Assignments are only cleared when the row actually holds some, e.g. a row
                    // with totalItemsAssigned of 0 is removed directly.
                    if (row.totalItemsAssigned > 0)
                    {
                        ps.ClearItemFromAssignments(row);
                    }

                    ps.itemList.Remove(row);
                    
                }
            }
            // Totals and grids refresh even when no row was focused.
            DoSlotTotals();
            psItemGrid.RefreshDataSource();
            proStockBindingSource.ResetBindings(false);
        }
        /// <summary>
        /// When called from the worker, this re-invokes itself on the bar's thread; there
        /// InvokeRequired is false and the bar position is set.
        /// </summary>
        private void UpdateProgress(int progress)
        {
            if (progressBarControl1.InvokeRequired)
            {
                ThreadSafeUIMessage tsUpdateProgress = new ThreadSafeUIMessage(UpdateProgress);
                progressBarControl1.Invoke(tsUpdateProgress, new object[] { progress });
                return;
            }
            
            this.progressBarControl1.Position = progress;

        }

        /// <summary>
        /// Runs after the worker finishes. It reloads the crib so the grids show what was written
        /// to the database and the buttons are enabled again.
        /// </summary>
        private void AssignmentWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            AssignProgressControl.HideToCustomization();
            psCribNumber.Enabled = true;
            b_SavePSConfig.Enabled = false;
            this.LoadProstockObjectFromDatabase(ps.CribNumber);
        }

        private void AssignmentWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Errors are caught here, so the completed handler still runs and reloads the crib
            // even when the save fails.
            try
            {
                //Create all bins in database
                ps.CreateBinsWithItemAssignments();
            }
            catch (Exception ex)
            {
                // This message box is shown from the worker thread, not the UI thread.
                WxMessageBox.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void button_ShowPSConfigReport_Click(object sender, EventArgs e)
        {
            this.LayoutReport();
        }
    }
}
