/*
 * Lets the user tick serial records in a grid and turns the ticked ones into a saved batch of
 * labels whose id is stored on the ranger BO. PrebindControls must run first: it makes sure a
 * ranger BO exists, then SetListColumns calls GetItemSerialList, which caches the list that the
 * single-key branch later reads. The unbound check column reads and writes the _checked dictionary
 * keyed by SerialID, and Choose All, Clear All and data reloads change that same dictionary. The
 * print handler copies every checked serial into labels, repeated per the label-count editor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ValviVik.CribMaster.BOL.Ranger;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using Csla.WORMapper;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data.Ranger;
using DevExpress.XtraEditors.Repository;



namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    public partial class RptSerialLabelControl : DelayedBindingControl, IRptControl
    {
        private RangerButtonsControl _rbc;

        /// <summary>
        /// The selection, keyed by SerialID, so checking the same serial twice keeps one entry; it
        /// survives grid refreshes and is emptied only by ClearAll or by unchecking.
        /// </summary>
        private Dictionary<string, ItemSerial> _checked = new Dictionary<string, ItemSerial>();
        /// <summary>
        /// Upper bound on how many visible rows Choose All walks when the grid is in server mode.
        /// </summary>
        private const int MAX_SELECT_SERVERMODE_ROWS = 1000;
        /// <summary>
        /// Filter used to build the cached list; a new filter that does not equal it forces a
        /// reload in GetItemSerialList.
        /// </summary>
        private SQLFilterBuilder _prevFilter;
        private IList<ItemSerial> _ItemSerialList;

        public RptSerialLabelControl() : base()
        {
            InitializeComponent();
            this.wxGridView1.ColumnProfileKey = "RANGER-SERIALLABEL";
        }

        protected override void PrebindControls()
        {
            // A BO must exist before GetItemSerialList and the OneItemKey checks below read it.
            if (this.rangerBaseControl1.GetRangerBO() == null)
            {
                SetRangerBO(RangerBO.Create());
            }

            // Subscribe to the GridControl.DataGenerator event and pass the list of objects if necessary for prepopulation.
            wxGrid1.DataGenerator = new DataGeneratorHandler((() =>
            {
                return (System.Collections.IList)GetItemSerialList();
            }
            ));

            // Associate business objects to the appropriate views.
            this.wxGridView1.EntityType = typeof(ItemSerial);

            // Establish columns to display on the detail listview/gridview.
            SetListColumns();

            // Subscribe to the different events on the WxGridView class.
            this.wxGridView1.ResetColumns += new WxGridView.GridViewEventHandler(this.wxGridView1_ResetColumns);
            this.wxGridView1.DataReloaded += new System.EventHandler(this.wxGridView1_DataReloaded);
            this.LookAndFeel.StyleChanged += new System.EventHandler(this.LookAndFeel_StyleChanged);
            repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);

            // Set toolbar button events.
            RangerButtonsControl foundRangerButtonsControl = RangerButtonsControl.FindRangerButtonsControl(this);

            if (foundRangerButtonsControl != null)
            {
                this._rbc = foundRangerButtonsControl;
                foundRangerButtonsControl.OnPrintAction += new RangerButtonsControl.PrintActionEventHandler(this.rbc_OnPrintAction);
 
                // Subscribe to the OnEnableToolbarButtons event.
                foundRangerButtonsControl.OnEnableToolbarButtons += new System.ComponentModel.CancelEventHandler(this.rbc_OnEnableToolbarButtons);

                // With no single key the user may pick many rows, so Choose All and Clear All are
                // offered; otherwise the list is filtered to one serial.
                if (string.IsNullOrEmpty(this.rangerBaseControl1.GetRangerBO().OneItemKey))
                {
                    foundRangerButtonsControl.ShowChooseAll();

                    foundRangerButtonsControl.BarLargeButtonChooseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rbc_OnChooseAll);
                    foundRangerButtonsControl.BarLargeButtonClearAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rbc_OnClearAll);
                }
                else
                {
                    // Relies on SetListColumns above having filled _ItemSerialList; if the filter
                    // matched exactly one record it is pre-checked, so printing is possible
                    // without a click.
                    if (_ItemSerialList.Count == 1)
                    {
                        _checked[_ItemSerialList[0].SerialID] = _ItemSerialList[0];
                        EnableListToolbarButtons();
                    }
                }
            }
        }

        /// <summary>
        /// Gives the number of visible rows Choose All should walk. In server mode with 2500 rows,
        /// nMax is 1000 and the user is asked, and No returns false; nMax is still set because it
        /// is assigned before the prompt. Outside server mode with 2500 rows, nMax is 2500 and no
        /// prompt appears.
        /// </summary>
        private bool CheckServerModeRowCount(out int nMax)
        {
            if (this.wxGrid1.ServerMode && this.wxGridView1.RowCount > MAX_SELECT_SERVERMODE_ROWS)
            {
                nMax = MAX_SELECT_SERVERMODE_ROWS;

                if (DialogResult.No == WxMessageBox.Show("There are {0} records in the list. Only the first {1} will be included. Press Yes to continue. Press No to cancel.", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, this.wxGridView1.RowCount, MAX_SELECT_SERVERMODE_ROWS))
                {
                    return false;
                }
            }
            else
            {
                nMax = this.wxGridView1.RowCount;
            }
            return true;
        }

        /// <summary>
        /// The refresh makes the check column re-read the now empty dictionary before the toolbar
        /// is asked to re-evaluate.
        /// </summary>
        private void ClearAll()
        {
            this._checked.Clear();
            this.wxGridView1.RefreshData();
            this.EnableListToolbarButtons();
        }


        /// <summary>
        /// Rebuilds the columns, puts the check column first, makes every other column read-only,
        /// then binds the list either in server mode or through the binding source.
        /// </summary>
        private void SetListColumns()
        {
            // reset the binding to the grid
            this.ItemSerialBindingSource.DataSource = null;

            GridViewManager.SetColumns(wxGridView1);

            this.gridColumn1.VisibleIndex = 0;
            // gridColumn1 is the check-box column, the only editable one after SetReadOnlyColumns,
            // and it is placed at index 0.
            this.wxGridView1.Columns.Insert(0, this.gridColumn1);

            SetReadOnlyColumns();
                        
            // rebind if needed
            IList<ItemSerial> data = GetItemSerialList();

            // A server-mode list is bound directly. The check column cannot be filtered or sorted
            // there because its values live only in _checked, not in the server data.
            if (data is DevExpress.Data.IListServer)
            {
                wxGrid1.ServerMode = true;
                wxGrid1.BindingSource = this.ItemSerialBindingSource;
                wxGrid1.DataSource = data;
                wxGrid1.HookServerBindingSource();
                this.gridColumn1.OptionsFilter.AllowAutoFilter = false;
                this.gridColumn1.OptionsFilter.AllowFilter = false;
                this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            }
            else
            {
                this.ItemSerialBindingSource.DataSource = data;
                wxGrid1.DataSource = this.ItemSerialBindingSource;
            }
        }


        /// <summary>
        /// Called again from LookAndFeel_StyleChanged so that the read-only appearance is
        /// reassigned after a skin change.
        /// </summary>
        private void SetReadOnlyColumns()
        {
            //set column read-only attribute
            foreach (GridColumn col in this.wxGridView1.Columns)
            {
                if (col == this.gridColumn1)
                {
                    col.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    col.OptionsColumn.AllowEdit = false;
                    col.AppearanceCell.Assign(this.wxGridView1.ReadOnlyCellAppearance);
                }
            }
        }


        private bool IsCheckedItem(ItemSerial i)
        {
            return this._checked.ContainsKey(i.SerialID);
        }

        private IList<ItemSerial> GetItemSerialList()
        {
            SQLFilterBuilder sb = new SQLFilterBuilder();

            // With a OneItemKey of 42 the filter becomes SERIALID=42; with no key the filter stays
            // empty and every serial is loaded.
            if (!string.IsNullOrEmpty(rangerBaseControl1.GetRangerBO().OneItemKey))
            {
                sb.AppendFormat("SERIALID={0}", rangerBaseControl1.GetRangerBO().OneItemKey);
            }

            // The list is reused while the filter is unchanged, so repeated calls from the
            // DataGenerator and from SetListColumns do not reload it.
            if (this._ItemSerialList == null || !sb.Equals(_prevFilter))
            {
                // The recommendation decides between a paged server-mode list and a fully loaded
                // editable list.
                if (ObjectListFactory.ServerModeRecommended(typeof(STATION), string.Empty))
                    _ItemSerialList = (IList<ItemSerial>)ObjectListFactory.GetPagedEditableRootList(typeof(ItemSerial), sb.GetFilterString(), "SERIALID", sb.Parameters);
                else
                    _ItemSerialList = (IList<ItemSerial>)ObjectListFactory.GetEditableRootList(typeof(ItemSerial), sb.GetFilterString(), "SERIALID", sb.Parameters);

                _prevFilter = sb;
            }
            return this._ItemSerialList;
        }


        /// <summary>
        /// Returns every checked serial in string order of SerialID, so "10" comes before "9";
        /// nMaxRows is not applied.
        /// </summary>
        private IEnumerable<ItemSerial> GetCheckedRows(int nMaxRows)
        {
            //Don't actually limit number. It has a count parameter for a reason, and that's why we do that for ItemDefaultStationsControl
            return this._checked.Values.OrderBy(x => x.SerialID);
        }

        private void wxGridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Row != null)
            {
                ItemSerial view = e.Row as ItemSerial;

                if (view != null)
                {
                    if (e.IsGetData)
                    {
                        // A row shows as checked when its SerialID is a key in _checked.
                        e.Value = this.IsCheckedItem(view);
                    }
                    else if (e.IsSetData)
                    {
                        // The count before the change detects a crossing between empty and
                        // non-empty. Going from 0 to 1 or from 1 to 0 re-evaluates the toolbar;
                        // going from 3 to 4 does not.
                        int nCount = _checked.Count;
                        // Only a boxed true adds the row; false or null removes it.
                        if (true.Equals(e.Value))
                        {
                            this._checked[view.SerialID] = view;
                        }
                        else
                        {
                            this._checked.Remove(view.SerialID);
                        }

                        if (0 == nCount && 0 < _checked.Count || nCount > 0 && 0 == _checked.Count)
                        {
                            EnableListToolbarButtons();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds rows in their current visible order to the existing selection without clearing it.
        /// Handles that do not yield an ItemSerial are skipped.
        /// </summary>
        private void rbc_OnChooseAll(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int rowOffSet;

            if (this.CheckServerModeRowCount(out rowOffSet))
            {
                for (int i = 0; i < rowOffSet; i++)
                {
            
                    ItemSerial record = this.wxGridView1.GetRow(this.wxGridView1.GetVisibleRowHandle(i)) as ItemSerial;
                    if (record != null)
                    {
                        this._checked[record.SerialID] = record;
                    }
                }
                // The refresh redraws the check column from the updated dictionary.
                this.wxGridView1.RefreshData();
                this.EnableListToolbarButtons();
            }
        }

        private void rbc_OnClearAll(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ClearAll();
        }

        private void wxGridView1_DataReloaded(object sender, System.EventArgs e)
        {
            // The selection holds row objects from the data shown before the reload, so the reload
            // empties it.
            this.ClearAll();
        }


        private void wxGridView1_ResetColumns(object sender, System.EventArgs e)
        {
            SetListColumns();
        }

        protected override void OnHandleDestroyed(System.EventArgs e)
        {
            // A new delegate to the same method on the same instance compares equal, so this
            // removes the handler added in PrebindControls.
            this.LookAndFeel.StyleChanged -= new System.EventHandler(this.LookAndFeel_StyleChanged);
            base.OnHandleDestroyed(e);
        }

        private void LookAndFeel_StyleChanged(object sender, System.EventArgs e)
        {
            SetReadOnlyColumns();
        }

        private void repositoryItemCheckEdit1_EditValueChanged(object sender, System.EventArgs e)
        {
            // Commits the check immediately, so the unbound setter updates _checked on each click
            // rather than when the cell loses focus.
            this.wxGridView1.PostEditor();
        }

        private void rbc_OnEnableToolbarButtons(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This answers the toolbar query raised through EnableListToolbarButtons; with nothing
            // checked the event is cancelled.
            if (this._checked.Count == 0)
            {
                e.Cancel = true;
            }
        }

        private void EnableListToolbarButtons()
        {
            if (this._rbc != null)
            {
                this._rbc.RaiseEnableToolbarButtons();
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (src != null)
            // We have to have to check for the correct BO type because the delayed binding
            // infrastructure will call here multiple times during binding against different bindingsources
            // depending on how far along in bootstrapping the form is.
            // Some of those bindings should not occur.
            {
                if (src.Current is RangerBO)
                {
                    rangerBOBindingSource.DataSource = src.Current;
                }
            }
        }
        private void rbc_OnPrintAction(object sender, RangerButtonsControl.PrintActionEventArgs args)
        {
            // The starting label editor is one-based and is converted to an offset: starting at
            // label 3 passes 2.
            BinLabelList binLabelList = BinLabelList.Create(System.Convert.ToInt32(this.startingLabelSpinEdit.EditValue) - 1);
            
            // Each checked serial is repeated by the label-count editor, so 2 serials with 3
            // labels each give 6 labels.
            foreach (ItemSerial itemserial in this.GetCheckedRows(MAX_SELECT_SERVERMODE_ROWS))
            {
                for (int i = 1; i <= System.Convert.ToInt32(this.numberOfLabelsSpinEdit.EditValue); i++)
                {
                    binLabelList.Add(BinLabel.Create(itemserial));
                }
            }

            // Save returns the saved list, and that object is the one whose BatchId is read.
            binLabelList = (BinLabelList)binLabelList.Save();
            if (!binLabelList.BatchId.HasValue)
            {
                // When the saved list has no batch id, 1 is stored instead.
                rangerBaseControl1.GetRangerBO().BinLabelBatchID = 1;
            }
            else
            {
                rangerBaseControl1.GetRangerBO().BinLabelBatchID = binLabelList.BatchId;
            }
            return;
        }

        #region IRptControl Members

        public void SetRangerBO(RangerBO therangerbo)
        {
            // The report dialog is set to SerialLabels, and the BO is also bound locally so the
            // editors on this control edit it.
            this.rangerBaseControl1.SetBaseRangerBO(therangerbo);
            this.rangerBaseControl1.SetReportDialog(ValviVik.CribMaster.Data.Ranger.RptDlg.SerialLabels);
            rangerBOBindingSource.DataSource = therangerbo;
        }

        public void EndEdit()
        {
            // Pushes any pending edits in bound editors into the ranger BO.
            this.rangerBOBindingSource.EndEdit();
        }

        /// <summary>
        /// These three answers tell the report host that this report has no More dialog, cannot be
        /// scheduled and has no warehouse option.
        /// </summary>
        public bool UsesMoreDialog()
        {
            return false;
        }

        public bool CanSchedule()
        {
            return false;
        }

        public bool AllowsWarehouse()
        {
            return false;
        }

        #endregion
    }
}
