/*
 * Lets the user tick employees in a grid and turns the ticked employees into a saved batch of
 * labels for the Ranger report. PrebindControls makes a RangerBO if none is set, wires the grid's
 * data generator, builds the columns and hooks the shared RangerButtonsControl's print, enable,
 * choose-all and clear-all events. Ticks live in the _checked dictionary keyed by employee Id, not
 * in the rows; the unbound Select column reads and writes it, and every data reload clears it. On
 * print, each ticked employee is added NumberOfLabels times to a BinLabelList, which is saved and
 * whose batch id is passed to the RangerBO.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL.Util;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraBars;
using System.ComponentModel.Design;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    public class RptEmployeeCardControl : DelayedBindingControl, IRptControl
    {
        // ref to RangerButtonsControl
        private RangerButtonsControl _rbc = null;
        /// <summary>
        /// Caps how many rows Choose All ticks when the grid is in server mode; in client mode the
        /// full row count is used.
        /// </summary>
        private const int MAX_SELECT_SERVERMODE_ROWS = 1000;
        /// <summary>
        /// Cached employee list; null means the next GetEmployeeList call reads the employees
        /// again.
        /// </summary>
        private IList<EMPLOYEE> _employeeList = null;
        /// <summary>
        /// Ticked employees keyed by Id, holding the EMPLOYEE objects themselves so printing needs
        /// no grid lookup; ticking the same employee twice just overwrites its entry.
        /// </summary>
        private Dictionary<String, EMPLOYEE> _checked = new Dictionary<String, EMPLOYEE>();

        public RptEmployeeCardControl()
        {
            InitializeComponent();
            // Set after InitializeComponent because the designer code sets ColumnProfileKey to
            // null.
            wxGridView1.ColumnProfileKey = "RANGER-EMPLOYEECARD";
        }

        #region DelayedBindingControl implementation

        protected override void PrebindControls()
        {
            // If the RangerBO is not populated on the designer, it needs to be made here
            if (rangerBaseControl1.GetRangerBO() == null)
            {
                this.SetRangerBO(RangerBO.Create());
            }

            // Set up the grids DataGenerator before setting the BindingSource.
            wxGrid1.DataGenerator = new ValviVik.CribMaster.BOL.Util.DataGeneratorHandler(() => { this._employeeList = null; return (System.Collections.IList)GetEmployeeList(); });
            wxGridView1.EntityType = typeof(ValviVik.CribMaster.Data.EMPLOYEE);
            // Besides building columns, this picks server or client mode from the kind of list
            // GetEmployeeList returns.
            SetListColumns();
            // DataReloaded clears all ticks, StyleChanged re-applies the read-only look (removed
            // again in OnHandleDestroyed), and EditValueChanged posts the checkbox at once so a
            // click reaches CustomUnboundColumnData immediately instead of when the cell loses
            // focus.
            wxGridView1.ResetColumns += new WxGridView.GridViewEventHandler(wxGridView1_ResetColumns);
            wxGridView1.DataReloaded += new EventHandler(wxGridView1_DataReloaded);
            this.LookAndFeel.StyleChanged += new EventHandler(LookAndFeel_StyleChanged);
            this.repositoryItemCheckEdit1.EditValueChanged += new EventHandler(repositoryItemCheckEdit1_EditValueChanged);

            // Set up print button actions

            RangerButtonsControl rbc = RangerButtonsControl.FindRangerButtonsControl(this);

            // Without a buttons control, printing and toolbar enabling are never hooked and
            // EnableListToolbarButtons does nothing.
            if (rbc != null)
            {
                _rbc = rbc;
                rbc.OnPrintAction += rbc_OnPrintAction;
                rbc.OnEnableToolbarButtons += rbc_OnEnableToolbarButtons;

                rbc.ShowChooseAll();
                rbc.BarLargeButtonChooseAll.ItemClick += new ItemClickEventHandler(rbc_OnChooseAll);
                rbc.BarLargeButtonClearAll.ItemClick += new ItemClickEventHandler(rbc_OnClearAll);
            }
        }

        /// <summary>
        /// Returns false only when the user answers No. nMax is assigned before the prompt, so it
        /// is set on every path. Example: server mode with 2500 rows gives nMax 1000 and a prompt;
        /// client mode with 2500 rows gives nMax 2500 with no prompt.
        /// </summary>
        private bool CheckServerModeRowCount(out int nMax)
        {
            if (this.wxGrid1.ServerMode &&
                this.wxGridView1.RowCount > MAX_SELECT_SERVERMODE_ROWS)
            {
                nMax = MAX_SELECT_SERVERMODE_ROWS;

                if (DialogResult.No == WxMessageBox.Show("There are {0} records in the list. Only the first {1} will be included. Press Yes to continue. Press No to cancel.",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, this.wxGridView1.RowCount, MAX_SELECT_SERVERMODE_ROWS))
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

        private void ClearAll()
        {
            this._checked.Clear();
            // RefreshData makes the Select column query IsCheckedItem again, so every box shows
            // unchecked.
            this.wxGridView1.RefreshData();
            EnableListToolbarButtons();
        }

        private void SetListColumns()
        {
            // In server mode the binding source stays empty and is only handed to the grid as its
            // BindingSource.
            this.EMPLOYEEBindingSource.DataSource = null;
            GridViewManager.SetColumns(this.wxGridView1);
            this.gridColumn1.VisibleIndex = 0;
            // Puts the Select column back in first position on top of the rebuilt column set.
            this.wxGridView1.Columns.Insert(0, this.gridColumn1);

            this.SetReadOnlyColumns();

            var dataSource = this.GetEmployeeList();

            // Server mode turns off filtering and sorting on the Select column, since its values
            // exist only in _checked on the client.
            if (dataSource is DevExpress.Data.IListServer)
            {
                this.wxGrid1.ServerMode = true;
                this.wxGrid1.BindingSource = this.EMPLOYEEBindingSource;
                this.wxGrid1.DataSource = dataSource;
                this.wxGrid1.HookServerBindingSource();
                this.gridColumn1.OptionsFilter.AllowAutoFilter = false;
                this.gridColumn1.OptionsFilter.AllowFilter = false;
                this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            }
            else
            {
                this.EMPLOYEEBindingSource.DataSource = dataSource;
                this.wxGrid1.DataSource = this.EMPLOYEEBindingSource;
            }
        }

        /// <summary>
        /// Only the Select column stays editable; all other columns are locked and given the
        /// read-only cell look, which is re-applied when the skin changes.
        /// </summary>
        private void SetReadOnlyColumns()
        {
            foreach (GridColumn column in this.wxGridView1.Columns)
            {
                if (column == this.gridColumn1)
                {
                    column.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    column.OptionsColumn.AllowEdit = false;
                    column.AppearanceCell.Assign(this.wxGridView1.ReadOnlyCellAppearance);
                }
            }
        }

        private bool IsCheckedItem(EMPLOYEE i) => this._checked.ContainsKey(i.Id);

        private IList<EMPLOYEE> GetEmployeeList()
        {
            // Built once and cached. Later calls return the same list; the DataGenerator callback
            // drops it first, so a reload reads the employees again.
            if (this._employeeList == null)
            {
                // Both branches pass the same arguments and differ only in the factory method; the
                // as cast gives null if the factory returns anything other than an
                // IList<EMPLOYEE>.
                if (ObjectListFactory.ServerModeRecommended(typeof(EMPLOYEE), String.Empty))
                {
                    this._employeeList = ObjectListFactory.GetPagedEditableRootList(typeof(EMPLOYEE), String.Empty, "ID") as IList<EMPLOYEE>;
                }
                else
                {
                    this._employeeList = ObjectListFactory.GetEditableRootList(typeof(EMPLOYEE), String.Empty, "ID") as IList<EMPLOYEE>;
                }
            }
            return this._employeeList;
        }

        /// <summary>
        /// Yields ticked employees in Id order, so labels come out in Id order whatever order they
        /// were ticked in.
        /// </summary>
        private IEnumerable<EMPLOYEE> GetCheckedRows(int nMaxRows)
        {
            return this._checked.Values.OrderBy(x => x.Id);
        }

        #endregion DelayedBindingControl implementation

        #region Ranger event handlers

        /// <summary>
        /// Get requests answer from _checked; set requests add or remove the employee by Id.
        /// </summary>
        private void wxGridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if(e.Row != null)
            {
                if(e.Row is EMPLOYEE item)
                {
                    if (e.IsGetData)
                    {
                        e.Value = this.IsCheckedItem(item);
                    }
                    else if (e.IsSetData)
                    {
                        int beforeSelectedCount = this._checked.Count;

                        // Boolean.Equals(true, e.Value) is false for null or any non-boolean
                        // value, so those untick the row.
                        if (Boolean.Equals (true, e.Value))
                        {
                            this._checked[item.Id] = item;
                        }
                        else
                        {
                            this._checked.Remove(item.Id);
                        }

                        // Toolbar state is refreshed only when the tick count crosses zero: 0 to 1
                        // and 1 to 0 raise it, 1 to 2 does not.
                        if (beforeSelectedCount == 0 && this._checked.Count > 0 ||
                            beforeSelectedCount > 0 && this._checked.Count == 0)
                        {
                            this.EnableListToolbarButtons();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds to existing ticks rather than replacing them, walking the first nMax rows by
        /// visible index; rows whose GetRow is not an EMPLOYEE, such as null, are skipped.
        /// </summary>
        private void rbc_OnChooseAll(object sender, ItemClickEventArgs e)
        {
            int nMax;

            if (this.CheckServerModeRowCount(out nMax))
            {
                for (int i = 0; i < nMax; i++)
                {
                    EMPLOYEE item = this.wxGridView1.GetRow(this.wxGridView1.GetVisibleRowHandle(i)) as EMPLOYEE;
                    if (item != null)
                    {
                        this._checked[item.Id] = item;
                    }
                }

                // Redraws the checkboxes, which read _checked through the unbound column.
                this.wxGridView1.RefreshData();
                this.EnableListToolbarButtons();
            }
        }

        private void rbc_OnClearAll(object sender, ItemClickEventArgs e) => this.ClearAll();

        #endregion Ranger event handlers

        private void wxGridView1_DataReloaded(object sender, EventArgs e) => this.ClearAll();
        private void wxGridView1_ResetColumns(object sender, EventArgs e) => this.SetListColumns();
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // A new delegate with the same target and method still removes the earlier
            // subscription, since delegates compare by target and method.
            this.LookAndFeel.StyleChanged -= new EventHandler(LookAndFeel_StyleChanged);
            base.OnHandleDestroyed(e);
        }
        private void LookAndFeel_StyleChanged(object sender, EventArgs e) => this.SetReadOnlyColumns();
        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e) => this.wxGridView1.PostEditor();
        private void rbc_OnEnableToolbarButtons(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Disable report buttons until an employee has been selected
            if (this._checked.Count == 0) { e.Cancel = true; }
        }
        /// <summary>
        /// Makes the buttons control raise OnEnableToolbarButtons again, which reaches
        /// rbc_OnEnableToolbarButtons and its zero-tick check.
        /// </summary>
        private void EnableListToolbarButtons()
        {
            if (this._rbc != null) { this._rbc.RaiseEnableToolbarButtons(); }
        }

        #region IRptControl Members

        protected override void UpdateBindingSource(BindingSource src)
        {
            // Anything other than a RangerBO as the current item leaves the binding unchanged.
            if (src != null && src.Current is RangerBO)
            {
                rangerBOBindingSource.DataSource = src.Current;
            }
        }

        void rbc_OnPrintAction(object sender, RangerButtonsControl.PrintActionEventArgs args)
        {
            // Starting label minus one is passed to Create; for example a starting label of 3
            // passes 2, and the spin edit's default of 0 passes -1.
            var binLabelList = BinLabelList.Create(Convert.ToInt32(this.startingLabelSpinEdit.EditValue) - 1);

            // Each ticked employee is added once per requested label: 2 employees and 3 labels
            // give 6 entries, and a label count of 0 or less adds none. The count is converted
            // again on every pass.
            foreach (EMPLOYEE item in this.GetCheckedRows(MAX_SELECT_SERVERMODE_ROWS))
                for (int i = 1; i <= Convert.ToInt32(this.numberOfLabelsSpinEdit.EditValue); i++)
                    binLabelList.Add(BinLabel.Create(item));

            //This list only works with a save
            binLabelList = binLabelList.Save() as BinLabelList;

            //Send a non-null batch id
            if (!binLabelList.BatchId.HasValue)
                rangerBaseControl1.GetRangerBO().BinLabelBatchID = 1;
            else
                rangerBaseControl1.GetRangerBO().BinLabelBatchID = binLabelList.BatchId;
       }

        /// <summary>
        /// Gives the BO to the base control, selects the employee card report dialog, and rebinds
        /// the two spin edits to the new BO.
        /// </summary>
        public void SetRangerBO(RangerBO therangerbo)
        {
            rangerBaseControl1.SetBaseRangerBO(therangerbo);
            rangerBaseControl1.SetReportDialog(ValviVik.CribMaster.Data.Ranger.RptDlg.RptEmployeeCard_Ctrl);
            rangerBOBindingSource.DataSource = therangerbo;
        }
        public void EndEdit()
        {
            // Pushes pending spin edit values into the RangerBO.
            rangerBOBindingSource.EndEdit();
        }
        /// <summary>
        /// This report has no extra dialog, cannot be scheduled and has no warehouse choice.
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
        #endregion IRptControl Members

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private RangerBaseNoSequenceControl rangerBaseControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private RangerReportListControl rangerReportListControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.SpinEdit startingLabelSpinEdit;
        private System.Windows.Forms.BindingSource rangerBOBindingSource;
        private DevExpress.XtraEditors.SpinEdit numberOfLabelsSpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private WxGrid wxGrid1;
        private WxGridView wxGridView1;
        /// <summary>
        /// Unbound Select column; its values come only from _checked through
        /// CustomUnboundColumnData.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private System.Windows.Forms.BindingSource EMPLOYEEBindingSource;

        /// <summary>
        /// Disposing the container also disposes the two binding sources created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The spin edits bind to the RangerBO's StartingLabel and NumberOfLabels, and the Select
        /// column is a Boolean unbound column served by CustomUnboundColumnData.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.rangerBOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wxGrid1 = new WxGrid();
            this.wxGridView1 = new WxGridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.startingLabelSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.numberOfLabelsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.rangerReportListControl1 = new RangerReportListControl();
            this.rangerBaseControl1 = new RangerBaseNoSequenceControl();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.EMPLOYEEBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rangerBOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startingLabelSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfLabelsSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EMPLOYEEBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.wxGrid1);
            this.mainLayoutControl.Controls.Add(this.startingLabelSpinEdit);
            this.mainLayoutControl.Controls.Add(this.numberOfLabelsSpinEdit);
            this.mainLayoutControl.Controls.Add(this.rangerReportListControl1);
            this.mainLayoutControl.Controls.Add(this.rangerBaseControl1);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(433, 472);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // rangerBOBindingSource
            // 
            this.rangerBOBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Ranger.RangerBO);
            // 
            // wxGrid1
            // 
            this.wxGrid1.Location = new System.Drawing.Point(12, 51);
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.wxGrid1.Size = new System.Drawing.Size(409, 169);
            this.wxGrid1.TabIndex = 10;
            this.wxGrid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.wxGrid1.ViewName = null;
            // 
            // wxGridView1
            // 
            this.wxGridView1.AutoBestFitColumns = false;
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.wxGridView1.GridControl = this.wxGrid1;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.OptionsView.ShowGroupPanel = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.wxGridView1_CustomUnboundColumnData);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Select";
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn1.FieldName = "NB:Select";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 45;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            // 
            // startingLabelSpinEdit
            // 
            this.startingLabelSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.rangerBOBindingSource, "StartingLabel", true));
            this.startingLabelSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.startingLabelSpinEdit.Location = new System.Drawing.Point(312, 224);
            this.startingLabelSpinEdit.Name = "startingLabelSpinEdit";
            this.startingLabelSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.startingLabelSpinEdit.Properties.IsFloatValue = false;
            this.startingLabelSpinEdit.Properties.Mask.EditMask = "N00";
            this.startingLabelSpinEdit.Size = new System.Drawing.Size(109, 20);
            this.startingLabelSpinEdit.StyleController = this.mainLayoutControl;
            this.startingLabelSpinEdit.TabIndex = 9;
            this.startingLabelSpinEdit.ToolTip = "Used to skip blank spots at the top of a page of laser labels.";
            // 
            // numberOfLabelsSpinEdit
            // 
            this.numberOfLabelsSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.rangerBOBindingSource, "NumberOfLabels", true));
            this.numberOfLabelsSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numberOfLabelsSpinEdit.Location = new System.Drawing.Point(104, 224);
            this.numberOfLabelsSpinEdit.Name = "numberOfLabelsSpinEdit";
            this.numberOfLabelsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numberOfLabelsSpinEdit.Properties.IsFloatValue = false;
            this.numberOfLabelsSpinEdit.Properties.Mask.EditMask = "N00";
            this.numberOfLabelsSpinEdit.Size = new System.Drawing.Size(112, 20);
            this.numberOfLabelsSpinEdit.StyleController = this.mainLayoutControl;
            this.numberOfLabelsSpinEdit.TabIndex = 8;
            // 
            // rangerReportListControl1
            // 
            this.rangerReportListControl1.Location = new System.Drawing.Point(12, 248);
            this.rangerReportListControl1.MainLayoutControl = null;
            this.rangerReportListControl1.Margin = new System.Windows.Forms.Padding(4);
            this.rangerReportListControl1.Name = "rangerReportListControl1";
            this.rangerReportListControl1.Size = new System.Drawing.Size(409, 212);
            this.rangerReportListControl1.TabIndex = 6;
            this.rangerReportListControl1.VisibilityIndex = 0;
            // 
            // rangerBaseControl1
            // 
            this.rangerBaseControl1.AllowDrop = true;
            this.rangerBaseControl1.AutoScroll = true;
            this.rangerBaseControl1.Location = new System.Drawing.Point(12, 12);
            this.rangerBaseControl1.MainLayoutControl = null;
            this.rangerBaseControl1.Margin = new System.Windows.Forms.Padding(5);
            this.rangerBaseControl1.MaximumSize = new System.Drawing.Size(0, 35);
            this.rangerBaseControl1.MinimumSize = new System.Drawing.Size(0, 35);
            this.rangerBaseControl1.Name = "rangerBaseControl1";
            this.rangerBaseControl1.Size = new System.Drawing.Size(409, 35);
            this.rangerBaseControl1.TabIndex = 4;
            this.rangerBaseControl1.VisibilityIndex = 0;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem4});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(433, 472);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.rangerBaseControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(413, 39);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.rangerReportListControl1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 236);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(413, 216);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.numberOfLabelsSpinEdit;
            this.layoutControlItem5.CustomizationFormText = "Number Of Labels:";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 212);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(208, 24);
            this.layoutControlItem5.Text = "Number Of Labels:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(89, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.startingLabelSpinEdit;
            this.layoutControlItem6.CustomizationFormText = "Starting Label:";
            this.layoutControlItem6.Location = new System.Drawing.Point(208, 212);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(205, 24);
            this.layoutControlItem6.Text = "Starting Label:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(89, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.wxGrid1;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 39);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(413, 173);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // RptEmployeeCardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "RptEmployeeCardControl";
            this.Size = new System.Drawing.Size(433, 472);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rangerBOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startingLabelSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfLabelsSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EMPLOYEEBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

    }
}
